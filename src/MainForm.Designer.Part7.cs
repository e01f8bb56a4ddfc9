using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.ConstantLines;
using Arction.WinForms.Charting.Views.ViewXY;
using Arction.WinForms.Charting.Views.ViewPolar;
using Arction.WinForms.Charting.SeriesXY;


namespace ZENRIVEX
{
    public partial class MainForm : Form
    {

        private void InitializeComponentPart7()
        {
            this.udPD13.Font = new Font("Arial", 9.75F,
                     FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.udPD13.Location = new System.Drawing.Point(9, 324);
            this.udPD13.Maximum = new decimal(new int[] {999999, 0,0,0 });
            this.udPD13.Name = "udPD13";
            this.udPD13.Size = new System.Drawing.Size(121, 22);
            this.udPD13.TabIndex = 67;
            this.udPD13.ValueChanged += new System.EventHandler(this.udPD13_ValueChanged);

            //
            // lbPD14Change
            //
            this.lbPD14Change.AutoSize = true;
            this.lbPD14Change.Font = new System.Drawing.Font("Arial Black", 18F,
                    FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbPD14Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD14Change.Location = new System.Drawing.Point(123, 369);
            this.lbPD14Change.Name = "lbPD14Change";
            this.lbPD14Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD14Change.TabIndex = 68;
            this.lbPD14Change.Text = "*";
            this.lbPD14Change.Visible = false;

            //
            // lbPD13
            //
            this.lbPD13.AutoSize = true;
            this.lbPD13.Location = new System.Drawing.Point(6, 304);
            this.lbPD13.Name = "lbPD13";
            this.lbPD13.Size = new System.Drawing.Size(165, 17);
            this.lbPD13.TabIndex = 58;
            this.lbPD13.Text = "Pre-fill level 1st setpoint:";
            //
            // lbPD13Change
            //
            this.lbPD13Change.AutoSize = true;
            this.lbPD13Change.Font = new System.Drawing.Font("Arial Black", 18F,
                    FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbPD13Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD13Change.Location = new System.Drawing.Point(123, 314);
            this.lbPD13Change.Name = "lbPD13Change";
            this.lbPD13Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD13Change.TabIndex = 69;
            this.lbPD13Change.Text = "*";
            this.lbPD13Change.Visible = false;
            //
            // udPD12
            //
            this.udPD12.Font = new Font("Arial", 9.75F,
                     FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.udPD12.Location = new System.Drawing.Point(9, 268);
            this.udPD12.Maximum = new decimal(new int[] {999999, 0,0,0 });
            this.udPD12.Name = "udPD12";
            this.udPD12.Size = new System.Drawing.Size(121, 22);
            this.udPD12.TabIndex = 52;
            this.udPD12.ValueChanged += new System.EventHandler(this.udPD12_ValueChanged);
            //
            // lbPD12
            //
            this.lbPD12.AutoSize = true;
            this.lbPD12.Location = new System.Drawing.Point(6, 248);
            this.lbPD12.Name = "lbPD12";
            this.lbPD12.Size = new System.Drawing.Size(150, 17);
            this.lbPD12.TabIndex = 51;
            this.lbPD12.Text = "Tare tolerance weight:";

            //
            // lbPD12Change
            //

            this.lbPD12Change.AutoSize = true;
            this.lbPD12Change.Font = new System.Drawing.Font("Arial Black", 18F,
                    FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbPD12Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD12Change.Location = new System.Drawing.Point(123, 257);
            this.lbPD12Change.Name = "lbPD12Change";
            this.lbPD12Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD12Change.TabIndex = 53;
            this.lbPD12Change.Text = "*";
            this.lbPD12Change.Visible = false;

            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.label43);
            this.groupBox3.Controls.Add(this.label42);
            this.groupBox3.Controls.Add(this.label41);
            this.groupBox3.Controls.Add(this.label40);
            this.groupBox3.Controls.Add(this.label39);
            this.groupBox3.Controls.Add(this.label38);
            this.groupBox3.Controls.Add(this.lbPD1_Prefill2);
            this.groupBox3.Controls.Add(this.lbPD1_Prefill1);
            this.groupBox3.Controls.Add(this.cbPD1_Prefill2);
            this.groupBox3.Controls.Add(this.cbPD1_Prefill1);
            this.groupBox3.Controls.Add(this.lbPD1_Prefill1_Change);
            this.groupBox3.Controls.Add(this.udPD7);
            this.groupBox3.Controls.Add(this.lbPD7);
            this.groupBox3.Controls.Add(this.udPD6);
            this.groupBox3.Controls.Add(this.lbPD6);
            this.groupBox3.Controls.Add(this.udPD5);
            this.groupBox3.Controls.Add(this.lbPD5);
            this.groupBox3.Controls.Add(this.lbPD7Change);
            this.groupBox3.Controls.Add(this.udPD4);
            this.groupBox3.Controls.Add(this.lbPD6Change);
            this.groupBox3.Controls.Add(this.lbPD4);
            this.groupBox3.Controls.Add(this.udPD3);
            this.groupBox3.Controls.Add(this.lbPD4Change);
            this.groupBox3.Controls.Add(this.lbPD3);
            this.groupBox3.Controls.Add(this.udPD2);
            this.groupBox3.Controls.Add(this.lbPD2);
            this.groupBox3.Controls.Add(this.lbPD2Change);
            this.groupBox3.Controls.Add(this.lbPD3Change);
            this.groupBox3.Controls.Add(this.lbPD5Change);
            this.groupBox3.Location = new System.Drawing.Point(12 , 24);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(210, 475);
            this.groupBox3.TabIndex = 55;
            this.groupBox3.TabStop = false;

            //
            // label43
            //
            this.label43.AutoSize = true;
            this.label43.Font = new Font("Arial", 9.75F,
                   FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new Point(142, 438);
            this.label43.Name = "label43";
            this.label43.Size = new Size(26, 16);
            this.label43.TabIndex = 135;
            this.label43.Text = "ms";

            //
            // label42
            //
            this.label42.AutoSize = true;
            this.label42.Font = new Font("Arial", 9.75F,
                   FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new Point(142, 382);
            this.label42.Name = "label42";
            this.label42.Size = new Size(26, 16);
            this.label42.TabIndex = 134;
            this.label42.Text = "ms";

            //
            // label41
            //
            this.label41.AutoSize = true;
            this.label41.Font = new Font("Arial", 9.75F,
                    FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new Point(142, 326);
            this.label41.Name = "label41";
            this.label41.Size = new Size(26, 16);
            this.label41.TabIndex = 133;
            this.label41.Text = "ms";

            //
            // label40
            //
            this.label40.AutoSize = true;
            this.label40.Font = new Font("Arial", 9.75F,
                    FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new Point(142, 270);
            this.label40.Name = "label40";
            this.label40.Size = new Size(26, 16);
            this.label40.TabIndex = 132;
            this.label40.Text = "ms";

            //
            // label39
            //
            this.label39.AutoSize = true;
            this.label39.Font = new Font("Arial", 9.75F,
                    FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label39.Location = new Point(142, 214);
            this.label39.Name = "label39";
            this.label39.Size = new Size(26, 16);
            this.label39.TabIndex = 131;
            this.label39.Text = "ms";

            //
            // label38
            //
            this.label38.AutoSize = true;
            this.label38.Font = new Font("Arial", 9.75F,
                    FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new Point(142, 159);
            this.label38.Name = "label38";
            this.label38.Size = new Size(20, 16);
            this.label38.TabIndex = 130;
            this.label38.Text = "%";

            //
            // lbPD1_Prefill2
            //
            this.lbPD1_Prefill2.AutoSize = true;
            this.lbPD1_Prefill2.Location = new System.Drawing.Point(6, 80);
            this.lbPD1_Prefill2.Name = "lbPD1_Prefill2";
            this.lbPD1_Prefill2.Size = new System.Drawing.Size(122, 17);
            this.lbPD1_Prefill2.TabIndex = 126;
            this.lbPD1_Prefill2.Text = "2nd Pre-fill mode:";
            //
            // lbPD1_Prefill1
            //
            this.lbPD1_Prefill1.AutoSize = true;
            this.lbPD1_Prefill1.Location = new System.Drawing.Point(6, 24);
            this.lbPD1_Prefill1.Name = "lbPD1_Prefill1";
            this.lbPD1_Prefill1.Size = new System.Drawing.Size(118, 17);
            this.lbPD1_Prefill1.TabIndex = 125;
            this.lbPD1_Prefill1.Text = "1st Pre-fill mode:";
            //
            // cbPD1_Prefill2
            //
            this.cbPD1_Prefill2.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPD1_Prefill2.Font = new System.Drawing.Font("Arial", 9.75F,
                   FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.cbPD1_Prefill2.FormattingEnabled = true;
            this.cbPD1_Prefill2.Items.AddRange(new object[] {
            "No 2nd pre-fill mode",
            "Pre-fill with coarse valve only",
            "Pre-fill with fine valve only",
            "Pre-fill with both valves "});
            this.cbPD1_Prefill2.Location = new System.Drawing.Point(9, 100);
            this.cbPD1_Prefill2.Name = "cbPD1_Prefill2";
            this.cbPD1_Prefill2.Size = new System.Drawing.Size(179, 24);
            this.cbPD1_Prefill2.TabIndex = 128;
            this.cbPD1_Prefill2.SelectedIndexChanged +=
                new System.EventHandler(this.cbPD1_Prefill2_SelectedIndexChanged);
            //
            // cbPD1_Prefill1
            //
            this.cbPD1_Prefill1.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPD1_Prefill1.Font = new System.Drawing.Font("Arial", 9.75F,
                  FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.cbPD1_Prefill1.FormattingEnabled = true;
            this.cbPD1_Prefill1.Items.AddRange(new object[] {
            "No 1st pre-fill mode",
            "Pre-fill with coarse valve only",
            "Pre-fill with fine valve only",
            "Pre-fill with both valves "});
            this.cbPD1_Prefill1.Location = new System.Drawing.Point(9, 44);
            this.cbPD1_Prefill1.Name = "cbPD1_Prefill1";
            this.cbPD1_Prefill1.Size = new System.Drawing.Size(179, 24);
            this.cbPD1_Prefill1.TabIndex = 127;
            this.cbPD1_Prefill1.SelectedIndexChanged +=
                new System.EventHandler(this.cbPD1_Prefill1_SelectedIndexChanged);

            //
            // lbPD1_Prefill1_Change
            //
            this.lbPD1_Prefill1_Change.AutoSize = true;
            this.lbPD1_Prefill1_Change.Font = new System.Drawing.Font("Arial Black", 18F,
                    FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbPD1_Prefill1_Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD1_Prefill1_Change.Location = new System.Drawing.Point(160, 72);
            this.lbPD1_Prefill1_Change.Name = "lbPD1_Prefill1_Change";
            this.lbPD1_Prefill1_Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD1_Prefill1_Change.TabIndex = 129;
            this.lbPD1_Prefill1_Change.Text = "*";
            this.lbPD1_Prefill1_Change.Visible = false;
            //
            // udPD7
            //
            this.udPD7.Font = new Font("Arial", 9.75F,
                    FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.udPD7.Location = new System.Drawing.Point(9, 436);
            this.udPD7.Maximum = new decimal(new int[] {999999, 0,0,0 });
            this.udPD7.Name = "udPD7";
            this.udPD7.Size = new System.Drawing.Size(121, 22);
            this.udPD7.TabIndex = 119;
            this.udPD7.ValueChanged += new System.EventHandler(this.udPD7_ValueChanged);
            //
            // lbPD7
            //
            this.lbPD7.AutoSize = true;
            this.lbPD7.Location = new System.Drawing.Point(6, 416);
            this.lbPD7.Name = "lbPD7";
            this.lbPD7.Size = new System.Drawing.Size(99, 17);
            this.lbPD7.TabIndex = 112;
            this.lbPD7.Text = "Blanking time:";
            //
            // udPD6
            //
            this.udPD6.Font = new Font("Arial", 9.75F,
                    FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.udPD6.Location = new System.Drawing.Point(9, 380);
            this.udPD6.Maximum = new decimal(new int[] {999999, 0,0,0});
            this.udPD6.Name = "udPD6";
            this.udPD6.Size = new System.Drawing.Size(121, 22);
            this.udPD6.TabIndex = 120;
            this.udPD6.ValueChanged += new System.EventHandler(this.udPD6_ValueChanged);
            //
            // lbPD6
            //
            this.lbPD6.AutoSize = true;
            this.lbPD6.Location = new System.Drawing.Point(6, 360);
            this.lbPD6.Name = "lbPD6";
            this.lbPD6.Size = new System.Drawing.Size(125, 17);
            this.lbPD6.TabIndex = 111;
            this.lbPD6.Text = "Delay after pre-fill:";
            //
            // udPD5
            //
            this.udPD5.Font = new Font("Arial", 9.75F,
                    FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.udPD5.Location = new System.Drawing.Point(9, 324);
            this.udPD5.Maximum = new decimal(new int[] {999999, 0,0,0});
            this.udPD5.Name = "udPD5";
            this.udPD5.Size = new System.Drawing.Size(121, 22);
            this.udPD5.TabIndex = 117;
            this.udPD5.ValueChanged += new System.EventHandler(this.udPD5_ValueChanged);
            //
            // lbPD5
            //
            this.lbPD5.AutoSize = true;
            this.lbPD5.Location = new System.Drawing.Point(6, 304);
            this.lbPD5.Name = "lbPD5";
            this.lbPD5.Size = new System.Drawing.Size(128, 17);
            this.lbPD5.TabIndex = 114;
            this.lbPD5.Text = "Tare average time:";
            //
            // lbPD7Change
            //
            this.lbPD7Change.AutoSize = true;
            this.lbPD7Change.Font = new System.Drawing.Font("Arial Black", 18F,
                    FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbPD7Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD7Change.Location = new System.Drawing.Point(123, 424);
            this.lbPD7Change.Name = "lbPD7Change";
            this.lbPD7Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD7Change.TabIndex = 121;
            this.lbPD7Change.Text = "*";
            this.lbPD7Change.Visible = false;
            //
            // udPD4
            //
            this.udPD4.Font = new Font("Arial", 9.75F,
                    FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.udPD4.Location = new System.Drawing.Point(9, 268);
            this.udPD4.Maximum = new decimal(new int[] {999999, 0,0,0});
            this.udPD4.Name = "udPD4";
            this.udPD4.Size = new System.Drawing.Size(121, 22);
            this.udPD4.TabIndex = 118;
            this.udPD4.ValueChanged += new System.EventHandler(this.udPD4_ValueChanged);
            //
            // lbPD6Change
            //
            this.lbPD6Change.AutoSize = true;
            this.lbPD6Change.Font = new System.Drawing.Font("Arial Black", 18F,
                    FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbPD6Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD6Change.Location = new System.Drawing.Point(123, 368);
            this.lbPD6Change.Name = "lbPD6Change";
            this.lbPD6Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD6Change.TabIndex = 123;
            this.lbPD6Change.Text = "*";
            this.lbPD6Change.Visible = false;
            //
            // lbPD4
            //
            this.lbPD4.AutoSize = true;
            this.lbPD4.Location = new System.Drawing.Point(6, 248);
            this.lbPD4.Name = "lbPD4";
            this.lbPD4.Size = new System.Drawing.Size(110, 17);
            this.lbPD4.TabIndex = 113;
            this.lbPD4.Text = "Tare delay time:";
            //
            // udPD3
            //
            this.udPD3.Font = new Font("Arial", 9.75F,
                    FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.udPD3.Location = new System.Drawing.Point(9, 212);
            this.udPD3.Maximum = new decimal(new int[] {999999, 0,0,0 });
            this.udPD3.Name = "udPD3";
            this.udPD3.Size = new System.Drawing.Size(121, 22);
            this.udPD3.TabIndex = 116;
            this.udPD3.ValueChanged += new System.EventHandler(this.udPD3_ValueChanged);
            //
            // lbPD4Change
            //
            this.lbPD4Change.AutoSize = true;
            this.lbPD4Change.Font = new System.Drawing.Font("Arial Black", 18F,
                    FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbPD4Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD4Change.Location = new System.Drawing.Point(123, 256);
            this.lbPD4Change.Name = "lbPD4Change";
            this.lbPD4Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD4Change.TabIndex = 122;
            this.lbPD4Change.Text = "*";
            this.lbPD4Change.Visible = false;
            //
            // lbPD3
            //
            this.lbPD3.AutoSize = true;
            this.lbPD3.Location = new System.Drawing.Point(6, 192);
            this.lbPD3.Name = "lbPD3";
            this.lbPD3.Size = new System.Drawing.Size(116, 17);
            this.lbPD3.TabIndex = 115;
            this.lbPD3.Text = "Zero check time:";
            //
            // udPD2
            //
            this.udPD2.Font = new Font("Arial", 9.75F,
                    FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.udPD2.Location = new System.Drawing.Point(9, 156);
            this.udPD2.Maximum = new decimal(new int[] {50, 0,0,0 });
            this.udPD2.Name = "udPD2";
            this.udPD2.Size = new System.Drawing.Size(121, 22);
            this.udPD2.TabIndex = 109;
            this.udPD2.ValueChanged += new System.EventHandler(this.udPD2_ValueChanged);
            //
            // lbPD2
            //
            this.lbPD2.AutoSize = true;
            this.lbPD2.Location = new System.Drawing.Point(6, 136);
            this.lbPD2.Name = "lbPD2";
            this.lbPD2.Size = new System.Drawing.Size(127, 17);
            this.lbPD2.TabIndex = 108;
            this.lbPD2.Text = "In-flight correction:";
            //
            // lbPD2Change
            //
            this.lbPD2Change.AutoSize = true;
            this.lbPD2Change.Font = new System.Drawing.Font("Arial Black", 18F,
                    FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbPD2Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD2Change.Location = new System.Drawing.Point(123, 144);
            this.lbPD2Change.Name = "lbPD2Change";
            this.lbPD2Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD2Change.TabIndex = 110;
            this.lbPD2Change.Text = "*";
            this.lbPD2Change.Visible = false;
            //
            // lbPD3Change
            //
            this.lbPD3Change.AutoSize = true;
            this.lbPD3Change.Font = new System.Drawing.Font("Arial Black", 18F,
                    FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbPD3Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD3Change.Location = new System.Drawing.Point(123, 200);
            this.lbPD3Change.Name = "lbPD3Change";
            this.lbPD3Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD3Change.TabIndex = 124;
            this.lbPD3Change.Text = "*";
            this.lbPD3Change.Visible = false;
            //
            // lbPD5Change
            //
            this.lbPD5Change.AutoSize = true;
            this.lbPD5Change.Font = new System.Drawing.Font("Arial Black", 18F,
                    FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbPD5Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD5Change.Location = new System.Drawing.Point(123, 312);
            this.lbPD5Change.Name = "lbPD5Change";
            this.lbPD5Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD5Change.TabIndex = 94;
            this.lbPD5Change.Text = "*";
            this.lbPD5Change.Visible = false;

            //
            // pnFillingSave
            //
            this.pnFillingSave.Controls.Add(this.btnReadFillingSettings);
            this.pnFillingSave.Controls.Add(this.cbFillingSettingsSaveToNVM);
            this.pnFillingSave.Controls.Add(this.btnSendFillingSettings);
            this.pnFillingSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnFillingSave.Location = new System.Drawing.Point(0, 595);
            this.pnFillingSave.Name = "pnFillingSave";
            this.pnFillingSave.Size = new System.Drawing.Size(1130, 45);
            this.pnFillingSave.TabIndex = 47;

            //
            // btnReadFillingSettings
            //
            this.btnReadFillingSettings.Location = new System.Drawing.Point(515, 6);
            this.btnReadFillingSettings.Name = "btnReadFillingSettings";
            this.btnReadFillingSettings.Size = new System.Drawing.Size(223, 32);
            this.btnReadFillingSettings.TabIndex = 46;
            this.btnReadFillingSettings.Text = "Read data from device";
            this.btnReadFillingSettings.UseVisualStyleBackColor = true;
            this.btnReadFillingSettings.Click += new System.EventHandler(this.btnReadFillingSettings_Click);

            //
            // cbFillingSettingsSaveToNVM
            //
            this.cbFillingSettingsSaveToNVM.AutoSize = true;
            this.cbFillingSettingsSaveToNVM.Enabled = false;
            this.cbFillingSettingsSaveToNVM.Font = new System.Drawing.Font("Arial", 9.75F,
                FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbFillingSettingsSaveToNVM.Location = new System.Drawing.Point(246, 14);
            this.cbFillingSettingsSaveToNVM.Name = "cbFillingSettingsSaveToNVM";
            this.cbFillingSettingsSaveToNVM.Size = new System.Drawing.Size(237, 20);
            this.cbFillingSettingsSaveToNVM.TabIndex = 44;
            this.cbFillingSettingsSaveToNVM.Text = "Store in Non-Volatile Memory (NVM)";
            this.cbFillingSettingsSaveToNVM.UseVisualStyleBackColor = true;

            //
            // btnSendFillingSettings
            //
            this.btnSendFillingSettings.Enabled = false;
            this.btnSendFillingSettings.Location = new System.Drawing.Point(11, 6);
            this.btnSendFillingSettings.Name = "btnSendFillingSettings";
            this.btnSendFillingSettings.Size = new System.Drawing.Size(223, 32);
            this.btnSendFillingSettings.TabIndex = 45;
            this.btnSendFillingSettings.Text = "Send changes to device";
            this.btnSendFillingSettings.UseVisualStyleBackColor = true;
            this.btnSendFillingSettings.Click += new System.EventHandler(this.btnSendFillingSettings_Click);

            //
            // tpRealTimeChart
            //
            this.tpRealTimeChart.BackColor = System.Drawing.Color.Silver;
            this.tpRealTimeChart.Controls.Add(this.panelChart);
            this.tpRealTimeChart.Controls.Add(this.gbCh4ChartSetup);
            this.tpRealTimeChart.Controls.Add(this.gbCh3ChartSetup);
            this.tpRealTimeChart.Controls.Add(this.gbCh2ChartSetup);
            this.tpRealTimeChart.Controls.Add(this.gbCh1ChartSetup);
            this.tpRealTimeChart.Controls.Add(this.tabControlRealTimeChart);
            this.tpRealTimeChart.Location = new System.Drawing.Point(4, 26);
            this.tpRealTimeChart.Name = "tpRealTimeChart";
            this.tpRealTimeChart.Size = new System.Drawing.Size(1130, 640);
            this.tpRealTimeChart.TabIndex = 10;
            this.tpRealTimeChart.Text = "Real-Time Chart";
            this.tpRealTimeChart.Enter += new EventHandler(this.tpRealTimeChart_Enter);
            this.tpRealTimeChart.Leave += new EventHandler(this.tpRealTimeChart_Leave);
            //
            // panelChart
            //
            this.panelChart.Anchor = ((System.Windows.Forms.AnchorStyles.Top |
                ((System.Windows.Forms.AnchorStyles.Bottom 
                 | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right)));
            this.panelChart.Location = new System.Drawing.Point(255, 184);
            this.panelChart.Name = "panelChart";
            this.panelChart.Size = new System.Drawing.Size(864, 443);
            this.panelChart.TabIndex = 5;
            //
            // gbCh4ChartSetup
            //
            this.gbCh4ChartSetup.Controls.Add(this.ckbChartChan4Enabled);
            this.gbCh4ChartSetup.Controls.Add(this.gbCh4Yaxis);
            this.gbCh4ChartSetup.Controls.Add(this.label59);
            this.gbCh4ChartSetup.Controls.Add(this.lbCh4StreamingMode);
            this.gbCh4ChartSetup.Controls.Add(this.tbCh4SPS);
            this.gbCh4ChartSetup.Controls.Add(this.tbCh4Reading);
            this.gbCh4ChartSetup.Font = new System.Drawing.Font("Microsoft Sans Serif",
                     9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbCh4ChartSetup.Location = new System.Drawing.Point(909, 13);
            this.gbCh4ChartSetup.Name = "gbCh4ChartSetup";
            this.gbCh4ChartSetup.Size = new System.Drawing.Size(210, 156);
            this.gbCh4ChartSetup.TabIndex = 4;
            this.gbCh4ChartSetup.TabStop = false;
            this.gbCh4ChartSetup.Text = "Ch4";
            //
            // ckbChartChan4Enabled
            //
            this.ckbChartChan4Enabled.AutoSize = true;
            this.ckbChartChan4Enabled.Checked = true;
            this.ckbChartChan4Enabled.CheckState = CheckState.Checked;
            this.ckbChartChan4Enabled.Location = new System.Drawing.Point(8, 67);
            this.ckbChartChan4Enabled.Name = "ckbChartChan4Enabled";
            this.ckbChartChan4Enabled.Size = new System.Drawing.Size(78, 20);
            this.ckbChartChan4Enabled.TabIndex = 3;
            this.ckbChartChan4Enabled.Text = "Enabled";
            this.ckbChartChan4Enabled.UseVisualStyleBackColor = true;
            this.ckbChartChan4Enabled.CheckedChanged +=
                new System.EventHandler(this.CkbChartChan4Enabled_CheckedChanged);

            //
            // gbCh4Yaxis
            //
            this.gbCh4Yaxis.Controls.Add(this.udCh4YAxisMax);
            this.gbCh4Yaxis.Controls.Add(this.udCh4YAxisMin);
            this.gbCh4Yaxis.Location = new System.Drawing.Point(7, 93);
            this.gbCh4Yaxis.Name = "gbCh4Yaxis";
            this.gbCh4Yaxis.Size = new System.Drawing.Size(195, 56);
            this.gbCh4Yaxis.TabIndex = 2;
            this.gbCh4Yaxis.TabStop = false;
            this.gbCh4Yaxis.Text = "Y-Axis Min and Max";
            this.gbCh4Yaxis.Visible = false;

            //
            // udCh4YAxisMax
            //
            this.udCh4YAxisMax.DecimalPlaces = 1;
            this.udCh4YAxisMax.Font = new System.Drawing.Font("Arial", 9.75F);
            this.udCh4YAxisMax.Location = new System.Drawing.Point(99, 23);
            this.udCh4YAxisMax.Maximum = new decimal(new int[] {
            1000000, 0,0,0 });
            this.udCh4YAxisMax.Minimum = new decimal(new int[] {
            1000000, 0, 0, -2147483648});

            this.udCh4YAxisMax.Name = "udCh4YAxisMax";
            this.udCh4YAxisMax.Size = new System.Drawing.Size(90, 22);
            this.udCh4YAxisMax.TabIndex = 0;
            this.udCh4YAxisMax.ThousandsSeparator = true;
            this.udCh4YAxisMax.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.udCh4YAxisMax.ValueChanged +=
                new System.EventHandler(this.udCh4YAxisMax_ValueChanged);

            //
            // udCh4YAxisMin
            //
            this.udCh4YAxisMin.DecimalPlaces = 1;
            this.udCh4YAxisMin.Font = new System.Drawing.Font("Arial", 9.75F);
            this.udCh4YAxisMin.Location = new System.Drawing.Point(5, 23);

            this.udCh4YAxisMin.Maximum = new decimal(new int[] {
            10000000, 0,0,0});
            this.udCh4YAxisMin.Minimum = new decimal(new int[] {
            10000000, 0,0,-2147483648 });
            this.udCh4YAxisMin.Name = "udCh4YAxisMin";
            this.udCh4YAxisMin.Size = new System.Drawing.Size(90, 22);
            this.udCh4YAxisMin.TabIndex = 0;
            this.udCh4YAxisMin.ThousandsSeparator = true;
            this.udCh4YAxisMin.Value = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});

            this.udCh4YAxisMin.ValueChanged +=
                new System.EventHandler(this.udCh4YAxisMin_ValueChanged);
            //
            // label59
            //
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(95, 68);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(35, 16);
            this.label59.TabIndex = 1;
            this.label59.Text = "SPS";
            //
            // lbCh4StreamingMode
            //
            this.lbCh4StreamingMode.AutoSize = true;
            this.lbCh4StreamingMode.Location = new System.Drawing.Point(8, 33);
            this.lbCh4StreamingMode.Name = "lbCh4StreamingMode";
            this.lbCh4StreamingMode.Size = new System.Drawing.Size(32, 16);
            this.lbCh4StreamingMode.TabIndex = 1;
            this.lbCh4StreamingMode.Text = "N/G";
            //
            // tbCh4SPS
            //
            this.tbCh4SPS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCh4SPS.Location = new System.Drawing.Point(134, 65);
            this.tbCh4SPS.Name = "tbCh4SPS";
            this.tbCh4SPS.ReadOnly = true;
            this.tbCh4SPS.Size = new System.Drawing.Size(71, 22);
            this.tbCh4SPS.TabIndex = 0;
            this.tbCh4SPS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // tbCh4Reading
            //
            this.tbCh4Reading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCh4Reading.Font = new System.Drawing.Font("Microsoft Sans Serif",
                      18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.tbCh4Reading.Location = new System.Drawing.Point(62, 24);
            this.tbCh4Reading.Name = "tbCh4Reading";
            this.tbCh4Reading.ReadOnly = true;
            this.tbCh4Reading.Size = new System.Drawing.Size(143, 35);
            this.tbCh4Reading.TabIndex = 0;
            this.tbCh4Reading.Text = "0";
            this.tbCh4Reading.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // gbCh3ChartSetup
            //
            this.gbCh3ChartSetup.Controls.Add(this.ckbChartChan3Enabled);
            this.gbCh3ChartSetup.Controls.Add(this.gbCh3Yaxis);
            this.gbCh3ChartSetup.Controls.Add(this.label58);
            this.gbCh3ChartSetup.Controls.Add(this.lbCh3StreamingMode);
            this.gbCh3ChartSetup.Controls.Add(this.tbCh3SPS);
            this.gbCh3ChartSetup.Controls.Add(this.tbCh3Reading);
            this.gbCh3ChartSetup.Font = new System.Drawing.Font("Microsoft Sans Serif",
                         9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbCh3ChartSetup.Location = new System.Drawing.Point(691, 13);
            this.gbCh3ChartSetup.Name = "gbCh3ChartSetup";
            this.gbCh3ChartSetup.Size = new System.Drawing.Size(210, 156);
            this.gbCh3ChartSetup.TabIndex = 3;
            this.gbCh3ChartSetup.TabStop = false;
            this.gbCh3ChartSetup.Text = "Ch3";
            //
            // ckbChartChan3Enabled
            //
            this.ckbChartChan3Enabled.AutoSize = true;
            this.ckbChartChan3Enabled.Checked = true;
            this.ckbChartChan3Enabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbChartChan3Enabled.Location = new System.Drawing.Point(6, 67);
            this.ckbChartChan3Enabled.Name = "ckbChartChan3Enabled";
            this.ckbChartChan3Enabled.Size = new System.Drawing.Size(78, 20);
            this.ckbChartChan3Enabled.TabIndex = 3;
            this.ckbChartChan3Enabled.Text = "Enabled";
            this.ckbChartChan3Enabled.UseVisualStyleBackColor = true;
            this.ckbChartChan3Enabled.CheckedChanged +=
                new System.EventHandler(this.CkbChartChan3Enabled_CheckedChanged);
            //
            // gbCh3Yaxis
            //
            this.gbCh3Yaxis.Controls.Add(this.udCh3YAxisMax);
            this.gbCh3Yaxis.Controls.Add(this.udCh3YAxisMin);
            this.gbCh3Yaxis.Location = new System.Drawing.Point(9, 93);
            this.gbCh3Yaxis.Name = "gbCh3Yaxis";
            this.gbCh3Yaxis.Size = new System.Drawing.Size(195, 56);
            this.gbCh3Yaxis.TabIndex = 2;
            this.gbCh3Yaxis.TabStop = false;
            this.gbCh3Yaxis.Text = "Y-Axis Min and Max";
            this.gbCh3Yaxis.Visible = false;
            //
            // udCh3YAxisMax
            //
            this.udCh3YAxisMax.DecimalPlaces = 1;
            this.udCh3YAxisMax.Font = new System.Drawing.Font("Arial", 9.75F);
            this.udCh3YAxisMax.Location = new System.Drawing.Point(99, 23);
            this.udCh3YAxisMax.Maximum = new decimal(new int[] {10000000, 0, 0, 0});
            this.udCh3YAxisMax.Minimum = new decimal(new int[] {
            10000000, 0, 0, -2147483648});

            this.udCh3YAxisMax.Name = "udCh3YAxisMax";
            this.udCh3YAxisMax.Size = new System.Drawing.Size(90, 22);
            this.udCh3YAxisMax.TabIndex = 0;
            this.udCh3YAxisMax.ThousandsSeparator = true;
            this.udCh3YAxisMax.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.udCh3YAxisMax.ValueChanged +=
                new System.EventHandler(this.udCh3YAxisMax_ValueChanged);
            //
            // udCh3YAxisMin
            //
            this.udCh3YAxisMin.DecimalPlaces = 1;
            this.udCh3YAxisMin.Font = new System.Drawing.Font("Arial", 9.75F);
            this.udCh3YAxisMin.Location = new System.Drawing.Point(5, 23);
            this.udCh3YAxisMin.Maximum = new decimal(new int[] {
            10000000, 0, 0, 0 });
            this.udCh3YAxisMin.Minimum = new decimal(new int[] {
            10000000, 0, 0, -2147483648});

            this.udCh3YAxisMin.Name = "udCh3YAxisMin";
            this.udCh3YAxisMin.Size = new System.Drawing.Size(90, 22);
            this.udCh3YAxisMin.TabIndex = 0;
            this.udCh3YAxisMin.ThousandsSeparator = true;
            this.udCh3YAxisMin.Value = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.udCh3YAxisMin.ValueChanged +=
                new System.EventHandler(this.udCh3YAxisMin_ValueChanged);
            //
            // label58
            //
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(95, 68);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(35, 16);
            this.label58.TabIndex = 1;
            this.label58.Text = "SPS";
            //
            // lbCh3StreamingMode
            //
            this.lbCh3StreamingMode.AutoSize = true;
            this.lbCh3StreamingMode.Location = new System.Drawing.Point(8, 33);
            this.lbCh3StreamingMode.Name = "lbCh3StreamingMode";
            this.lbCh3StreamingMode.Size = new System.Drawing.Size(32, 16);
            this.lbCh3StreamingMode.TabIndex = 1;
            this.lbCh3StreamingMode.Text = "N/G";
            //
            // tbCh3SPS
            //
            this.tbCh3SPS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCh3SPS.Location = new System.Drawing.Point(134, 65);
            this.tbCh3SPS.Name = "tbCh3SPS";
            this.tbCh3SPS.ReadOnly = true;
            this.tbCh3SPS.Size = new System.Drawing.Size(71, 22);
            this.tbCh3SPS.TabIndex = 0;
            this.tbCh3SPS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // tbCh3Reading
            //
            this.tbCh3Reading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCh3Reading.Font = new System.Drawing.Font("Microsoft Sans Serif",
                         18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.tbCh3Reading.Location = new System.Drawing.Point(62, 24);
            this.tbCh3Reading.Name = "tbCh3Reading";
            this.tbCh3Reading.ReadOnly = true;
            this.tbCh3Reading.Size = new System.Drawing.Size(143, 35);
            this.tbCh3Reading.TabIndex = 0;
            this.tbCh3Reading.Text = "0";
            this.tbCh3Reading.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // gbCh2ChartSetup
            //
            this.gbCh2ChartSetup.Controls.Add(this.ckbChartChan2Enabled);
            this.gbCh2ChartSetup.Controls.Add(this.gbCh2Yaxis);
            this.gbCh2ChartSetup.Controls.Add(this.label57);
            this.gbCh2ChartSetup.Controls.Add(this.lbCh2StreamingMode);
            this.gbCh2ChartSetup.Controls.Add(this.tbCh2SPS);
            this.gbCh2ChartSetup.Controls.Add(this.tbCh2Reading);
            this.gbCh2ChartSetup.Font = new System.Drawing.Font("Microsoft Sans Serif",
                         9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbCh2ChartSetup.Location = new System.Drawing.Point(473, 13);
            this.gbCh2ChartSetup.Name = "gbCh2ChartSetup";
            this.gbCh2ChartSetup.Size = new System.Drawing.Size(210, 156);
            this.gbCh2ChartSetup.TabIndex = 2;
            this.gbCh2ChartSetup.TabStop = false;
            this.gbCh2ChartSetup.Text = "Ch2";
            //
            // ckbChartChan2Enabled
            //
            this.ckbChartChan2Enabled.AutoSize = true;
            this.ckbChartChan2Enabled.Checked = true;
            this.ckbChartChan2Enabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbChartChan2Enabled.Location = new System.Drawing.Point(8, 67);
            this.ckbChartChan2Enabled.Name = "ckbChartChan2Enabled";
            this.ckbChartChan2Enabled.Size = new System.Drawing.Size(78, 20);
            this.ckbChartChan2Enabled.TabIndex = 3;
            this.ckbChartChan2Enabled.Text = "Enabled";
            this.ckbChartChan2Enabled.UseVisualStyleBackColor = true;
            this.ckbChartChan2Enabled.CheckedChanged += new System.EventHandler(this.CkbChartChan2Enabled_CheckedChanged);
            //
            // gbCh2Yaxis
            //
            this.gbCh2Yaxis.Controls.Add(this.udCh2YAxisMax);
            this.gbCh2Yaxis.Controls.Add(this.udCh2YAxisMin);
            this.gbCh2Yaxis.Location = new System.Drawing.Point(8, 93);
            this.gbCh2Yaxis.Name = "gbCh2Yaxis";
            this.gbCh2Yaxis.Size = new System.Drawing.Size(195, 56);
            this.gbCh2Yaxis.TabIndex = 2;
            this.gbCh2Yaxis.TabStop = false;
            this.gbCh2Yaxis.Text = "Y-Axis Min and Max";
            this.gbCh2Yaxis.Visible = false;
            //
            // udCh2YAxisMax
            //
            this.udCh2YAxisMax.DecimalPlaces = 1;
            this.udCh2YAxisMax.Font = new System.Drawing.Font("Arial", 9.75F);
            this.udCh2YAxisMax.Location = new System.Drawing.Point(99, 23);
            this.udCh2YAxisMax.Maximum = new decimal(new int[] {10000000, 0, 0, 0});
            this.udCh2YAxisMax.Minimum = new decimal(new int[] {
            10000000, 0, 0, -2147483648});

            this.udCh2YAxisMax.Name = "udCh2YAxisMax";
            this.udCh2YAxisMax.Size = new System.Drawing.Size(90, 22);
            this.udCh2YAxisMax.TabIndex = 0;
            this.udCh2YAxisMax.ThousandsSeparator = true;
            this.udCh2YAxisMax.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.udCh2YAxisMax.ValueChanged +=
                new System.EventHandler(this.udCh2YAxisMax_ValueChanged);
            //
            // udCh2YAxisMin
            //
            this.udCh2YAxisMin.DecimalPlaces = 1;
            this.udCh2YAxisMin.Font = new System.Drawing.Font("Arial", 9.75F);
            this.udCh2YAxisMin.Location = new System.Drawing.Point(5, 23);
            this.udCh2YAxisMin.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.udCh2YAxisMin.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});

            this.udCh2YAxisMin.Name = "udCh2YAxisMin";
            this.udCh2YAxisMin.Size = new System.Drawing.Size(90, 22);
            this.udCh2YAxisMin.TabIndex = 0;
            this.udCh2YAxisMin.ThousandsSeparator = true;
            this.udCh2YAxisMin.Value = new decimal(new int[] {20,0,0,-2147483648});
            this.udCh2YAxisMin.ValueChanged += new System.EventHandler(this.udCh2YAxisMin_ValueChanged);
            //
            // label57
            //
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(95, 68);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(35, 16);
            this.label57.TabIndex = 1;
            this.label57.Text = "SPS";
            //
            // lbCh2StreamingMode
            //
            this.lbCh2StreamingMode.AutoSize = true;
            this.lbCh2StreamingMode.Location = new System.Drawing.Point(8, 33);
            this.lbCh2StreamingMode.Name = "lbCh2StreamingMode";
            this.lbCh2StreamingMode.Size = new System.Drawing.Size(32, 16);
            this.lbCh2StreamingMode.TabIndex = 1;
            this.lbCh2StreamingMode.Text = "N/G";
            //
            // tbCh2SPS
            //
            this.tbCh2SPS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCh2SPS.Location = new System.Drawing.Point(134, 65);
            this.tbCh2SPS.Name = "tbCh2SPS";
            this.tbCh2SPS.ReadOnly = true;
            this.tbCh2SPS.Size = new System.Drawing.Size(71, 22);
            this.tbCh2SPS.TabIndex = 0;
            this.tbCh2SPS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // tbCh2Reading
            //
            this.tbCh2Reading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCh2Reading.Font = new System.Drawing.Font("Microsoft Sans Serif",
                     18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.tbCh2Reading.Location = new System.Drawing.Point(62, 24);
            this.tbCh2Reading.Name = "tbCh2Reading";
            this.tbCh2Reading.ReadOnly = true;
            this.tbCh2Reading.Size = new System.Drawing.Size(143, 35);
            this.tbCh2Reading.TabIndex = 0;
            this.tbCh2Reading.Text = "0";
            this.tbCh2Reading.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // gbCh1ChartSetup
            //
            this.gbCh1ChartSetup.Controls.Add(this.ckbChartChan1Enabled);
            this.gbCh1ChartSetup.Controls.Add(this.gbCh1Yaxis);
            this.gbCh1ChartSetup.Controls.Add(this.label56);
            this.gbCh1ChartSetup.Controls.Add(this.lbCh1StreamingMode);
            this.gbCh1ChartSetup.Controls.Add(this.tbCh1SPS);
            this.gbCh1ChartSetup.Controls.Add(this.tbCh1Reading);
            this.gbCh1ChartSetup.Font = new System.Drawing.Font("Microsoft Sans Serif",
                                 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbCh1ChartSetup.Location = new System.Drawing.Point(255, 13);
            this.gbCh1ChartSetup.Name = "gbCh1ChartSetup";
            this.gbCh1ChartSetup.Size = new System.Drawing.Size(210, 156);
            this.gbCh1ChartSetup.TabIndex = 1;
            this.gbCh1ChartSetup.TabStop = false;
            this.gbCh1ChartSetup.Text = "Ch1";
            //
            // ckbChartChan1Enabled
            //
            this.ckbChartChan1Enabled.AutoSize = true;
            this.ckbChartChan1Enabled.Checked = true;
            this.ckbChartChan1Enabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbChartChan1Enabled.Location = new System.Drawing.Point(8, 67);
            this.ckbChartChan1Enabled.Name = "ckbChartChan1Enabled";
            this.ckbChartChan1Enabled.Size = new System.Drawing.Size(78, 20);
            this.ckbChartChan1Enabled.TabIndex = 3;
            this.ckbChartChan1Enabled.Text = "Enabled";
            this.ckbChartChan1Enabled.UseVisualStyleBackColor = true;
            this.ckbChartChan1Enabled.CheckedChanged += new System.EventHandler(this.CkbChartChan1Enabled_CheckedChanged);
            //
            // gbCh1Yaxis
            //
            this.gbCh1Yaxis.Controls.Add(this.udCh1YAxisMax);
            this.gbCh1Yaxis.Controls.Add(this.udCh1YAxisMin);
            this.gbCh1Yaxis.Location = new System.Drawing.Point(8, 93);
            this.gbCh1Yaxis.Name = "gbCh1Yaxis";
            this.gbCh1Yaxis.Size = new System.Drawing.Size(195, 56);
            this.gbCh1Yaxis.TabIndex = 2;
            this.gbCh1Yaxis.TabStop = false;
            this.gbCh1Yaxis.Text = "Y-Axis Min and Max";
            this.gbCh1Yaxis.Visible = false;
            //
            // udCh1YAxisMax
            //
            this.udCh1YAxisMax.DecimalPlaces = 1;
            this.udCh1YAxisMax.Font = new System.Drawing.Font("Arial", 9.75F);
            this.udCh1YAxisMax.Location = new System.Drawing.Point(99, 23);
            this.udCh1YAxisMax.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.udCh1YAxisMax.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});

            this.udCh1YAxisMax.Name = "udCh1YAxisMax";
            this.udCh1YAxisMax.Size = new System.Drawing.Size(90, 22);
            this.udCh1YAxisMax.TabIndex = 0;
            this.udCh1YAxisMax.ThousandsSeparator = true;
            this.udCh1YAxisMax.Value = new decimal(new int[] {100,0,0,0});
            this.udCh1YAxisMax.ValueChanged += new System.EventHandler(this.udCh1YAxisMax_ValueChanged);
            //
            // udCh1YAxisMin
            //
            this.udCh1YAxisMin.DecimalPlaces = 1;
            this.udCh1YAxisMin.Font = new System.Drawing.Font("Arial", 9.75F);
            this.udCh1YAxisMin.Location = new System.Drawing.Point(5, 23);
            this.udCh1YAxisMin.Maximum = new decimal(new int[] {
            10000000, 0, 0, 0});
            this.udCh1YAxisMin.Minimum = new decimal(new int[] {
            10000000, 0, 0, -2147483648});

            this.udCh1YAxisMin.Name = "udCh1YAxisMin";
            this.udCh1YAxisMin.Size = new System.Drawing.Size(90, 22);
            this.udCh1YAxisMin.TabIndex = 0;
            this.udCh1YAxisMin.ThousandsSeparator = true;
            this.udCh1YAxisMin.Value = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.udCh1YAxisMin.ValueChanged += new System.EventHandler(this.udCh1YAxisMin_ValueChanged);
            //
            // label56
            //
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(95, 68);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(35, 16);
            this.label56.TabIndex = 1;
            this.label56.Text = "SPS";
            //
            // lbCh1StreamingMode
            //
            this.lbCh1StreamingMode.AutoSize = true;
            this.lbCh1StreamingMode.Location = new System.Drawing.Point(8, 33);
            this.lbCh1StreamingMode.Name = "lbCh1StreamingMode";
            this.lbCh1StreamingMode.Size = new System.Drawing.Size(32, 16);
            this.lbCh1StreamingMode.TabIndex = 1;
            this.lbCh1StreamingMode.Text = "N/G";
            //
            // tbCh1SPS
            //
            this.tbCh1SPS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCh1SPS.Location = new System.Drawing.Point(134, 65);
            this.tbCh1SPS.Name = "tbCh1SPS";
            this.tbCh1SPS.ReadOnly = true;
            this.tbCh1SPS.Size = new System.Drawing.Size(71, 22);
            this.tbCh1SPS.TabIndex = 0;
            this.tbCh1SPS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // tbCh1Reading
            //
            this.tbCh1Reading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCh1Reading.Font = new System.Drawing.Font("Microsoft Sans Serif", 
                        18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.tbCh1Reading.Location = new System.Drawing.Point(62, 24);
            this.tbCh1Reading.Name = "tbCh1Reading";
            this.tbCh1Reading.ReadOnly = true;
            this.tbCh1Reading.Size = new System.Drawing.Size(143, 35);
            this.tbCh1Reading.TabIndex = 0;
            this.tbCh1Reading.Text = "0";
            this.tbCh1Reading.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            //
            // tabControlRealTimeChart
            //
            this.tabControlRealTimeChart.Controls.Add(this.tpRealTimeChartSetup);
            this.tabControlRealTimeChart.Controls.Add(this.tpRealTimeChartPrint);
            this.tabControlRealTimeChart.Controls.Add(this.tpRealTimeChartGeneral);
            this.tabControlRealTimeChart.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControlRealTimeChart.Location = new System.Drawing.Point(0, 0);
            this.tabControlRealTimeChart.Name = "tabControlRealTimeChart";
            this.tabControlRealTimeChart.SelectedIndex = 0;
            this.tabControlRealTimeChart.Size = new System.Drawing.Size(249, 640);
            this.tabControlRealTimeChart.TabIndex = 0;

            //
            // tpRealTimeChartSetup
            //
            this.tpRealTimeChartSetup.BackColor = System.Drawing.Color.Silver;
            this.tpRealTimeChartSetup.Controls.Add(this.pnlChartStartStop);
            this.tpRealTimeChartSetup.Controls.Add(this.gbChartSaveToFile);
            this.tpRealTimeChartSetup.Controls.Add(this.gbChartTrigger);
            this.tpRealTimeChartSetup.Controls.Add(this.gbXaxis);
            this.tpRealTimeChartSetup.Controls.Add(this.gbChartReadingsSelection);
            this.tpRealTimeChartSetup.Location = new System.Drawing.Point(4, 26);
            this.tpRealTimeChartSetup.Name = "tpRealTimeChartSetup";
            this.tpRealTimeChartSetup.Padding = new System.Windows.Forms.Padding(3);
            this.tpRealTimeChartSetup.Size = new System.Drawing.Size(241, 610);
            this.tpRealTimeChartSetup.TabIndex = 0;
            this.tpRealTimeChartSetup.Text = "Set-up";

            //
            // pnlChartStartStop
            //
            this.pnlChartStartStop.Controls.Add(this.btChartStartStreaming);
            this.pnlChartStartStop.Controls.Add(this.btChartStop);
            this.pnlChartStartStop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlChartStartStop.Location = new System.Drawing.Point(3, 572);
            this.pnlChartStartStop.Name = "pnlChartStartStop";
            this.pnlChartStartStop.Size = new System.Drawing.Size(235, 35);
            this.pnlChartStartStop.TabIndex = 18;
            //
            // btChartStartStreaming
            //
            this.btChartStartStreaming.BackColor = System.Drawing.Color.Green;
            this.btChartStartStreaming.FlatStyle = FlatStyle.Flat;
            this.btChartStartStreaming.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btChartStartStreaming.ForeColor = System.Drawing.Color.White;
            this.btChartStartStreaming.Location = new System.Drawing.Point(3, 3);
            this.btChartStartStreaming.Name = "btChartStartStreaming";
            this.btChartStartStreaming.Size = new System.Drawing.Size(112, 26);
            this.btChartStartStreaming.TabIndex = 1;
            this.btChartStartStreaming.Text = "Start";
            this.btChartStartStreaming.UseVisualStyleBackColor = false;
            this.btChartStartStreaming.Click +=
                new System.EventHandler(this.btChartStartStreaming_Click);

            //
            // btChartStop
            //
            this.btChartStop.BackColor = System.Drawing.Color.DarkRed;
            this.btChartStop.Enabled = false;
            this.btChartStop.FlatStyle = FlatStyle.Flat;
            this.btChartStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btChartStop.ForeColor = System.Drawing.Color.White;
            this.btChartStop.Location = new System.Drawing.Point(119, 3);
            this.btChartStop.Name = "btChartStop";
            this.btChartStop.Size = new System.Drawing.Size(112, 26);
            this.btChartStop.TabIndex = 1;
            this.btChartStop.Text = "Stop";
            this.btChartStop.UseVisualStyleBackColor = false;
            this.btChartStop.Click += new System.EventHandler(this.btChartStop_Click);

            //
            // gbChartSaveToFile
            //
            this.gbChartSaveToFile.Controls.Add(this.tbChartSaveFileStatus);
            this.gbChartSaveToFile.Controls.Add(this.btChartSaveReadingsToFile);
            this.gbChartSaveToFile.Font = new System.Drawing.Font("Arial",
                            9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbChartSaveToFile.Location = new System.Drawing.Point(7, 446);
            this.gbChartSaveToFile.Name = "gbChartSaveToFile";
            this.gbChartSaveToFile.Size = new System.Drawing.Size(228, 109);
            this.gbChartSaveToFile.TabIndex = 17;
            this.gbChartSaveToFile.TabStop = false;
            this.gbChartSaveToFile.Text = "Save to File (.csv)";
            //
            // tbChartSaveFileStatus
            //
            this.tbChartSaveFileStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbChartSaveFileStatus.Location = new System.Drawing.Point(16, 59);
            this.tbChartSaveFileStatus.Multiline = true;
            this.tbChartSaveFileStatus.Name = "tbChartSaveFileStatus";
            this.tbChartSaveFileStatus.ReadOnly = true;
            this.tbChartSaveFileStatus.Size = new System.Drawing.Size(195, 44);
            this.tbChartSaveFileStatus.TabIndex = 1;
            //
            // btChartSaveReadingsToFile
            //
            this.btChartSaveReadingsToFile.Location = new System.Drawing.Point(16, 21);
            this.btChartSaveReadingsToFile.Name = "btChartSaveReadingsToFile";
            this.btChartSaveReadingsToFile.Size = new System.Drawing.Size(195, 31);
            this.btChartSaveReadingsToFile.TabIndex = 0;
            this.btChartSaveReadingsToFile.Text = "Save to File";
            this.btChartSaveReadingsToFile.UseVisualStyleBackColor = true;
            this.btChartSaveReadingsToFile.Click +=
                new System.EventHandler(this.btChartSaveReadingsToFile_Click);
            //
            // gbChartTrigger
            //
            this.gbChartTrigger.Controls.Add(this.udChartTriggerStopValue);
            this.gbChartTrigger.Controls.Add(this.udChartTriggerStartValue);
            this.gbChartTrigger.Controls.Add(this.cbxChartTriggerStop);
            this.gbChartTrigger.Controls.Add(this.cbxChartTriggerStart);
            this.gbChartTrigger.Controls.Add(this.cbxChartTriggerChan);
            this.gbChartTrigger.Controls.Add(this.label61);
            this.gbChartTrigger.Controls.Add(this.label62);
            this.gbChartTrigger.Controls.Add(this.label60);
            this.gbChartTrigger.Enabled = false;
            this.gbChartTrigger.Font = new System.Drawing.Font("Arial",
                     9.75F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbChartTrigger.Location = new System.Drawing.Point(7, 275);
            this.gbChartTrigger.Name = "gbChartTrigger";
            this.gbChartTrigger.Size = new System.Drawing.Size(227, 165);
            this.gbChartTrigger.TabIndex = 16;
            this.gbChartTrigger.TabStop = false;
            this.gbChartTrigger.Text = "Trigger";
            //
            // udChartTriggerStopValue
            //
            this.udChartTriggerStopValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udChartTriggerStopValue.DecimalPlaces = 1;
            this.udChartTriggerStopValue.Location = new System.Drawing.Point(123, 136);
            this.udChartTriggerStopValue.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.udChartTriggerStopValue.Minimum = new decimal(new int[] { 
            10000000,
            0,
            0,
            -2147483648});

            this.udChartTriggerStopValue.Name = "udChartTriggerStopValue";
            this.udChartTriggerStopValue.Size = new System.Drawing.Size(96, 22);
            this.udChartTriggerStopValue.TabIndex = 0;
            this.udChartTriggerStopValue.ThousandsSeparator = true;
            this.udChartTriggerStopValue.Value = new decimal(new int[] {100,0,0,0});

            //
            // udChartTriggerStartValue
            //
            this.udChartTriggerStartValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udChartTriggerStartValue.DecimalPlaces = 1;
            this.udChartTriggerStartValue.Location = new System.Drawing.Point(123, 78);
            this.udChartTriggerStartValue.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.udChartTriggerStartValue.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});

            this.udChartTriggerStartValue.Name = "udChartTriggerStartValue";
            this.udChartTriggerStartValue.Size = new System.Drawing.Size(96, 22);
            this.udChartTriggerStartValue.TabIndex = 0;
            this.udChartTriggerStartValue.ThousandsSeparator = true;
            this.udChartTriggerStartValue.Value = new decimal(new int[] {100,0,0,0});

            //
            // cbxChartTriggerStop
            //
            this.cbxChartTriggerStop.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxChartTriggerStop.FormattingEnabled = true;
            this.cbxChartTriggerStop.Items.AddRange(new object[] {
            "Weight rises above ...",
            "Weight falls below...",
            "Time (sec) reaches ...",
            "Time (msec) reaches ...",
            "Never. "});
            this.cbxChartTriggerStop.Location = new System.Drawing.Point(74, 108);
            this.cbxChartTriggerStop.Name = "cbxChartTriggerStop";
            this.cbxChartTriggerStop.Size = new System.Drawing.Size(145, 24);
            this.cbxChartTriggerStop.TabIndex = 2;
            //
            // cbxChartTriggerStart
            //
            this.cbxChartTriggerStart.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxChartTriggerStart.FormattingEnabled = true;
            this.cbxChartTriggerStart.Items.AddRange(new object[] {
            "Weight rises above ...",
            "Weight falls below..."});
            this.cbxChartTriggerStart.Location = new System.Drawing.Point(74, 48);
            this.cbxChartTriggerStart.Name = "cbxChartTriggerStart";
            this.cbxChartTriggerStart.Size = new System.Drawing.Size(146, 24);
            this.cbxChartTriggerStart.TabIndex = 2;

            //
            // cbxChartTriggerChan
            //
            this.cbxChartTriggerChan.DropDownStyle =
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxChartTriggerChan.FormattingEnabled = true;
            this.cbxChartTriggerChan.Location = new System.Drawing.Point(149, 18);
            this.cbxChartTriggerChan.Name = "cbxChartTriggerChan";
            this.cbxChartTriggerChan.Size = new System.Drawing.Size(71, 24);
            this.cbxChartTriggerChan.TabIndex = 2;
            //
            // label61
            //
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(5, 112);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(68, 16);
            this.label61.TabIndex = 1;
            this.label61.Text = "Stop trace";
            //
            // label62
            //
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(8, 21);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(123, 16);
            this.label62.TabIndex = 1;
            this.label62.Text = "Trigger on Channel?";
            //
            // label60
            //
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(5, 51);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(69, 16);
            this.label60.TabIndex = 1;
            this.label60.Text = "Start trace";
            //
            // gbXaxis
            //
            this.gbXaxis.Controls.Add(this.cmbSampleRate);
            this.gbXaxis.Controls.Add(this.lbSampleRateWarning);
            this.gbXaxis.Controls.Add(this.lbSampleEvery);
            this.gbXaxis.Controls.Add(this.lbChartYaxis);
            this.gbXaxis.Controls.Add(this.lbChartXaxis);
            this.gbXaxis.Controls.Add(this.cbShowVerticalCursor);
            this.gbXaxis.Controls.Add(this.cmbXaxisTimeBase);
            this.gbXaxis.Controls.Add(this.cbSingleYaxis);
            this.gbXaxis.Controls.Add(this.cbYaxisAutoFit);
            this.gbXaxis.Controls.Add(this.cbChXaxisShow);
            this.gbXaxis.Controls.Add(this.udXaxisRangeMax);
            this.gbXaxis.Controls.Add(this.cbYaxisLayout);
            this.gbXaxis.Font = new System.Drawing.Font("Microsoft Sans Serif",
                        9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbXaxis.Location = new System.Drawing.Point(5, 58);
            this.gbXaxis.Name = "gbXaxis";
            this.gbXaxis.Size = new System.Drawing.Size(228, 210);
            this.gbXaxis.TabIndex = 4;
            this.gbXaxis.TabStop = false;
            this.gbXaxis.Text = "X and Y Axis";
            //
            // cmbSampleRate
            //
            this.cmbSampleRate.DropDownStyle = 
                System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSampleRate.FormattingEnabled = true;
            this.cmbSampleRate.Items.AddRange(new object[] {
            "All samples ***",
            "1 sec",
            "2 sec",
            "5 sec",
            "10 sec",
            "20 sec",
            "30 sec",
            "60 sec"});
            this.cmbSampleRate.Location = new System.Drawing.Point(105, 163);
            this.cmbSampleRate.Name = "cmbSampleRate";
            this.cmbSampleRate.Size = new System.Drawing.Size(116, 24);
            this.cmbSampleRate.TabIndex = 0;
            //
            // lbSampleRateWarning
            //
            this.lbSampleRateWarning.AutoSize = true;
            this.lbSampleRateWarning.Font = new System.Drawing.Font("Microsoft Sans Serif",
                             8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

            this.lbSampleRateWarning.ForeColor = System.Drawing.Color.DarkRed;
            this.lbSampleRateWarning.Location = new System.Drawing.Point(7, 190);
            this.lbSampleRateWarning.Name = "lbSampleRateWarning";
            this.lbSampleRateWarning.Size = new System.Drawing.Size(108, 13);
            this.lbSampleRateWarning.TabIndex = 14;
            this.lbSampleRateWarning.Text = "*** Memory Intensive.";
            //
            // lbSampleEvery
            //
            this.lbSampleEvery.AutoSize = true;
            this.lbSampleEvery.Location = new System.Drawing.Point(7, 166);
            this.lbSampleEvery.Name = "lbSampleEvery";
            this.lbSampleEvery.Size = new System.Drawing.Size(92, 16);
            this.lbSampleEvery.TabIndex = 14;
            this.lbSampleEvery.Text = "Sample every";
            //
            // lbChartYaxis
            //
            this.lbChartYaxis.AutoSize = true;
            this.lbChartYaxis.Location = new System.Drawing.Point(6, 84);
            this.lbChartYaxis.Name = "lbChartYaxis";
            this.lbChartYaxis.Size = new System.Drawing.Size(46, 16);
            this.lbChartYaxis.TabIndex = 14;
            this.lbChartYaxis.Text = "Y-Axis";
            //
            // lbChartXaxis
            //
            this.lbChartXaxis.AutoSize = true;
            this.lbChartXaxis.Location = new System.Drawing.Point(7, 24);
            this.lbChartXaxis.Name = "lbChartXaxis";
            this.lbChartXaxis.Size = new System.Drawing.Size(45, 16);
            this.lbChartXaxis.TabIndex = 14;
            this.lbChartXaxis.Text = "X-Axis";
            //
            // cbShowVerticalCursor
            //
            this.cbShowVerticalCursor.AutoSize = true;
            this.cbShowVerticalCursor.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbShowVerticalCursor.Font = new System.Drawing.Font("Microsoft Sans Serif",
                             8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbShowVerticalCursor.Location = new System.Drawing.Point(98, 136);
            this.cbShowVerticalCursor.Name = "cbShowVerticalCursor";
            this.cbShowVerticalCursor.Size = new System.Drawing.Size(124, 17);
            this.cbShowVerticalCursor.TabIndex = 12;
            this.cbShowVerticalCursor.Text = "Show Vertical Cursor";
            this.cbShowVerticalCursor.UseVisualStyleBackColor = true;
            this.cbShowVerticalCursor.CheckedChanged += new System.EventHandler(this.cbShowVerticalCursor_CheckedChanged);
            //
            // cmbXaxisTimeBase
            //
            this.cmbXaxisTimeBase.AllowDrop = true;
            this.cmbXaxisTimeBase.DropDownStyle =
                    System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbXaxisTimeBase.FormattingEnabled = true;
            this.cmbXaxisTimeBase.Items.AddRange(new object[] {
            "msec",
            "secs",
            "mins"});
            this.cmbXaxisTimeBase.Location = new System.Drawing.Point(159, 21);
            this.cmbXaxisTimeBase.Name = "cmbXaxisTimeBase";
            this.cmbXaxisTimeBase.Size = new System.Drawing.Size(64, 24);
            this.cmbXaxisTimeBase.TabIndex = 3;
            this.cmbXaxisTimeBase.SelectedIndexChanged += new System.EventHandler(this.cmbXaxisTimeBase_SelectedIndexChanged);
            //
            // cbSingleYaxis
            //
            this.cbSingleYaxis.AutoSize = true;
            this.cbSingleYaxis.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbSingleYaxis.Checked = true;
            this.cbSingleYaxis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSingleYaxis.Font = new System.Drawing.Font("Microsoft Sans Serif",
                         8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cbSingleYaxis.Location = new System.Drawing.Point(135, 111);
            this.cbSingleYaxis.Name = "cbSingleYaxis";
            this.cbSingleYaxis.Size = new System.Drawing.Size(87, 17);
            this.cbSingleYaxis.TabIndex = 13;
            this.cbSingleYaxis.Text = "Single Y-Axis";
        }
    }
}
