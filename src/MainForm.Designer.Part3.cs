/*
 * Lays out tare, zeroing, calibration, terminal and connection controls; most settings inputs
 * share cbDP_SelectedIndexChanged, and all eight shortcut buttons share btnSerialShortcut1_Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
#pragma warning disable IDE1006 // Existing code does not adhere to Naming rules of analyzer style.
        /// <summary>
        /// Every field used here must already hold a control, since each property set would throw
        /// on null.
        /// </summary>
        private void InitializeComponentPart3()
        {
            // 
            // cbClearPresetTare
            // 
            this.cbClearPresetTare.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbClearPresetTare.Location = new System.Drawing.Point(5, 86);
            this.cbClearPresetTare.Name = "cbClearPresetTare";
            this.cbClearPresetTare.Size = new System.Drawing.Size(200, 20);
            this.cbClearPresetTare.TabIndex = 23;
            this.cbClearPresetTare.Text = "Clear Preset Tare in Range #1";
            this.cbClearPresetTare.UseVisualStyleBackColor = true;
            this.cbClearPresetTare.CheckedChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            // 
            // cbTN
            // 
            this.cbTN.AutoSize = true;
            this.cbTN.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTN.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbTN.Location = new System.Drawing.Point(5, 11);
            this.cbTN.Name = "cbTN";
            this.cbTN.Size = new System.Drawing.Size(158, 21);
            this.cbTN.TabIndex = 22;
            this.cbTN.Text = "Non-Volatile Tare TN";
            this.cbTN.UseVisualStyleBackColor = true;
            this.cbTN.CheckedChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            // 
            // cbNegTare
            // 
            this.cbNegTare.AutoSize = true;
            this.cbNegTare.BackColor = System.Drawing.Color.Silver;
            this.cbNegTare.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbNegTare.Location = new System.Drawing.Point(5, 64);
            this.cbNegTare.Name = "cbNegTare";
            this.cbNegTare.Size = new System.Drawing.Size(139, 20);
            this.cbNegTare.TabIndex = 13;
            this.cbNegTare.Text = "Allow Negative Tare";
            this.cbNegTare.UseVisualStyleBackColor = false;
            this.cbNegTare.CheckedChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            // 
            // labelNvTareChange
            // 
            this.labelNvTareChange.AutoSize = true;
            this.labelNvTareChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNvTareChange.ForeColor = System.Drawing.Color.Red;
            this.labelNvTareChange.Location = new System.Drawing.Point(158, 6);
            this.labelNvTareChange.Name = "labelNvTareChange";
            this.labelNvTareChange.Size = new System.Drawing.Size(28, 33);
            this.labelNvTareChange.TabIndex = 26;
            this.labelNvTareChange.Text = "*";
            this.labelNvTareChange.Visible = false;
            // 
            // labelTareModeChange
            // 
            this.labelTareModeChange.AutoSize = true;
            this.labelTareModeChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTareModeChange.ForeColor = System.Drawing.Color.Red;
            this.labelTareModeChange.Location = new System.Drawing.Point(103, 38);
            this.labelTareModeChange.Name = "labelTareModeChange";
            this.labelTareModeChange.Size = new System.Drawing.Size(28, 33);
            this.labelTareModeChange.TabIndex = 24;
            this.labelTareModeChange.Text = "*";
            this.labelTareModeChange.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 44);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(99, 17);
            this.label14.TabIndex = 10;
            this.label14.Text = "Tare Mode TM";
            // 
            // lbSP
            // 
            this.lbSP.AutoSize = true;
            this.lbSP.Location = new System.Drawing.Point(12, 21);
            this.lbSP.Name = "lbSP";
            this.lbSP.Size = new System.Drawing.Size(137, 17);
            this.lbSP.TabIndex = 27;
            this.lbSP.Text = "Set Preset Tare SP:";
            // 
            // lbSPchange
            // 
            this.lbSPchange.AutoSize = true;
            this.lbSPchange.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSPchange.ForeColor = System.Drawing.Color.Red;
            this.lbSPchange.Location = new System.Drawing.Point(158, 42);
            this.lbSPchange.Name = "lbSPchange";
            this.lbSPchange.Size = new System.Drawing.Size(22, 29);
            this.lbSPchange.TabIndex = 29;
            this.lbSPchange.Text = "*";
            this.lbSPchange.Visible = false;
            // 
            // gbCalScale
            // 
            this.gbCalScale.BackColor = System.Drawing.Color.Silver;
            this.gbCalScale.Controls.Add(this.cbIZ);
            this.gbCalScale.Controls.Add(this.lbCGhint);
            this.gbCalScale.Controls.Add(this.lbCM1_1pc);
            this.gbCalScale.Controls.Add(this.label2);
            this.gbCalScale.Controls.Add(this.label5);
            this.gbCalScale.Controls.Add(this.label53);
            this.gbCalScale.Controls.Add(this.label52);
            this.gbCalScale.Controls.Add(this.label51);
            this.gbCalScale.Controls.Add(this.label50);
            this.gbCalScale.Controls.Add(this.btnSaveCals);
            this.gbCalScale.Controls.Add(this.btnInstallationZero);
            this.gbCalScale.Controls.Add(this.btnCalibrateGain);
            this.gbCalScale.Controls.Add(this.btnCalibrateZero);
            this.gbCalScale.Controls.Add(this.tbCG);
            this.gbCalScale.Enabled = false;
            this.gbCalScale.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCalScale.Location = new System.Drawing.Point(776, 16);
            this.gbCalScale.Name = "gbCalScale";
            this.gbCalScale.Size = new System.Drawing.Size(333, 545);
            this.gbCalScale.TabIndex = 1;
            this.gbCalScale.TabStop = false;
            this.gbCalScale.Text = "  Calibrate Scale  ";
            // 
            // cbIZ
            // 
            this.cbIZ.AutoSize = true;
            this.cbIZ.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbIZ.Location = new System.Drawing.Point(221, 360);
            this.cbIZ.Name = "cbIZ";
            this.cbIZ.Size = new System.Drawing.Size(65, 19);
            this.cbIZ.TabIndex = 32;
            this.cbIZ.Text = "Enable";
            this.cbIZ.UseVisualStyleBackColor = true;
            this.cbIZ.CheckedChanged += new System.EventHandler(this.cbIZ_CheckedChanged);
            // 
            // lbCGhint
            // 
            this.lbCGhint.AutoSize = true;
            this.lbCGhint.ForeColor = System.Drawing.Color.DarkRed;
            this.lbCGhint.Location = new System.Drawing.Point(21, 245);
            this.lbCGhint.Name = "lbCGhint";
            this.lbCGhint.Size = new System.Drawing.Size(269, 34);
            this.lbCGhint.TabIndex = 31;
            this.lbCGhint.Text = "Tip: Increase Span weight or reduce and\r\nsave CM1.";
            this.lbCGhint.Visible = false;
            // 
            // lbCM1_1pc
            // 
            this.lbCM1_1pc.AutoSize = true;
            this.lbCM1_1pc.Location = new System.Drawing.Point(18, 222);
            this.lbCM1_1pc.Name = "lbCM1_1pc";
            this.lbCM1_1pc.Size = new System.Drawing.Size(120, 17);
            this.lbCM1_1pc.TabIndex = 30;
            this.lbCM1_1pc.Text = "1% of CM1 = ???";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 201);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(284, 17);
            this.label2.TabIndex = 29;
            this.label2.Text = "Note: Span weight must be >= 1% of CM1.";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.DarkGreen;
            this.label5.Location = new System.Drawing.Point(9, 287);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(275, 17);
            this.label5.TabIndex = 28;
            this.label5.Text = "3. Apply Span weight. Press when stable.";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label53.Location = new System.Drawing.Point(18, 360);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(304, 60);
            this.label53.TabIndex = 28;
            this.label53.Text = "4. Correct system zero (if required)\r\n\r\nRequired if using mounting accessory\r\ndur" +
                "ing calibration. Calibration Zero moves to new zero.";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.ForeColor = System.Drawing.Color.DarkRed;
            this.label52.Location = new System.Drawing.Point(21, 477);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(188, 17);
            this.label52.TabIndex = 28;
            this.label52.Text = "5. Press to save calibration.";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.ForeColor = System.Drawing.Color.DarkMagenta;
            this.label51.Location = new System.Drawing.Point(14, 143);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(304, 17);
            this.label51.TabIndex = 28;
            this.label51.Text = "2. Enter the Span / Gain weight for calibration.";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.ForeColor = System.Drawing.Color.Blue;
            this.label50.Location = new System.Drawing.Point(14, 25);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(290, 68);
            this.label50.TabIndex = 27;
            this.label50.Text = "1. Zero Calibration\r\n\r\nEnsure loadcell has zero load and is stable.\r\nPress butto" +
                "n when ready.";
            // 
            // btnSaveCals
            // 
            this.btnSaveCals.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnSaveCals.Enabled = false;
            this.btnSaveCals.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveCals.Location = new System.Drawing.Point(17, 503);
            this.btnSaveCals.Name = "btnSaveCals";
            this.btnSaveCals.Size = new System.Drawing.Size(287, 32);
            this.btnSaveCals.TabIndex = 26;
            this.btnSaveCals.Text = "5. Save calibration data";
            this.btnSaveCals.UseVisualStyleBackColor = false;
            this.btnSaveCals.Click += new System.EventHandler(this.btnSaveCals_Click);
            // 
            // btnInstallationZero
            // 
            this.btnInstallationZero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInstallationZero.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInstallationZero.Location = new System.Drawing.Point(15, 427);
            this.btnInstallationZero.Name = "btnInstallationZero";
            this.btnInstallationZero.Size = new System.Drawing.Size(287, 32);
            this.btnInstallationZero.TabIndex = 10;
            this.btnInstallationZero.Text = "4. Correct system zero";
            this.btnInstallationZero.UseVisualStyleBackColor = true;
            this.btnInstallationZero.Click += new System.EventHandler(this.btnInstallationZero_Click);
            // 
            // btnCalibrateGain
            // 
            this.btnCalibrateGain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.btnCalibrateGain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCalibrateGain.Location = new System.Drawing.Point(17, 317);
            this.btnCalibrateGain.Name = "btnCalibrateGain";
            this.btnCalibrateGain.Size = new System.Drawing.Size(287, 32);
            this.btnCalibrateGain.TabIndex = 9;
            this.btnCalibrateGain.Text = "3. Calibrate Gain / Span Point";
            this.btnCalibrateGain.UseVisualStyleBackColor = false;
            this.btnCalibrateGain.Click += new System.EventHandler(this.btnCalibrateGain_Click);
            // 
            // btnCalibrateZero
            // 
            this.btnCalibrateZero.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCalibrateZero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCalibrateZero.Location = new System.Drawing.Point(17, 97);
            this.btnCalibrateZero.Name = "btnCalibrateZero";
            this.btnCalibrateZero.Size = new System.Drawing.Size(287, 32);
            this.btnCalibrateZero.TabIndex = 8;
            this.btnCalibrateZero.Text = "1. Calibrate Zero Point";
            this.btnCalibrateZero.UseVisualStyleBackColor = false;
            this.btnCalibrateZero.Click += new System.EventHandler(this.btnCalibrateZero_Click);
            // 
            // tbCG
            // 
            this.tbCG.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.tbCG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCG.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCG.Location = new System.Drawing.Point(17, 167);
            this.tbCG.Name = "tbCG";
            this.tbCG.Size = new System.Drawing.Size(287, 29);
            this.tbCG.TabIndex = 7;
            this.tbCG.TextChanged += new System.EventHandler(this.tbCG_TextChanged);
            this.tbCG.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DingSuppression_KeyPress);
            // 
            // gbCalZeroingOptions
            // 
            this.gbCalZeroingOptions.Controls.Add(this.label12);
            this.gbCalZeroingOptions.Controls.Add(this.udZT);
            this.gbCalZeroingOptions.Controls.Add(this.tbZR);
            this.gbCalZeroingOptions.Controls.Add(this.labelZeroRange);
            this.gbCalZeroingOptions.Controls.Add(this.tbZI);
            this.gbCalZeroingOptions.Controls.Add(this.labelInitialZero);
            this.gbCalZeroingOptions.Controls.Add(this.label9);
            this.gbCalZeroingOptions.Controls.Add(this.cbZN);
            this.gbCalZeroingOptions.Controls.Add(this.labelNvZeroChange);
            this.gbCalZeroingOptions.Controls.Add(this.labelZeroTrackChange);
            this.gbCalZeroingOptions.Controls.Add(this.labelInitialZeroChange);
            this.gbCalZeroingOptions.Controls.Add(this.labelZeroRangeChange);
            this.gbCalZeroingOptions.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCalZeroingOptions.Location = new System.Drawing.Point(249, 13);
            this.gbCalZeroingOptions.Name = "gbCalZeroingOptions";
            this.gbCalZeroingOptions.Size = new System.Drawing.Size(214, 221);
            this.gbCalZeroingOptions.TabIndex = 4;
            this.gbCalZeroingOptions.TabStop = false;
            this.gbCalZeroingOptions.Text = "  Zeroing Options    ";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(87, 151);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 16);
            this.label12.TabIndex = 23;
            this.label12.Text = "increments";
            // 
            // udZT
            // 
            this.udZT.DecimalPlaces = 1;
            this.udZT.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udZT.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.udZT.Location = new System.Drawing.Point(9, 148);
            this.udZT.Maximum = new decimal(new int[] { 1275, 0, 0, 65536 });
            this.udZT.Name = "udZT";
            this.udZT.Size = new System.Drawing.Size(72, 22);
            this.udZT.TabIndex = 22;
            this.udZT.ValueChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            // 
            // tbZR
            // 
            this.tbZR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbZR.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbZR.Location = new System.Drawing.Point(9, 44);
            this.tbZR.Name = "tbZR";
            this.tbZR.Size = new System.Drawing.Size(152, 22);
            this.tbZR.TabIndex = 21;
            this.tbZR.TextChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            this.tbZR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DingSuppression_KeyPress);
            // 
            // labelZeroRange
            // 
            this.labelZeroRange.AutoSize = true;
            this.labelZeroRange.Location = new System.Drawing.Point(6, 24);
            this.labelZeroRange.Name = "labelZeroRange";
            this.labelZeroRange.Size = new System.Drawing.Size(111, 17);
            this.labelZeroRange.TabIndex = 20;
            this.labelZeroRange.Text = "Zero Range ZR:";
            // 
            // tbZI
            // 
            this.tbZI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbZI.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbZI.Location = new System.Drawing.Point(9, 94);
            this.tbZI.Name = "tbZI";
            this.tbZI.Size = new System.Drawing.Size(152, 22);
            this.tbZI.TabIndex = 19;
            this.tbZI.TextChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            this.tbZI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DingSuppression_KeyPress);
            // 
            // labelInitialZero
            // 
            this.labelInitialZero.AutoSize = true;
            this.labelInitialZero.Location = new System.Drawing.Point(6, 74);
            this.labelInitialZero.Name = "labelInitialZero";
            this.labelInitialZero.Size = new System.Drawing.Size(122, 17);
            this.labelInitialZero.TabIndex = 18;
            this.labelInitialZero.Text = "Initial Zero limit ZI:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 127);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(158, 17);
            this.label9.TabIndex = 14;
            this.label9.Text = "Zero-Tracking value ZT:";
            // 
            // cbZN
            // 
            this.cbZN.AutoSize = true;
            this.cbZN.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbZN.Location = new System.Drawing.Point(9, 187);
            this.cbZN.Name = "cbZN";
            this.cbZN.Size = new System.Drawing.Size(158, 21);
            this.cbZN.TabIndex = 13;
            this.cbZN.Text = "Non-Volatile Zero ZN";
            this.cbZN.UseVisualStyleBackColor = true;
            this.cbZN.Visible = false;
            this.cbZN.CheckedChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            // 
            // labelNvZeroChange
            // 
            this.labelNvZeroChange.AutoSize = true;
            this.labelNvZeroChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNvZeroChange.ForeColor = System.Drawing.Color.Red;
            this.labelNvZeroChange.Location = new System.Drawing.Point(159, 184);
            this.labelNvZeroChange.Name = "labelNvZeroChange";
            this.labelNvZeroChange.Size = new System.Drawing.Size(28, 33);
            this.labelNvZeroChange.TabIndex = 27;
            this.labelNvZeroChange.Text = "*";
            this.labelNvZeroChange.Visible = false;
            // 
            // labelZeroTrackChange
            // 
            this.labelZeroTrackChange.AutoSize = true;
            this.labelZeroTrackChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZeroTrackChange.ForeColor = System.Drawing.Color.Red;
            this.labelZeroTrackChange.Location = new System.Drawing.Point(152, 147);
            this.labelZeroTrackChange.Name = "labelZeroTrackChange";
            this.labelZeroTrackChange.Size = new System.Drawing.Size(28, 33);
            this.labelZeroTrackChange.TabIndex = 26;
            this.labelZeroTrackChange.Text = "*";
            this.labelZeroTrackChange.Visible = false;
            // 
            // labelInitialZeroChange
            // 
            this.labelInitialZeroChange.AutoSize = true;
            this.labelInitialZeroChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInitialZeroChange.ForeColor = System.Drawing.Color.Red;
            this.labelInitialZeroChange.Location = new System.Drawing.Point(157, 93);
            this.labelInitialZeroChange.Name = "labelInitialZeroChange";
            this.labelInitialZeroChange.Size = new System.Drawing.Size(28, 33);
            this.labelInitialZeroChange.TabIndex = 25;
            this.labelInitialZeroChange.Text = "*";
            this.labelInitialZeroChange.Visible = false;
            // 
            // labelZeroRangeChange
            // 
            this.labelZeroRangeChange.AutoSize = true;
            this.labelZeroRangeChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZeroRangeChange.ForeColor = System.Drawing.Color.Red;
            this.labelZeroRangeChange.Location = new System.Drawing.Point(157, 43);
            this.labelZeroRangeChange.Name = "labelZeroRangeChange";
            this.labelZeroRangeChange.Size = new System.Drawing.Size(28, 33);
            this.labelZeroRangeChange.TabIndex = 24;
            this.labelZeroRangeChange.Text = "*";
            this.labelZeroRangeChange.Visible = false;
            // 
            // tpSerialTerminal
            // 
            this.tpSerialTerminal.AutoScroll = true;
            this.tpSerialTerminal.BackColor = System.Drawing.Color.Silver;
            this.tpSerialTerminal.Controls.Add(this.groupBox6);
            this.tpSerialTerminal.Controls.Add(this.groupBox2);
            this.tpSerialTerminal.Controls.Add(this.groupBox4);
            this.tpSerialTerminal.Controls.Add(this.groupBox1);
            this.tpSerialTerminal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpSerialTerminal.Location = new System.Drawing.Point(4, 26);
            this.tpSerialTerminal.Name = "tpSerialTerminal";
            this.tpSerialTerminal.Padding = new System.Windows.Forms.Padding(3);
            this.tpSerialTerminal.Size = new System.Drawing.Size(1130, 640);
            this.tpSerialTerminal.TabIndex = 0;
            this.tpSerialTerminal.Text = " Terminal ";
            this.tpSerialTerminal.Enter += new System.EventHandler(this.tpSerialTerminal_Enter);
            this.tpSerialTerminal.Leave += new System.EventHandler(this.tpSerialTerminal_Leave);
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox6.Controls.Add(this.btnAssignShortcuts);
            this.groupBox6.Controls.Add(this.btnSerialShortcut8);
            this.groupBox6.Controls.Add(this.btnSerialShortcut7);
            this.groupBox6.Controls.Add(this.btnSerialShortcut6);
            this.groupBox6.Controls.Add(this.btnSerialShortcut5);
            this.groupBox6.Controls.Add(this.btnSerialShortcut4);
            this.groupBox6.Controls.Add(this.btnSerialShortcut3);
            this.groupBox6.Controls.Add(this.btnSerialShortcut2);
            this.groupBox6.Controls.Add(this.btnSerialShortcut1);
            this.groupBox6.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(12, 400);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(414, 234);
            this.groupBox6.TabIndex = 19;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = " Shortcuts ";
            // 
            // btnAssignShortcuts
            // 
            this.btnAssignShortcuts.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAssignShortcuts.Location = new System.Drawing.Point(96, 179);
            this.btnAssignShortcuts.Name = "btnAssignShortcuts";
            this.btnAssignShortcuts.Size = new System.Drawing.Size(223, 32);
            this.btnAssignShortcuts.TabIndex = 24;
            this.btnAssignShortcuts.Text = "Change shortcut assignments";
            this.btnAssignShortcuts.UseVisualStyleBackColor = true;
            this.btnAssignShortcuts.Click += new System.EventHandler(this.btnAssignShortcuts_Click);
            // 
            // btnSerialShortcut8
            // 
            this.btnSerialShortcut8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSerialShortcut8.Location = new System.Drawing.Point(219, 135);
            this.btnSerialShortcut8.Name = "btnSerialShortcut8";
            this.btnSerialShortcut8.Size = new System.Drawing.Size(183, 24);
            this.btnSerialShortcut8.TabIndex = 23;
            this.btnSerialShortcut8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSerialShortcut8.UseVisualStyleBackColor = true;
            this.btnSerialShortcut8.Click += new System.EventHandler(this.btnSerialShortcut1_Click);
            // 
            // btnSerialShortcut7
            // 
            this.btnSerialShortcut7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSerialShortcut7.Location = new System.Drawing.Point(219, 98);
            this.btnSerialShortcut7.Name = "btnSerialShortcut7";
            this.btnSerialShortcut7.Size = new System.Drawing.Size(183, 24);
            this.btnSerialShortcut7.TabIndex = 20;
            this.btnSerialShortcut7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSerialShortcut7.UseVisualStyleBackColor = true;
            this.btnSerialShortcut7.Click += new System.EventHandler(this.btnSerialShortcut1_Click);
            // 
            // btnSerialShortcut6
            // 
            this.btnSerialShortcut6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSerialShortcut6.Location = new System.Drawing.Point(219, 61);
            this.btnSerialShortcut6.Name = "btnSerialShortcut6";
            this.btnSerialShortcut6.Size = new System.Drawing.Size(183, 24);
            this.btnSerialShortcut6.TabIndex = 17;
            this.btnSerialShortcut6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSerialShortcut6.UseVisualStyleBackColor = true;
            this.btnSerialShortcut6.Click += new System.EventHandler(this.btnSerialShortcut1_Click);
            // 
            // btnSerialShortcut5
            // 
            this.btnSerialShortcut5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSerialShortcut5.Location = new System.Drawing.Point(219, 24);
            this.btnSerialShortcut5.Name = "btnSerialShortcut5";
            this.btnSerialShortcut5.Size = new System.Drawing.Size(183, 24);
            this.btnSerialShortcut5.TabIndex = 14;
            this.btnSerialShortcut5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSerialShortcut5.UseVisualStyleBackColor = true;
            this.btnSerialShortcut5.Click += new System.EventHandler(this.btnSerialShortcut1_Click);
            // 
            // btnSerialShortcut4
            // 
            this.btnSerialShortcut4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSerialShortcut4.Location = new System.Drawing.Point(12, 135);
            this.btnSerialShortcut4.Name = "btnSerialShortcut4";
            this.btnSerialShortcut4.Size = new System.Drawing.Size(183, 24);
            this.btnSerialShortcut4.TabIndex = 11;
            this.btnSerialShortcut4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSerialShortcut4.UseVisualStyleBackColor = true;
            this.btnSerialShortcut4.Click += new System.EventHandler(this.btnSerialShortcut1_Click);
            // 
            // btnSerialShortcut3
            // 
            this.btnSerialShortcut3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSerialShortcut3.Location = new System.Drawing.Point(12, 98);
            this.btnSerialShortcut3.Name = "btnSerialShortcut3";
            this.btnSerialShortcut3.Size = new System.Drawing.Size(183, 24);
            this.btnSerialShortcut3.TabIndex = 8;
            this.btnSerialShortcut3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSerialShortcut3.UseVisualStyleBackColor = true;
            this.btnSerialShortcut3.Click += new System.EventHandler(this.btnSerialShortcut1_Click);
            // 
            // btnSerialShortcut2
            // 
            this.btnSerialShortcut2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSerialShortcut2.Location = new System.Drawing.Point(12, 61);
            this.btnSerialShortcut2.Name = "btnSerialShortcut2";
            this.btnSerialShortcut2.Size = new System.Drawing.Size(183, 24);
            this.btnSerialShortcut2.TabIndex = 5;
            this.btnSerialShortcut2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSerialShortcut2.UseVisualStyleBackColor = true;
            this.btnSerialShortcut2.Click += new System.EventHandler(this.btnSerialShortcut1_Click);
            // 
            // btnSerialShortcut1
            // 
            this.btnSerialShortcut1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSerialShortcut1.Location = new System.Drawing.Point(12, 24);
            this.btnSerialShortcut1.Name = "btnSerialShortcut1";
            this.btnSerialShortcut1.Size = new System.Drawing.Size(183, 24);
            this.btnSerialShortcut1.TabIndex = 2;
            this.btnSerialShortcut1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSerialShortcut1.UseVisualStyleBackColor = true;
            this.btnSerialShortcut1.Click += new System.EventHandler(this.btnSerialShortcut1_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnBrowse);
            this.groupBox2.Controls.Add(this.tbLogFileName);
            this.groupBox2.Controls.Add(this.cbTerminalLog);
            this.groupBox2.Controls.Add(this.btnCopy);
            this.groupBox2.Controls.Add(this.cbTimestamp);
            this.groupBox2.Controls.Add(this.cbShowRequest);
            this.groupBox2.Controls.Add(this.cbLineNumbers);
            this.groupBox2.Controls.Add(this.cbPause);
            this.groupBox2.Controls.Add(this.btnTerminalClear);
            this.groupBox2.Controls.Add(this.lbTerminal);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(444, 110);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(680, 524);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "  Response  ";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(593, 452);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 26;
            this.btnBrowse.Text = "Browse ...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbLogFileName
            // 
            this.tbLogFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLogFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLogFileName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLogFileName.Location = new System.Drawing.Point(97, 452);
            this.tbLogFileName.Name = "tbLogFileName";
            this.tbLogFileName.Size = new System.Drawing.Size(490, 22);
            this.tbLogFileName.TabIndex = 25;
            this.tbLogFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DingSuppression_KeyPress);
            // 
            // cbTerminalLog
            // 
            this.cbTerminalLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbTerminalLog.AutoSize = true;
            this.cbTerminalLog.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTerminalLog.Location = new System.Drawing.Point(12, 454);
            this.cbTerminalLog.Name = "cbTerminalLog";
            this.cbTerminalLog.Size = new System.Drawing.Size(87, 20);
            this.cbTerminalLog.TabIndex = 24;
            this.cbTerminalLog.Text = "Log to file:";
            this.cbTerminalLog.UseVisualStyleBackColor = true;
            this.cbTerminalLog.CheckedChanged += new System.EventHandler(this.cbTerminalLog_CheckedChanged);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopy.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopy.Location = new System.Drawing.Point(593, 491);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(75, 23);
            this.btnCopy.TabIndex = 23;
            this.btnCopy.Text = "Copy";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // cbTimestamp
            // 
            this.cbTimestamp.AutoSize = true;
            this.cbTimestamp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTimestamp.Location = new System.Drawing.Point(154, 25);
            this.cbTimestamp.Name = "cbTimestamp";
            this.cbTimestamp.Size = new System.Drawing.Size(124, 20);
            this.cbTimestamp.TabIndex = 21;
            this.cbTimestamp.Text = "Show timestamp";
            this.cbTimestamp.UseVisualStyleBackColor = true;
            // 
            // cbShowRequest
            // 
            this.cbShowRequest.AutoSize = true;
            this.cbShowRequest.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbShowRequest.Location = new System.Drawing.Point(296, 25);
            this.cbShowRequest.Name = "cbShowRequest";
            this.cbShowRequest.Size = new System.Drawing.Size(120, 20);
            this.cbShowRequest.TabIndex = 20;
            this.cbShowRequest.Text = "Show command";
            this.cbShowRequest.UseVisualStyleBackColor = true;
            // 
            // cbLineNumbers
            // 
            this.cbLineNumbers.AutoSize = true;
            this.cbLineNumbers.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbLineNumbers.Location = new System.Drawing.Point(12, 25);
            this.cbLineNumbers.Name = "cbLineNumbers";
            this.cbLineNumbers.Size = new System.Drawing.Size(137, 20);
            this.cbLineNumbers.TabIndex = 19;
            this.cbLineNumbers.Text = "Show line numbers";
            this.cbLineNumbers.UseVisualStyleBackColor = true;
            // 
            // cbPause
            // 
            this.cbPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbPause.AutoSize = true;
            this.cbPause.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPause.Location = new System.Drawing.Point(93, 497);
            this.cbPause.Name = "cbPause";
            this.cbPause.Size = new System.Drawing.Size(64, 20);
            this.cbPause.TabIndex = 18;
            this.cbPause.Text = "Pause";
            this.cbPause.UseVisualStyleBackColor = true;
            // 
            // btnTerminalClear
            // 
            this.btnTerminalClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTerminalClear.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTerminalClear.Location = new System.Drawing.Point(12, 491);
            this.btnTerminalClear.Name = "btnTerminalClear";
            this.btnTerminalClear.Size = new System.Drawing.Size(75, 23);
            this.btnTerminalClear.TabIndex = 16;
            this.btnTerminalClear.Text = "Clear";
            this.btnTerminalClear.UseVisualStyleBackColor = true;
            this.btnTerminalClear.Click += new System.EventHandler(this.btnTerminalClear_Click);
            // 
            // lbTerminal
            // 
            this.lbTerminal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTerminal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTerminal.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTerminal.FormattingEnabled = true;
            this.lbTerminal.IntegralHeight = false;
            this.lbTerminal.ItemHeight = 16;
            this.lbTerminal.Location = new System.Drawing.Point(12, 54);
            this.lbTerminal.Name = "lbTerminal";
            this.lbTerminal.Size = new System.Drawing.Size(656, 390);
            this.lbTerminal.TabIndex = 15;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox4.Controls.Add(this.lvTerminalDevices);
            this.groupBox4.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(12, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(414, 382);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "  Select Target Device  ";
            // 
            // lvTerminalDevices
            // 
            this.lvTerminalDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvTerminalDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDevType,
            this.chSerNum,
            this.chPortName,
            this.chAddr});
            this.lvTerminalDevices.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvTerminalDevices.FullRowSelect = true;
            this.lvTerminalDevices.GridLines = true;
            this.lvTerminalDevices.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvTerminalDevices.HideSelection = false;
            this.lvTerminalDevices.Location = new System.Drawing.Point(12, 24);
            this.lvTerminalDevices.MultiSelect = false;
            this.lvTerminalDevices.Name = "lvTerminalDevices";
            this.lvTerminalDevices.ShowGroups = false;
            this.lvTerminalDevices.Size = new System.Drawing.Size(390, 342);
            this.lvTerminalDevices.TabIndex = 18;
            this.lvTerminalDevices.UseCompatibleStateImageBehavior = false;
            this.lvTerminalDevices.View = System.Windows.Forms.View.Details;
            this.lvTerminalDevices.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvTerminalDevices_ItemSelectionChanged);
            // 
            // chDevType
            // 
            this.chDevType.Text = "Device Type";
            this.chDevType.Width = 93;
            // 
            // chSerNum
            // 
            this.chSerNum.Text = "Serial #";
            this.chSerNum.Width = 93;
            // 
            // chPortName
            // 
            this.chPortName.Text = "Port";
            this.chPortName.Width = 93;
            // 
            // chAddr
            // 
            this.chAddr.Text = "Address";
            this.chAddr.Width = 93;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.udTerminalMsgPeriod);
            this.groupBox1.Controls.Add(this.cbPeriodic);
            this.groupBox1.Controls.Add(this.cbClearSend);
            this.groupBox1.Controls.Add(this.btnTerminalTx);
            this.groupBox1.Controls.Add(this.tbTxMsg);
            this.groupBox1.Controls.Add(this.labelPeriod);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(444, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(680, 92);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "  Command  ";
            // 
            // udTerminalMsgPeriod
            // 
            this.udTerminalMsgPeriod.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udTerminalMsgPeriod.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.udTerminalMsgPeriod.Location = new System.Drawing.Point(170, 52);
            this.udTerminalMsgPeriod.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.udTerminalMsgPeriod.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.udTerminalMsgPeriod.Name = "udTerminalMsgPeriod";
            this.udTerminalMsgPeriod.Size = new System.Drawing.Size(68, 22);
            this.udTerminalMsgPeriod.TabIndex = 15;
            this.udTerminalMsgPeriod.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.udTerminalMsgPeriod.ValueChanged += new System.EventHandler(this.udTerminalMsgPeriod_ValueChanged);
            // 
            // cbPeriodic
            // 
            this.cbPeriodic.AutoSize = true;
            this.cbPeriodic.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPeriodic.Location = new System.Drawing.Point(12, 54);
            this.cbPeriodic.Name = "cbPeriodic";
            this.cbPeriodic.Size = new System.Drawing.Size(164, 20);
            this.cbPeriodic.TabIndex = 14;
            this.cbPeriodic.Text = "Send periodically every ";
            this.cbPeriodic.UseVisualStyleBackColor = true;
            this.cbPeriodic.CheckedChanged += new System.EventHandler(this.cbPeriodic_CheckedChanged);
            // 
            // cbClearSend
            // 
            this.cbClearSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbClearSend.AutoSize = true;
            this.cbClearSend.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbClearSend.Location = new System.Drawing.Point(531, 54);
            this.cbClearSend.Name = "cbClearSend";
            this.cbClearSend.Size = new System.Drawing.Size(143, 20);
            this.cbClearSend.TabIndex = 13;
            this.cbClearSend.Text = "Clear box after send";
            this.cbClearSend.UseVisualStyleBackColor = true;
            // 
            // btnTerminalTx
            // 
            this.btnTerminalTx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTerminalTx.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTerminalTx.Location = new System.Drawing.Point(531, 24);
            this.btnTerminalTx.Name = "btnTerminalTx";
            this.btnTerminalTx.Size = new System.Drawing.Size(56, 23);
            this.btnTerminalTx.TabIndex = 12;
            this.btnTerminalTx.Text = "Send";
            this.btnTerminalTx.UseVisualStyleBackColor = true;
            this.btnTerminalTx.Click += new System.EventHandler(this.btnTerminalTx_Click);
            // 
            // tbTxMsg
            // 
            this.tbTxMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTxMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTxMsg.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTxMsg.Location = new System.Drawing.Point(12, 24);
            this.tbTxMsg.Name = "tbTxMsg";
            this.tbTxMsg.Size = new System.Drawing.Size(513, 22);
            this.tbTxMsg.TabIndex = 10;
            this.tbTxMsg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbTxMsg_KeyDown);
            // 
            // labelPeriod
            // 
            this.labelPeriod.AutoSize = true;
            this.labelPeriod.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPeriod.Location = new System.Drawing.Point(244, 55);
            this.labelPeriod.Name = "labelPeriod";
            this.labelPeriod.Size = new System.Drawing.Size(80, 16);
            this.labelPeriod.TabIndex = 16;
            this.labelPeriod.Text = "milliseconds";
            // 
            // tpConnections
            // 
            this.tpConnections.BackColor = System.Drawing.Color.Silver;
            this.tpConnections.Controls.Add(this.groupBox12);
            this.tpConnections.Controls.Add(this.gbNewConnection);
            this.tpConnections.Location = new System.Drawing.Point(4, 26);
            this.tpConnections.Name = "tpConnections";
            this.tpConnections.Padding = new System.Windows.Forms.Padding(3);
            this.tpConnections.Size = new System.Drawing.Size(1130, 640);
            this.tpConnections.TabIndex = 1;
            this.tpConnections.Text = " Connections ";
            this.tpConnections.Enter += new System.EventHandler(this.tpConnections_Enter);
            this.tpConnections.Leave += new System.EventHandler(this.tpConnections_Leave);
            // 
            // groupBox12
            // 
            this.groupBox12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox12.Controls.Add(this.panel1);
            this.groupBox12.Controls.Add(this.lvConnections);
            this.groupBox12.Location = new System.Drawing.Point(12, 12);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(804, 323);
            this.groupBox12.TabIndex = 22;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "  Connected Devices  ";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnMoveDeviceDownList);
            this.panel1.Controls.Add(this.btnMoveDeviceUpList);
            this.panel1.Controls.Add(this.groupBox19);
            this.panel1.Controls.Add(this.btnRemoveDevice);
            this.panel1.Controls.Add(this.btnRemoveAll);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 231);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(798, 89);
            this.panel1.TabIndex = 25;
            // 
            // btnMoveDeviceDownList
            // 
            this.btnMoveDeviceDownList.Enabled = false;
            this.btnMoveDeviceDownList.Location = new System.Drawing.Point(635, 57);
            this.btnMoveDeviceDownList.Name = "btnMoveDeviceDownList";
            this.btnMoveDeviceDownList.Size = new System.Drawing.Size(134, 26);
            this.btnMoveDeviceDownList.TabIndex = 26;
            this.btnMoveDeviceDownList.Text = "Move Down";
            this.btnMoveDeviceDownList.UseVisualStyleBackColor = true;
            this.btnMoveDeviceDownList.Click += new System.EventHandler(this.btnMoveDeviceDownList_Click);
            // 
            // btnMoveDeviceUpList
            // 
            this.btnMoveDeviceUpList.Enabled = false;
            this.btnMoveDeviceUpList.Location = new System.Drawing.Point(635, 13);
            this.btnMoveDeviceUpList.Name = "btnMoveDeviceUpList";
            this.btnMoveDeviceUpList.Size = new System.Drawing.Size(134, 26);
            this.btnMoveDeviceUpList.TabIndex = 26;
            this.btnMoveDeviceUpList.Text = "Move Up";
            this.btnMoveDeviceUpList.UseVisualStyleBackColor = true;
            this.btnMoveDeviceUpList.Click += new System.EventHandler(this.btnMoveDeviceUpList_Click);
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.rbPollmVV);
            this.groupBox19.Controls.Add(this.rbPollADCsamples);
            this.groupBox19.Controls.Add(this.rbPollGross);
            this.groupBox19.Controls.Add(this.rbPollNet);
            this.groupBox19.Controls.Add(this.rbPollOff);
            this.groupBox19.Location = new System.Drawing.Point(200, 14);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(396, 60);
            this.groupBox19.TabIndex = 25;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Poll (weight)";
            // 
            // rbPollmVV
            // 
            this.rbPollmVV.AutoSize = true;
            this.rbPollmVV.Enabled = false;
            this.rbPollmVV.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPollmVV.Location = new System.Drawing.Point(308, 21);
            this.rbPollmVV.Name = "rbPollmVV";
            this.rbPollmVV.Size = new System.Drawing.Size(59, 20);
            this.rbPollmVV.TabIndex = 1;
            this.rbPollmVV.TabStop = true;
            this.rbPollmVV.Text = "mV/V";
            this.rbPollmVV.UseVisualStyleBackColor = true;
            this.rbPollmVV.CheckedChanged += new System.EventHandler(this.rbPollmVV_CheckedChanged);
            // 
            // rbPollADCsamples
            // 
            this.rbPollADCsamples.AutoSize = true;
            this.rbPollADCsamples.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPollADCsamples.Location = new System.Drawing.Point(195, 19);
            this.rbPollADCsamples.Name = "rbPollADCsamples";
            this.rbPollADCsamples.Size = new System.Drawing.Size(106, 20);
            this.rbPollADCsamples.TabIndex = 0;
            this.rbPollADCsamples.Text = "ADC samples";
            this.rbPollADCsamples.UseVisualStyleBackColor = true;
            this.rbPollADCsamples.CheckedChanged += new System.EventHandler(this.rbPollADCsamples_CheckedChanged);
            // 
            // rbPollGross
            // 
            this.rbPollGross.AutoSize = true;
            this.rbPollGross.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPollGross.Location = new System.Drawing.Point(123, 19);
            this.rbPollGross.Name = "rbPollGross";
            this.rbPollGross.Size = new System.Drawing.Size(61, 20);
            this.rbPollGross.TabIndex = 0;
            this.rbPollGross.Text = "Gross";
            this.rbPollGross.UseVisualStyleBackColor = true;
            this.rbPollGross.CheckedChanged += new System.EventHandler(this.rbPollGross_CheckedChanged);
            // 
            // rbPollNet
            // 
            this.rbPollNet.AutoSize = true;
            this.rbPollNet.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPollNet.Location = new System.Drawing.Point(69, 19);
            this.rbPollNet.Name = "rbPollNet";
            this.rbPollNet.Size = new System.Drawing.Size(46, 20);
            this.rbPollNet.TabIndex = 0;
            this.rbPollNet.Text = "Net";
            this.rbPollNet.UseVisualStyleBackColor = true;
            this.rbPollNet.CheckedChanged += new System.EventHandler(this.rbPollNet_CheckedChanged);
            // 
            // rbPollOff
            // 
            this.rbPollOff.AutoSize = true;
            this.rbPollOff.Checked = true;
            this.rbPollOff.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPollOff.Location = new System.Drawing.Point(17, 19);
            this.rbPollOff.Name = "rbPollOff";
            this.rbPollOff.Size = new System.Drawing.Size(42, 20);
            this.rbPollOff.TabIndex = 0;
            this.rbPollOff.TabStop = true;
            this.rbPollOff.Text = "Off";
            this.rbPollOff.UseVisualStyleBackColor = true;
            this.rbPollOff.CheckedChanged += new System.EventHandler(this.rbPollOff_CheckedChanged);
            // 
            // btnRemoveDevice
            // 
            this.btnRemoveDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveDevice.Enabled = false;
            this.btnRemoveDevice.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveDevice.Location = new System.Drawing.Point(16, 14);
            this.btnRemoveDevice.Name = "btnRemoveDevice";
            this.btnRemoveDevice.Size = new System.Drawing.Size(134, 26);
            this.btnRemoveDevice.TabIndex = 23;
            this.btnRemoveDevice.Text = "Remove connection";
            this.btnRemoveDevice.UseVisualStyleBackColor = true;
            this.btnRemoveDevice.Click += new System.EventHandler(this.btnRemoveDevice_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveAll.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveAll.Location = new System.Drawing.Point(16, 58);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(134, 26);
            this.btnRemoveAll.TabIndex = 24;
            this.btnRemoveAll.Text = "Remove all";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // lvConnections
            // 
            this.lvConnections.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvConnections.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDeviceType,
            this.chSerialNum,
            this.chFirmwareVersion,
            this.chPort,
            this.chBusSpeed,
            this.chAddress,
            this.chStatus,
            this.chNetWeight});
            this.lvConnections.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvConnections.FullRowSelect = true;
            this.lvConnections.GridLines = true;
            this.lvConnections.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvConnections.HideSelection = false;
            this.lvConnections.Location = new System.Drawing.Point(10, 24);
            this.lvConnections.MultiSelect = false;
            this.lvConnections.Name = "lvConnections";
            this.lvConnections.ShowGroups = false;
            this.lvConnections.Size = new System.Drawing.Size(788, 201);
            this.lvConnections.TabIndex = 22;
            this.lvConnections.UseCompatibleStateImageBehavior = false;
            this.lvConnections.View = System.Windows.Forms.View.Details;
            this.lvConnections.SelectedIndexChanged += new System.EventHandler(this.lvConnections_SelectedIndexChanged);
            // 
            // chDeviceType
            // 
            this.chDeviceType.Text = "Device Type";
            this.chDeviceType.Width = 93;
            // 
            // chSerialNum
            // 
            this.chSerialNum.Text = "Serial #";
            this.chSerialNum.Width = 93;
            // 
            // chFirmwareVersion
            // 
            this.chFirmwareVersion.Text = "Version";
            this.chFirmwareVersion.Width = 93;
            // 
            // chPort
            // 
            this.chPort.Text = "Port";
            this.chPort.Width = 93;
            // 
            // chBusSpeed
            // 
            this.chBusSpeed.Text = "Speed";
            this.chBusSpeed.Width = 93;
            // 
            // chAddress
            // 
            this.chAddress.Text = "Address";
            this.chAddress.Width = 93;
            // 
            // chStatus
            // 
            this.chStatus.Text = "Status";
            this.chStatus.Width = 93;
            // 
            // chNetWeight
            // 
            this.chNetWeight.Text = "Poll (Off)";
            this.chNetWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chNetWeight.Width = 116;
            // 
            // gbNewConnection
            // 
            this.gbNewConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbNewConnection.Controls.Add(this.tabControlNewDevice);
            this.gbNewConnection.Controls.Add(this.btnFindDevice);
            this.gbNewConnection.Controls.Add(this.btnConnect);
            this.gbNewConnection.Location = new System.Drawing.Point(12, 348);
            this.gbNewConnection.Name = "gbNewConnection";
            this.gbNewConnection.Size = new System.Drawing.Size(801, 280);
            this.gbNewConnection.TabIndex = 2;
            this.gbNewConnection.TabStop = false;
            this.gbNewConnection.Text = "  Connect to New Device  ";
            // 
            // tabControlNewDevice
            // 
            this.tabControlNewDevice.Controls.Add(this.tabPageDeviceEM100);
            this.tabControlNewDevice.Controls.Add(this.tabPageDeviceTR2Catalog);
            this.tabControlNewDevice.Location = new System.Drawing.Point(19, 31);
            this.tabControlNewDevice.Name = "tabControlNewDevice";
            this.tabControlNewDevice.SelectedIndex = 0;
            this.tabControlNewDevice.Size = new System.Drawing.Size(533, 226);
            this.tabControlNewDevice.TabIndex = 23;
            // 
            // tabPageDeviceEM100
            // 
            this.tabPageDeviceEM100.BackColor = System.Drawing.Color.Silver;
            this.tabPageDeviceEM100.Controls.Add(this.cbPort);
            this.tabPageDeviceEM100.Controls.Add(this.cbAddress);
            this.tabPageDeviceEM100.Controls.Add(this.tbPortOrBus);
            this.tabPageDeviceEM100.Controls.Add(this.lbPhysicalConnection);
            this.tabPageDeviceEM100.Controls.Add(this.cbSpeed);
            this.tabPageDeviceEM100.Controls.Add(this.lbConnectionType);
            this.tabPageDeviceEM100.Controls.Add(this.tbBusSpeed);
            this.tabPageDeviceEM100.Controls.Add(this.cbPhysicalConnection);
            this.tabPageDeviceEM100.Controls.Add(this.cbConnectionType);
            this.tabPageDeviceEM100.Controls.Add(this.lbConnectionAddress);
            this.tabPageDeviceEM100.Location = new System.Drawing.Point(4, 26);
            this.tabPageDeviceEM100.Name = "tabPageDeviceEM100";
            this.tabPageDeviceEM100.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDeviceEM100.Size = new System.Drawing.Size(525, 196);
            this.tabPageDeviceEM100.TabIndex = 0;
            this.tabPageDeviceEM100.Text = "EM100";
            // 
            // cbPort
            // 
            this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPort.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPort.FormattingEnabled = true;
            this.cbPort.Location = new System.Drawing.Point(160, 91);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(280, 25);
            this.cbPort.TabIndex = 12;
            // 
            // cbAddress
            // 
            this.cbAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAddress.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAddress.FormattingEnabled = true;
            this.cbAddress.IntegralHeight = false;
            this.cbAddress.Location = new System.Drawing.Point(160, 151);
            this.cbAddress.MaxDropDownItems = 16;
            this.cbAddress.Name = "cbAddress";
            this.cbAddress.Size = new System.Drawing.Size(280, 25);
            this.cbAddress.TabIndex = 16;
            // 
            // tbPortOrBus
            // 
            this.tbPortOrBus.BackColor = System.Drawing.Color.Silver;
            this.tbPortOrBus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbPortOrBus.Location = new System.Drawing.Point(2, 94);
            this.tbPortOrBus.Name = "tbPortOrBus";
            this.tbPortOrBus.ReadOnly = true;
            this.tbPortOrBus.Size = new System.Drawing.Size(147, 18);
            this.tbPortOrBus.TabIndex = 20;
            this.tbPortOrBus.Text = "Port:";
            this.tbPortOrBus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbPhysicalConnection
            // 
            this.lbPhysicalConnection.AutoSize = true;
            this.lbPhysicalConnection.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPhysicalConnection.Location = new System.Drawing.Point(8, 64);
            this.lbPhysicalConnection.Name = "lbPhysicalConnection";
            this.lbPhysicalConnection.Size = new System.Drawing.Size(145, 17);
            this.lbPhysicalConnection.TabIndex = 15;
            this.lbPhysicalConnection.Text = "Physical Connection:";
            this.lbPhysicalConnection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbSpeed
            // 
            this.cbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSpeed.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSpeed.FormattingEnabled = true;
            this.cbSpeed.IntegralHeight = false;
            this.cbSpeed.Location = new System.Drawing.Point(160, 121);
            this.cbSpeed.Name = "cbSpeed";
            this.cbSpeed.Size = new System.Drawing.Size(280, 25);
            this.cbSpeed.TabIndex = 14;
            // 
            // lbConnectionType
            // 
            this.lbConnectionType.AutoSize = true;
            this.lbConnectionType.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbConnectionType.Location = new System.Drawing.Point(36, 33);
            this.lbConnectionType.Name = "lbConnectionType";
            this.lbConnectionType.Size = new System.Drawing.Size(117, 17);
            this.lbConnectionType.TabIndex = 17;
        }
    }
}
#pragma warning restore IDE1006
