/*
 * Lays out the set-point, trigger, re-trigger and filling settings controls, wiring change
 * handlers beside hidden red asterisk labels.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.ChartObjects;
using Arction.WinForms.Charting.SeriesXY;

namespace ZENRIVEX {
	partial class MainForm {
/// <summary>
/// Decimal bits {999999,0,0,-2147483648} set only the sign bit, so the set-point and hysteresis
/// minimums are -999999.
/// </summary>
private void InitializeComponentPart6()
 { 
            this.gbSetPoint2Settings.Controls.Add(this.udHysteresisPointH1);
            this.gbSetPoint2Settings.Controls.Add(this.udSetPointS1);
            this.gbSetPoint2Settings.Controls.Add(this.cbSetPointSourceA1);
            this.gbSetPoint2Settings.Controls.Add(this.lbHysteresisPointH1);
            this.gbSetPoint2Settings.Controls.Add(this.lbSetPointS1);
            this.gbSetPoint2Settings.Controls.Add(this.lbSetPointSourceA1);
            this.gbSetPoint2Settings.Controls.Add(this.lbHysteresisPointH1_Change);
            this.gbSetPoint2Settings.Controls.Add(this.lbSetPointSourceA1_Change);
            this.gbSetPoint2Settings.Controls.Add(this.lbSetPointS1_Change);
            this.gbSetPoint2Settings.Location = new System.Drawing.Point(19, 165);
            this.gbSetPoint2Settings.Name = "gbSetPoint2Settings";
            this.gbSetPoint2Settings.Size = new System.Drawing.Size(339, 125);
            this.gbSetPoint2Settings.TabIndex = 37;
            this.gbSetPoint2Settings.TabStop = false;
            this.gbSetPoint2Settings.Text = "Set-Point 2 (for Digital Output 2)";
            // 
            // udHysteresisPointH1
            // 
            this.udHysteresisPointH1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udHysteresisPointH1.Location = new System.Drawing.Point(165, 87);
            this.udHysteresisPointH1.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udHysteresisPointH1.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.udHysteresisPointH1.Name = "udHysteresisPointH1";
            this.udHysteresisPointH1.Size = new System.Drawing.Size(141, 22);
            this.udHysteresisPointH1.TabIndex = 33;
            this.udHysteresisPointH1.ValueChanged += new System.EventHandler(this.udHysteresisPointH1_ValueChanged);
            // 
            // udSetPointS1
            // 
            this.udSetPointS1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udSetPointS1.Location = new System.Drawing.Point(165, 60);
            this.udSetPointS1.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udSetPointS1.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.udSetPointS1.Name = "udSetPointS1";
            this.udSetPointS1.Size = new System.Drawing.Size(141, 22);
            this.udSetPointS1.TabIndex = 33;
            this.udSetPointS1.ValueChanged += new System.EventHandler(this.udSetPointS1_ValueChanged);
            // 
            // cbSetPointSourceA1
            // 
            this.cbSetPointSourceA1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSetPointSourceA1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSetPointSourceA1.FormattingEnabled = true;
            this.cbSetPointSourceA1.Items.AddRange(new object[] {
            "0 = Gross Weight",
            "1 = Net Weight ",
            "2 = Average Weight"});
            this.cbSetPointSourceA1.Location = new System.Drawing.Point(164, 31);
            this.cbSetPointSourceA1.Name = "cbSetPointSourceA1";
            this.cbSetPointSourceA1.Size = new System.Drawing.Size(142, 24);
            this.cbSetPointSourceA1.TabIndex = 0;
            this.cbSetPointSourceA1.SelectedIndexChanged += new System.EventHandler(this.cbSetPointSourceA1_SelectedIndexChanged);
            // 
            // lbHysteresisPointH1
            // 
            this.lbHysteresisPointH1.AutoSize = true;
            this.lbHysteresisPointH1.Location = new System.Drawing.Point(21, 89);
            this.lbHysteresisPointH1.Name = "lbHysteresisPointH1";
            this.lbHysteresisPointH1.Size = new System.Drawing.Size(140, 17);
            this.lbHysteresisPointH1.TabIndex = 32;
            this.lbHysteresisPointH1.Text = "Hysteresis Point H1:";
            // 
            // lbSetPointS1
            // 
            this.lbSetPointS1.AutoSize = true;
            this.lbSetPointS1.Location = new System.Drawing.Point(67, 60);
            this.lbSetPointS1.Name = "lbSetPointS1";
            this.lbSetPointS1.Size = new System.Drawing.Size(94, 17);
            this.lbSetPointS1.TabIndex = 32;
            this.lbSetPointS1.Text = "Set-Point S1:";
            // 
            // lbSetPointSourceA1
            // 
            this.lbSetPointSourceA1.AutoSize = true;
            this.lbSetPointSourceA1.Location = new System.Drawing.Point(18, 34);
            this.lbSetPointSourceA1.Name = "lbSetPointSourceA1";
            this.lbSetPointSourceA1.Size = new System.Drawing.Size(143, 17);
            this.lbSetPointSourceA1.TabIndex = 32;
            this.lbSetPointSourceA1.Text = "Set-Point Source A1:";
            // 
            // lbHysteresisPointH1_Change
            // 
            this.lbHysteresisPointH1_Change.AutoSize = true;
            this.lbHysteresisPointH1_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHysteresisPointH1_Change.ForeColor = System.Drawing.Color.Red;
            this.lbHysteresisPointH1_Change.Location = new System.Drawing.Point(305, 85);
            this.lbHysteresisPointH1_Change.Name = "lbHysteresisPointH1_Change";
            this.lbHysteresisPointH1_Change.Size = new System.Drawing.Size(28, 33);
            this.lbHysteresisPointH1_Change.TabIndex = 40;
            this.lbHysteresisPointH1_Change.Text = "*";
            this.lbHysteresisPointH1_Change.Visible = false;
            // 
            // lbSetPointSourceA1_Change
            // 
            this.lbSetPointSourceA1_Change.AutoSize = true;
            this.lbSetPointSourceA1_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSetPointSourceA1_Change.ForeColor = System.Drawing.Color.Red;
            this.lbSetPointSourceA1_Change.Location = new System.Drawing.Point(305, 30);
            this.lbSetPointSourceA1_Change.Name = "lbSetPointSourceA1_Change";
            this.lbSetPointSourceA1_Change.Size = new System.Drawing.Size(28, 33);
            this.lbSetPointSourceA1_Change.TabIndex = 40;
            this.lbSetPointSourceA1_Change.Text = "*";
            this.lbSetPointSourceA1_Change.Visible = false;
            // 
            // lbSetPointS1_Change
            // 
            this.lbSetPointS1_Change.AutoSize = true;
            this.lbSetPointS1_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSetPointS1_Change.ForeColor = System.Drawing.Color.Red;
            this.lbSetPointS1_Change.Location = new System.Drawing.Point(305, 57);
            this.lbSetPointS1_Change.Name = "lbSetPointS1_Change";
            this.lbSetPointS1_Change.Size = new System.Drawing.Size(28, 33);
            this.lbSetPointS1_Change.TabIndex = 40;
            this.lbSetPointS1_Change.Text = "*";
            this.lbSetPointS1_Change.Visible = false;
            // 
            // gbSetPoint1Settings
            // 
            this.gbSetPoint1Settings.Controls.Add(this.udHysteresisPointH0);
            this.gbSetPoint1Settings.Controls.Add(this.udSetPointS0);
            this.gbSetPoint1Settings.Controls.Add(this.cbSetPointSourceA0);
            this.gbSetPoint1Settings.Controls.Add(this.lbHysteresisPointH0);
            this.gbSetPoint1Settings.Controls.Add(this.lbSetPointS0);
            this.gbSetPoint1Settings.Controls.Add(this.lbSetPointSourceA0);
            this.gbSetPoint1Settings.Controls.Add(this.lbHysteresisPointH0_Change);
            this.gbSetPoint1Settings.Controls.Add(this.lbSetPointSourceA0_Change);
            this.gbSetPoint1Settings.Controls.Add(this.lbSetPointS0_Change);
            this.gbSetPoint1Settings.Location = new System.Drawing.Point(19, 24);
            this.gbSetPoint1Settings.Name = "gbSetPoint1Settings";
            this.gbSetPoint1Settings.Size = new System.Drawing.Size(339, 125);
            this.gbSetPoint1Settings.TabIndex = 37;
            this.gbSetPoint1Settings.TabStop = false;
            this.gbSetPoint1Settings.Text = "Set-Point 1 (for Digital Output 1)";
            // 
            // udHysteresisPointH0
            // 
            this.udHysteresisPointH0.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udHysteresisPointH0.Location = new System.Drawing.Point(165, 87);
            this.udHysteresisPointH0.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udHysteresisPointH0.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.udHysteresisPointH0.Name = "udHysteresisPointH0";
            this.udHysteresisPointH0.Size = new System.Drawing.Size(141, 22);
            this.udHysteresisPointH0.TabIndex = 33;
            this.udHysteresisPointH0.ValueChanged += new System.EventHandler(this.udHysteresisPointH0_ValueChanged);
            // 
            // udSetPointS0
            // 
            this.udSetPointS0.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udSetPointS0.Location = new System.Drawing.Point(165, 60);
            this.udSetPointS0.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udSetPointS0.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.udSetPointS0.Name = "udSetPointS0";
            this.udSetPointS0.Size = new System.Drawing.Size(141, 22);
            this.udSetPointS0.TabIndex = 33;
            this.udSetPointS0.ValueChanged += new System.EventHandler(this.udSetPointS0_ValueChanged);
            // 
            // cbSetPointSourceA0
            // 
            this.cbSetPointSourceA0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSetPointSourceA0.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSetPointSourceA0.FormattingEnabled = true;
            this.cbSetPointSourceA0.Items.AddRange(new object[] {
            "0 = Gross Weight",
            "1 = Net Weight ",
            "2 = Average Weight"});
            this.cbSetPointSourceA0.Location = new System.Drawing.Point(164, 31);
            this.cbSetPointSourceA0.Name = "cbSetPointSourceA0";
            this.cbSetPointSourceA0.Size = new System.Drawing.Size(142, 24);
            this.cbSetPointSourceA0.TabIndex = 0;
            this.cbSetPointSourceA0.SelectedIndexChanged += new System.EventHandler(this.cbSetPointSourceA0_SelectedIndexChanged);
            // 
            // lbHysteresisPointH0
            // 
            this.lbHysteresisPointH0.AutoSize = true;
            this.lbHysteresisPointH0.Location = new System.Drawing.Point(21, 89);
            this.lbHysteresisPointH0.Name = "lbHysteresisPointH0";
            this.lbHysteresisPointH0.Size = new System.Drawing.Size(140, 17);
            this.lbHysteresisPointH0.TabIndex = 32;
            this.lbHysteresisPointH0.Text = "Hysteresis Point H0:";
            // 
            // lbSetPointS0
            // 
            this.lbSetPointS0.AutoSize = true;
            this.lbSetPointS0.Location = new System.Drawing.Point(67, 60);
            this.lbSetPointS0.Name = "lbSetPointS0";
            this.lbSetPointS0.Size = new System.Drawing.Size(94, 17);
            this.lbSetPointS0.TabIndex = 32;
            this.lbSetPointS0.Text = "Set-Point S0:";
            // 
            // lbSetPointSourceA0
            // 
            this.lbSetPointSourceA0.AutoSize = true;
            this.lbSetPointSourceA0.Location = new System.Drawing.Point(18, 34);
            this.lbSetPointSourceA0.Name = "lbSetPointSourceA0";
            this.lbSetPointSourceA0.Size = new System.Drawing.Size(143, 17);
            this.lbSetPointSourceA0.TabIndex = 32;
            this.lbSetPointSourceA0.Text = "Set-Point Source A0:";
            // 
            // lbHysteresisPointH0_Change
            // 
            this.lbHysteresisPointH0_Change.AutoSize = true;
            this.lbHysteresisPointH0_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHysteresisPointH0_Change.ForeColor = System.Drawing.Color.Red;
            this.lbHysteresisPointH0_Change.Location = new System.Drawing.Point(304, 85);
            this.lbHysteresisPointH0_Change.Name = "lbHysteresisPointH0_Change";
            this.lbHysteresisPointH0_Change.Size = new System.Drawing.Size(28, 33);
            this.lbHysteresisPointH0_Change.TabIndex = 40;
            this.lbHysteresisPointH0_Change.Text = "*";
            this.lbHysteresisPointH0_Change.Visible = false;
            // 
            // lbSetPointSourceA0_Change
            // 
            this.lbSetPointSourceA0_Change.AutoSize = true;
            this.lbSetPointSourceA0_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSetPointSourceA0_Change.ForeColor = System.Drawing.Color.Red;
            this.lbSetPointSourceA0_Change.Location = new System.Drawing.Point(304, 30);
            this.lbSetPointSourceA0_Change.Name = "lbSetPointSourceA0_Change";
            this.lbSetPointSourceA0_Change.Size = new System.Drawing.Size(28, 33);
            this.lbSetPointSourceA0_Change.TabIndex = 40;
            this.lbSetPointSourceA0_Change.Text = "*";
            this.lbSetPointSourceA0_Change.Visible = false;
            // 
            // lbSetPointS0_Change
            // 
            this.lbSetPointS0_Change.AutoSize = true;
            this.lbSetPointS0_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSetPointS0_Change.ForeColor = System.Drawing.Color.Red;
            this.lbSetPointS0_Change.Location = new System.Drawing.Point(304, 57);
            this.lbSetPointS0_Change.Name = "lbSetPointS0_Change";
            this.lbSetPointS0_Change.Size = new System.Drawing.Size(28, 33);
            this.lbSetPointS0_Change.TabIndex = 40;
            this.lbSetPointS0_Change.Text = "*";
            this.lbSetPointS0_Change.Visible = false;
            // 
            // lbSetPointHT
            // 
            this.lbSetPointHT.AutoSize = true;
            this.lbSetPointHT.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSetPointHT.Location = new System.Drawing.Point(32, 303);
            this.lbSetPointHT.Name = "lbSetPointHT";
            this.lbSetPointHT.Size = new System.Drawing.Size(145, 34);
            this.lbSetPointHT.TabIndex = 32;
            this.lbSetPointHT.Text = "Hold Time (msec) for\r\nsetpoint HT:";
            // 
            // lbSetPointHT_Change
            // 
            this.lbSetPointHT_Change.AutoSize = true;
            this.lbSetPointHT_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSetPointHT_Change.ForeColor = System.Drawing.Color.Red;
            this.lbSetPointHT_Change.Location = new System.Drawing.Point(324, 308);
            this.lbSetPointHT_Change.Name = "lbSetPointHT_Change";
            this.lbSetPointHT_Change.Size = new System.Drawing.Size(28, 33);
            this.lbSetPointHT_Change.TabIndex = 40;
            this.lbSetPointHT_Change.Text = "*";
            this.lbSetPointHT_Change.Visible = false;
            // 
            // pnTriggerSave
            // 
            this.pnTriggerSave.Controls.Add(this.cbTriggerSettingsSaveToNVM);
            this.pnTriggerSave.Controls.Add(this.btnReadTriggerSettings);
            this.pnTriggerSave.Controls.Add(this.btnSendTriggerSettings);
            this.pnTriggerSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnTriggerSave.Location = new System.Drawing.Point(0, 595);
            this.pnTriggerSave.Name = "pnTriggerSave";
            this.pnTriggerSave.Size = new System.Drawing.Size(1130, 45);
            this.pnTriggerSave.TabIndex = 36;
            // 
            // cbTriggerSettingsSaveToNVM
            // 
            this.cbTriggerSettingsSaveToNVM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbTriggerSettingsSaveToNVM.AutoSize = true;
            this.cbTriggerSettingsSaveToNVM.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTriggerSettingsSaveToNVM.Location = new System.Drawing.Point(254, 13);
            this.cbTriggerSettingsSaveToNVM.Name = "cbTriggerSettingsSaveToNVM";
            this.cbTriggerSettingsSaveToNVM.Size = new System.Drawing.Size(237, 20);
            this.cbTriggerSettingsSaveToNVM.TabIndex = 1;
            this.cbTriggerSettingsSaveToNVM.Text = "Store in Non-Volatile Memory (NVM)";
            this.cbTriggerSettingsSaveToNVM.UseVisualStyleBackColor = true;
            // 
            // btnReadTriggerSettings
            // 
            this.btnReadTriggerSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReadTriggerSettings.Location = new System.Drawing.Point(515, 6);
            this.btnReadTriggerSettings.Name = "btnReadTriggerSettings";
            this.btnReadTriggerSettings.Size = new System.Drawing.Size(223, 32);
            this.btnReadTriggerSettings.TabIndex = 0;
            this.btnReadTriggerSettings.Text = "Read data from device";
            this.btnReadTriggerSettings.UseVisualStyleBackColor = true;
            this.btnReadTriggerSettings.Click += new System.EventHandler(this.btnReadTriggerSettings_Click);
            // 
            // btnSendTriggerSettings
            // 
            this.btnSendTriggerSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSendTriggerSettings.Location = new System.Drawing.Point(11, 6);
            this.btnSendTriggerSettings.Name = "btnSendTriggerSettings";
            this.btnSendTriggerSettings.Size = new System.Drawing.Size(223, 32);
            this.btnSendTriggerSettings.TabIndex = 0;
            this.btnSendTriggerSettings.Text = "Send changes to device";
            this.btnSendTriggerSettings.UseVisualStyleBackColor = true;
            this.btnSendTriggerSettings.Click += new System.EventHandler(this.btnSendTriggerSettings_Click);
            // 
            // gbRetriggerSettings
            // 
            this.gbRetriggerSettings.Controls.Add(this.label37);
            this.gbRetriggerSettings.Controls.Add(this.ud_ReTrig_TT);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_TT);
            this.gbRetriggerSettings.Controls.Add(this.ud_ReTrig_TS);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_TT_Change);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_TS);
            this.gbRetriggerSettings.Controls.Add(this.ud_ReTrig_DT);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_DT);
            this.gbRetriggerSettings.Controls.Add(this.ud_ReTrig_RW);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_DT_Change);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_RW_Change);
            this.gbRetriggerSettings.Controls.Add(this.ud_ReTrig_HT);
            this.gbRetriggerSettings.Controls.Add(this.ud_ReTrig_TI);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_HT);
            this.gbRetriggerSettings.Controls.Add(this.ud_ReTrig_TW);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_TI);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_TW);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_TI_Change);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_HT_Change);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_TS_Change);
            this.gbRetriggerSettings.Controls.Add(this.lb_ReTrig_TW_Change);
            this.gbRetriggerSettings.Enabled = false;
            this.gbRetriggerSettings.Location = new System.Drawing.Point(411, 12);
            this.gbRetriggerSettings.Name = "gbRetriggerSettings";
            this.gbRetriggerSettings.Size = new System.Drawing.Size(434, 240);
            this.gbRetriggerSettings.TabIndex = 0;
            this.gbRetriggerSettings.TabStop = false;
            this.gbRetriggerSettings.Text = "  Re-Trigger settings  ";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(33, 117);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(238, 17);
            this.label37.TabIndex = 43;
            this.label37.Text = "Trigger Window for Re-Trigger RW:";
            // 
            // ud_ReTrig_TT
            // 
            this.ud_ReTrig_TT.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_ReTrig_TT.Location = new System.Drawing.Point(277, 173);
            this.ud_ReTrig_TT.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ud_ReTrig_TT.Name = "ud_ReTrig_TT";
            this.ud_ReTrig_TT.Size = new System.Drawing.Size(121, 22);
            this.ud_ReTrig_TT.TabIndex = 39;
            this.ud_ReTrig_TT.ThousandsSeparator = true;
            this.ud_ReTrig_TT.ValueChanged += new System.EventHandler(this.ud_ReTrig_TT_ValueChanged);
            // 
            // lb_ReTrig_TT
            // 
            this.lb_ReTrig_TT.AutoSize = true;
            this.lb_ReTrig_TT.Location = new System.Drawing.Point(40, 174);
            this.lb_ReTrig_TT.Name = "lb_ReTrig_TT";
            this.lb_ReTrig_TT.Size = new System.Drawing.Size(231, 17);
            this.lb_ReTrig_TT.TabIndex = 38;
            this.lb_ReTrig_TT.Text = "Avg Time (msec) for re-Trigger TT:";
            // 
            // ud_ReTrig_TS
            // 
            this.ud_ReTrig_TS.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_ReTrig_TS.Location = new System.Drawing.Point(277, 201);
            this.ud_ReTrig_TS.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ud_ReTrig_TS.Name = "ud_ReTrig_TS";
            this.ud_ReTrig_TS.Size = new System.Drawing.Size(121, 22);
            this.ud_ReTrig_TS.TabIndex = 39;
            this.ud_ReTrig_TS.ValueChanged += new System.EventHandler(this.ud_ReTrig_TS_ValueChanged);
            // 
            // lb_ReTrig_TT_Change
            // 
            this.lb_ReTrig_TT_Change.AutoSize = true;
            this.lb_ReTrig_TT_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ReTrig_TT_Change.ForeColor = System.Drawing.Color.Red;
            this.lb_ReTrig_TT_Change.Location = new System.Drawing.Point(394, 169);
            this.lb_ReTrig_TT_Change.Name = "lb_ReTrig_TT_Change";
            this.lb_ReTrig_TT_Change.Size = new System.Drawing.Size(28, 33);
            this.lb_ReTrig_TT_Change.TabIndex = 40;
            this.lb_ReTrig_TT_Change.Text = "*";
            this.lb_ReTrig_TT_Change.Visible = false;
            // 
            // lb_ReTrig_TS
            // 
            this.lb_ReTrig_TS.AutoSize = true;
            this.lb_ReTrig_TS.Location = new System.Drawing.Point(74, 202);
            this.lb_ReTrig_TS.Name = "lb_ReTrig_TS";
            this.lb_ReTrig_TS.Size = new System.Drawing.Size(197, 17);
            this.lb_ReTrig_TS.TabIndex = 38;
            this.lb_ReTrig_TS.Text = "Stop value for Re-Trigger TS:";
            // 
            // ud_ReTrig_DT
            // 
            this.ud_ReTrig_DT.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_ReTrig_DT.Location = new System.Drawing.Point(277, 144);
            this.ud_ReTrig_DT.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ud_ReTrig_DT.Name = "ud_ReTrig_DT";
            this.ud_ReTrig_DT.Size = new System.Drawing.Size(121, 22);
            this.ud_ReTrig_DT.TabIndex = 36;
            this.ud_ReTrig_DT.ThousandsSeparator = true;
            this.ud_ReTrig_DT.ValueChanged += new System.EventHandler(this.ud_ReTrig_DT_ValueChanged);
            // 
            // lb_ReTrig_DT
            // 
            this.lb_ReTrig_DT.AutoSize = true;
            this.lb_ReTrig_DT.Location = new System.Drawing.Point(43, 145);
            this.lb_ReTrig_DT.Name = "lb_ReTrig_DT";
            this.lb_ReTrig_DT.Size = new System.Drawing.Size(228, 17);
            this.lb_ReTrig_DT.TabIndex = 35;
            this.lb_ReTrig_DT.Text = "Short-Time (msec) avg period DT:";
            // 
            // ud_ReTrig_RW
            // 
            this.ud_ReTrig_RW.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_ReTrig_RW.Location = new System.Drawing.Point(277, 116);
            this.ud_ReTrig_RW.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ud_ReTrig_RW.Name = "ud_ReTrig_RW";
            this.ud_ReTrig_RW.Size = new System.Drawing.Size(121, 22);
            this.ud_ReTrig_RW.TabIndex = 36;
            this.ud_ReTrig_RW.ValueChanged += new System.EventHandler(this.ud_ReTrig_RW_ValueChanged);
            // 
            // lb_ReTrig_DT_Change
            // 
            this.lb_ReTrig_DT_Change.AutoSize = true;
            this.lb_ReTrig_DT_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ReTrig_DT_Change.ForeColor = System.Drawing.Color.Red;
            this.lb_ReTrig_DT_Change.Location = new System.Drawing.Point(394, 142);
            this.lb_ReTrig_DT_Change.Name = "lb_ReTrig_DT_Change";
            this.lb_ReTrig_DT_Change.Size = new System.Drawing.Size(28, 33);
            this.lb_ReTrig_DT_Change.TabIndex = 37;
            this.lb_ReTrig_DT_Change.Text = "*";
            this.lb_ReTrig_DT_Change.Visible = false;
            // 
            // lb_ReTrig_RW_Change
            // 
            this.lb_ReTrig_RW_Change.AutoSize = true;
            this.lb_ReTrig_RW_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ReTrig_RW_Change.ForeColor = System.Drawing.Color.Red;
            this.lb_ReTrig_RW_Change.Location = new System.Drawing.Point(393, 114);
            this.lb_ReTrig_RW_Change.Name = "lb_ReTrig_RW_Change";
            this.lb_ReTrig_RW_Change.Size = new System.Drawing.Size(28, 33);
            this.lb_ReTrig_RW_Change.TabIndex = 37;
            this.lb_ReTrig_RW_Change.Text = "*";
            this.lb_ReTrig_RW_Change.Visible = false;
            // 
            // ud_ReTrig_HT
            // 
            this.ud_ReTrig_HT.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_ReTrig_HT.Location = new System.Drawing.Point(277, 90);
            this.ud_ReTrig_HT.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ud_ReTrig_HT.Name = "ud_ReTrig_HT";
            this.ud_ReTrig_HT.Size = new System.Drawing.Size(121, 22);
            this.ud_ReTrig_HT.TabIndex = 33;
            this.ud_ReTrig_HT.ThousandsSeparator = true;
            this.ud_ReTrig_HT.ValueChanged += new System.EventHandler(this.ud_ReTrig_HT_ValueChanged);
            // 
            // ud_ReTrig_TI
            // 
            this.ud_ReTrig_TI.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_ReTrig_TI.Location = new System.Drawing.Point(277, 51);
            this.ud_ReTrig_TI.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ud_ReTrig_TI.Name = "ud_ReTrig_TI";
            this.ud_ReTrig_TI.Size = new System.Drawing.Size(121, 22);
            this.ud_ReTrig_TI.TabIndex = 33;
            this.ud_ReTrig_TI.ThousandsSeparator = true;
            this.ud_ReTrig_TI.ValueChanged += new System.EventHandler(this.ud_ReTrig_TI_ValueChanged);
            // 
            // lb_ReTrig_HT
            // 
            this.lb_ReTrig_HT.AutoSize = true;
            this.lb_ReTrig_HT.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ReTrig_HT.Location = new System.Drawing.Point(16, 93);
            this.lb_ReTrig_HT.Name = "lb_ReTrig_HT";
            this.lb_ReTrig_HT.Size = new System.Drawing.Size(255, 17);
            this.lb_ReTrig_HT.TabIndex = 32;
            this.lb_ReTrig_HT.Text = "Hold Time (msec) for setpoint limit HT:";
            // 
            // ud_ReTrig_TW
            // 
            this.ud_ReTrig_TW.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_ReTrig_TW.Location = new System.Drawing.Point(277, 24);
            this.ud_ReTrig_TW.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ud_ReTrig_TW.Name = "ud_ReTrig_TW";
            this.ud_ReTrig_TW.Size = new System.Drawing.Size(121, 22);
            this.ud_ReTrig_TW.TabIndex = 33;
            this.ud_ReTrig_TW.ValueChanged += new System.EventHandler(this.ud_ReTrig_TW_ValueChanged);
            // 
            // lb_ReTrig_TI
            // 
            this.lb_ReTrig_TI.AutoSize = true;
            this.lb_ReTrig_TI.Location = new System.Drawing.Point(67, 52);
            this.lb_ReTrig_TI.Name = "lb_ReTrig_TI";
            this.lb_ReTrig_TI.Size = new System.Drawing.Size(204, 17);
            this.lb_ReTrig_TI.TabIndex = 32;
            this.lb_ReTrig_TI.Text = "Auto-Tare Avg Time (msec) TI:";
            // 
            // lb_ReTrig_TW
            // 
            this.lb_ReTrig_TW.AutoSize = true;
            this.lb_ReTrig_TW.Location = new System.Drawing.Point(112, 27);
            this.lb_ReTrig_TW.Name = "lb_ReTrig_TW";
            this.lb_ReTrig_TW.Size = new System.Drawing.Size(159, 17);
            this.lb_ReTrig_TW.TabIndex = 32;
            this.lb_ReTrig_TW.Text = "Auto-Tare Window TW:";
            // 
            // lb_ReTrig_TI_Change
            // 
            this.lb_ReTrig_TI_Change.AutoSize = true;
            this.lb_ReTrig_TI_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ReTrig_TI_Change.ForeColor = System.Drawing.Color.Red;
            this.lb_ReTrig_TI_Change.Location = new System.Drawing.Point(394, 48);
            this.lb_ReTrig_TI_Change.Name = "lb_ReTrig_TI_Change";
            this.lb_ReTrig_TI_Change.Size = new System.Drawing.Size(28, 33);
            this.lb_ReTrig_TI_Change.TabIndex = 34;
            this.lb_ReTrig_TI_Change.Text = "*";
            this.lb_ReTrig_TI_Change.Visible = false;
            // 
            // lb_ReTrig_HT_Change
            // 
            this.lb_ReTrig_HT_Change.AutoSize = true;
            this.lb_ReTrig_HT_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ReTrig_HT_Change.ForeColor = System.Drawing.Color.Red;
            this.lb_ReTrig_HT_Change.Location = new System.Drawing.Point(392, 88);
            this.lb_ReTrig_HT_Change.Name = "lb_ReTrig_HT_Change";
            this.lb_ReTrig_HT_Change.Size = new System.Drawing.Size(28, 33);
            this.lb_ReTrig_HT_Change.TabIndex = 34;
            this.lb_ReTrig_HT_Change.Text = "*";
            this.lb_ReTrig_HT_Change.Visible = false;
            // 
            // lb_ReTrig_TS_Change
            // 
            this.lb_ReTrig_TS_Change.AutoSize = true;
            this.lb_ReTrig_TS_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ReTrig_TS_Change.ForeColor = System.Drawing.Color.Red;
            this.lb_ReTrig_TS_Change.Location = new System.Drawing.Point(394, 199);
            this.lb_ReTrig_TS_Change.Name = "lb_ReTrig_TS_Change";
            this.lb_ReTrig_TS_Change.Size = new System.Drawing.Size(28, 33);
            this.lb_ReTrig_TS_Change.TabIndex = 40;
            this.lb_ReTrig_TS_Change.Text = "*";
            this.lb_ReTrig_TS_Change.Visible = false;
            // 
            // lb_ReTrig_TW_Change
            // 
            this.lb_ReTrig_TW_Change.AutoSize = true;
            this.lb_ReTrig_TW_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_ReTrig_TW_Change.ForeColor = System.Drawing.Color.Red;
            this.lb_ReTrig_TW_Change.Location = new System.Drawing.Point(393, 22);
            this.lb_ReTrig_TW_Change.Name = "lb_ReTrig_TW_Change";
            this.lb_ReTrig_TW_Change.Size = new System.Drawing.Size(28, 33);
            this.lb_ReTrig_TW_Change.TabIndex = 34;
            this.lb_ReTrig_TW_Change.Text = "*";
            this.lb_ReTrig_TW_Change.Visible = false;
            // 
            // gbTriggerSettings
            // 
            this.gbTriggerSettings.Controls.Add(this.ud_Trig_MT);
            this.gbTriggerSettings.Controls.Add(this.ud_Trig_SD);
            this.gbTriggerSettings.Controls.Add(this.lb_Trig_MT);
            this.gbTriggerSettings.Controls.Add(this.ud_Trig_TL);
            this.gbTriggerSettings.Controls.Add(this.lb_Trig_SD);
            this.gbTriggerSettings.Controls.Add(this.lb_Trig_TL_Change);
            this.gbTriggerSettings.Controls.Add(this.lb_Trig_TL);
            this.gbTriggerSettings.Controls.Add(this.lb_Trig_TE);
            this.gbTriggerSettings.Controls.Add(this.cb_Trig_TE);
            this.gbTriggerSettings.Controls.Add(this.lb_Trig_MT_Change);
            this.gbTriggerSettings.Controls.Add(this.lb_Trig_TE_Change);
            this.gbTriggerSettings.Controls.Add(this.lb_Trig_SD_Change);
            this.gbTriggerSettings.Enabled = false;
            this.gbTriggerSettings.Location = new System.Drawing.Point(12, 12);
            this.gbTriggerSettings.Name = "gbTriggerSettings";
            this.gbTriggerSettings.Size = new System.Drawing.Size(376, 155);
            this.gbTriggerSettings.TabIndex = 0;
            this.gbTriggerSettings.TabStop = false;
            this.gbTriggerSettings.Text = "  Trigger Settings  ";
            // 
            // ud_Trig_MT
            // 
            this.ud_Trig_MT.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_Trig_MT.Location = new System.Drawing.Point(213, 121);
            this.ud_Trig_MT.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.ud_Trig_MT.Name = "ud_Trig_MT";
            this.ud_Trig_MT.Size = new System.Drawing.Size(121, 22);
            this.ud_Trig_MT.TabIndex = 30;
            this.ud_Trig_MT.ThousandsSeparator = true;
            this.ud_Trig_MT.ValueChanged += new System.EventHandler(this.ud_Trig_MT_ValueChanged);
            // 
            // ud_Trig_SD
            // 
            this.ud_Trig_SD.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_Trig_SD.Location = new System.Drawing.Point(213, 92);
            this.ud_Trig_SD.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ud_Trig_SD.Name = "ud_Trig_SD";
            this.ud_Trig_SD.Size = new System.Drawing.Size(121, 22);
            this.ud_Trig_SD.TabIndex = 30;
            this.ud_Trig_SD.ThousandsSeparator = true;
            this.ud_Trig_SD.ValueChanged += new System.EventHandler(this.ud_Trig_SD_ValueChanged);
            // 
            // lb_Trig_MT
            // 
            this.lb_Trig_MT.AutoSize = true;
            this.lb_Trig_MT.Location = new System.Drawing.Point(18, 122);
            this.lb_Trig_MT.Name = "lb_Trig_MT";
            this.lb_Trig_MT.Size = new System.Drawing.Size(188, 17);
            this.lb_Trig_MT.TabIndex = 29;
            this.lb_Trig_MT.Text = "Measuring Time (msec) MT:";
            // 
            // ud_Trig_TL
            // 
            this.ud_Trig_TL.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ud_Trig_TL.Location = new System.Drawing.Point(213, 63);
            this.ud_Trig_TL.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.ud_Trig_TL.Name = "ud_Trig_TL";
            this.ud_Trig_TL.Size = new System.Drawing.Size(121, 22);
            this.ud_Trig_TL.TabIndex = 30;
            this.ud_Trig_TL.ValueChanged += new System.EventHandler(this.ud_Trig_TL_ValueChanged);
            // 
            // lb_Trig_SD
            // 
            this.lb_Trig_SD.AutoSize = true;
            this.lb_Trig_SD.Location = new System.Drawing.Point(46, 93);
            this.lb_Trig_SD.Name = "lb_Trig_SD";
            this.lb_Trig_SD.Size = new System.Drawing.Size(160, 17);
            this.lb_Trig_SD.TabIndex = 29;
            this.lb_Trig_SD.Text = "Start Delay (msec) SD:";
            // 
            // lb_Trig_TL_Change
            // 
            this.lb_Trig_TL_Change.AutoSize = true;
            this.lb_Trig_TL_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Trig_TL_Change.ForeColor = System.Drawing.Color.Red;
            this.lb_Trig_TL_Change.Location = new System.Drawing.Point(330, 61);
            this.lb_Trig_TL_Change.Name = "lb_Trig_TL_Change";
            this.lb_Trig_TL_Change.Size = new System.Drawing.Size(28, 33);
            this.lb_Trig_TL_Change.TabIndex = 31;
            this.lb_Trig_TL_Change.Text = "*";
            this.lb_Trig_TL_Change.Visible = false;
            // 
            // lb_Trig_TL
            // 
            this.lb_Trig_TL.AutoSize = true;
            this.lb_Trig_TL.Location = new System.Drawing.Point(90, 64);
            this.lb_Trig_TL.Name = "lb_Trig_TL";
            this.lb_Trig_TL.Size = new System.Drawing.Size(116, 17);
            this.lb_Trig_TL.TabIndex = 29;
            this.lb_Trig_TL.Text = "Trigger Level TL:";
            // 
            // lb_Trig_TE
            // 
            this.lb_Trig_TE.AutoSize = true;
            this.lb_Trig_TE.Location = new System.Drawing.Point(88, 34);
            this.lb_Trig_TE.Name = "lb_Trig_TE";
            this.lb_Trig_TE.Size = new System.Drawing.Size(118, 17);
            this.lb_Trig_TE.TabIndex = 26;
            this.lb_Trig_TE.Text = "Trigger Edge TE:";
            // 
            // cb_Trig_TE
            // 
            this.cb_Trig_TE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Trig_TE.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_Trig_TE.FormattingEnabled = true;
            this.cb_Trig_TE.Items.AddRange(new object[] {
            "0 = Falling Edge",
            "1 = Rising Edge"});
            this.cb_Trig_TE.Location = new System.Drawing.Point(213, 32);
            this.cb_Trig_TE.Name = "cb_Trig_TE";
            this.cb_Trig_TE.Size = new System.Drawing.Size(121, 24);
            this.cb_Trig_TE.TabIndex = 27;
            this.cb_Trig_TE.SelectedIndexChanged += new System.EventHandler(this.cb_Trig_TE_SelectedIndexChanged);
            // 
            // lb_Trig_MT_Change
            // 
            this.lb_Trig_MT_Change.AutoSize = true;
            this.lb_Trig_MT_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Trig_MT_Change.ForeColor = System.Drawing.Color.Red;
            this.lb_Trig_MT_Change.Location = new System.Drawing.Point(330, 119);
            this.lb_Trig_MT_Change.Name = "lb_Trig_MT_Change";
            this.lb_Trig_MT_Change.Size = new System.Drawing.Size(28, 33);
            this.lb_Trig_MT_Change.TabIndex = 31;
            this.lb_Trig_MT_Change.Text = "*";
            this.lb_Trig_MT_Change.Visible = false;
            // 
            // lb_Trig_TE_Change
            // 
            this.lb_Trig_TE_Change.AutoSize = true;
            this.lb_Trig_TE_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Trig_TE_Change.ForeColor = System.Drawing.Color.Red;
            this.lb_Trig_TE_Change.Location = new System.Drawing.Point(330, 30);
            this.lb_Trig_TE_Change.Name = "lb_Trig_TE_Change";
            this.lb_Trig_TE_Change.Size = new System.Drawing.Size(28, 33);
            this.lb_Trig_TE_Change.TabIndex = 28;
            this.lb_Trig_TE_Change.Text = "*";
            this.lb_Trig_TE_Change.Visible = false;
            // 
            // lb_Trig_SD_Change
            // 
            this.lb_Trig_SD_Change.AutoSize = true;
            this.lb_Trig_SD_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_Trig_SD_Change.ForeColor = System.Drawing.Color.Red;
            this.lb_Trig_SD_Change.Location = new System.Drawing.Point(330, 90);
            this.lb_Trig_SD_Change.Name = "lb_Trig_SD_Change";
            this.lb_Trig_SD_Change.Size = new System.Drawing.Size(28, 33);
            this.lb_Trig_SD_Change.TabIndex = 31;
            this.lb_Trig_SD_Change.Text = "*";
            this.lb_Trig_SD_Change.Visible = false;
            // 
            // tpFilling
            // 
            this.tpFilling.BackColor = System.Drawing.Color.Silver;
            this.tpFilling.Controls.Add(this.gbFillingSettings);
            this.tpFilling.Controls.Add(this.pnFillingSave);
            this.tpFilling.Location = new System.Drawing.Point(4, 26);
            this.tpFilling.Name = "tpFilling";
            this.tpFilling.Size = new System.Drawing.Size(1130, 640);
            this.tpFilling.TabIndex = 7;
            this.tpFilling.Text = " Filling ";
            this.tpFilling.Enter += new System.EventHandler(this.tpFilling_Enter);
            this.tpFilling.Leave += new System.EventHandler(this.tpFilling_Leave);
            // 
            // gbFillingSettings
            // 
            this.gbFillingSettings.Controls.Add(this.groupBox18);
            this.gbFillingSettings.Controls.Add(this.groupBox8);
            this.gbFillingSettings.Controls.Add(this.groupBox3);
            this.gbFillingSettings.Enabled = false;
            this.gbFillingSettings.Location = new System.Drawing.Point(12, 12);
            this.gbFillingSettings.Name = "gbFillingSettings";
            this.gbFillingSettings.Size = new System.Drawing.Size(686, 511);
            this.gbFillingSettings.TabIndex = 0;
            this.gbFillingSettings.TabStop = false;
            this.gbFillingSettings.Text = "  Filling / Bottling Settings  ";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.label48);
            this.groupBox18.Controls.Add(this.label47);
            this.groupBox18.Controls.Add(this.label46);
            this.groupBox18.Controls.Add(this.udPD21);
            this.groupBox18.Controls.Add(this.lbPD21);
            this.groupBox18.Controls.Add(this.udPD20);
            this.groupBox18.Controls.Add(this.lbPD20);
            this.groupBox18.Controls.Add(this.udPD19);
            this.groupBox18.Controls.Add(this.lbPD19);
            this.groupBox18.Controls.Add(this.udPD18);
            this.groupBox18.Controls.Add(this.lbPD18);
            this.groupBox18.Controls.Add(this.udPD17);
            this.groupBox18.Controls.Add(this.lbPD17);
            this.groupBox18.Controls.Add(this.lbPD21Change);
            this.groupBox18.Controls.Add(this.udPD16);
            this.groupBox18.Controls.Add(this.lbPD20Change);
            this.groupBox18.Controls.Add(this.lbPD16);
            this.groupBox18.Controls.Add(this.lbPD19Change);
            this.groupBox18.Controls.Add(this.lbPD18Change);
            this.groupBox18.Controls.Add(this.lbPD17Change);
            this.groupBox18.Controls.Add(this.lbPD16Change);
            this.groupBox18.Location = new System.Drawing.Point(462, 24);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(210, 475);
            this.groupBox18.TabIndex = 57;
            this.groupBox18.TabStop = false;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label48.Location = new System.Drawing.Point(144, 327);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(26, 16);
            this.label48.TabIndex = 75;
            this.label48.Text = "ms";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(144, 214);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(26, 16);
            this.label47.TabIndex = 74;
            this.label47.Text = "ms";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(144, 159);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(26, 16);
            this.label46.TabIndex = 73;
            this.label46.Text = "ms";
            // 
            // udPD21
            // 
            this.udPD21.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD21.Location = new System.Drawing.Point(9, 324);
            this.udPD21.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD21.Name = "udPD21";
            this.udPD21.Size = new System.Drawing.Size(121, 22);
            this.udPD21.TabIndex = 61;
            this.udPD21.ValueChanged += new System.EventHandler(this.udPD21_ValueChanged);
            // 
            // lbPD21
            // 
            this.lbPD21.AutoSize = true;
            this.lbPD21.Location = new System.Drawing.Point(6, 304);
            this.lbPD21.Name = "lbPD21";
            this.lbPD21.Size = new System.Drawing.Size(177, 17);
            this.lbPD21.TabIndex = 56;
            this.lbPD21.Text = "Bag rupture blanking time:";
            // 
            // udPD20
            // 
            this.udPD20.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD20.Location = new System.Drawing.Point(9, 268);
            this.udPD20.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD20.Name = "udPD20";
            this.udPD20.Size = new System.Drawing.Size(121, 22);
            this.udPD20.TabIndex = 62;
            this.udPD20.ValueChanged += new System.EventHandler(this.udPD20_ValueChanged);
            // 
            // lbPD20
            // 
            this.lbPD20.AutoSize = true;
            this.lbPD20.Location = new System.Drawing.Point(6, 248);
            this.lbPD20.Name = "lbPD20";
            this.lbPD20.Size = new System.Drawing.Size(90, 17);
            this.lbPD20.TabIndex = 57;
            this.lbPD20.Text = "Tare interval:";
            // 
            // udPD19
            // 
            this.udPD19.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD19.Location = new System.Drawing.Point(9, 212);
            this.udPD19.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD19.Name = "udPD19";
            this.udPD19.Size = new System.Drawing.Size(121, 22);
            this.udPD19.TabIndex = 63;
            this.udPD19.ValueChanged += new System.EventHandler(this.udPD19_ValueChanged);
            // 
            // lbPD19
            // 
            this.lbPD19.AutoSize = true;
            this.lbPD19.Location = new System.Drawing.Point(6, 192);
            this.lbPD19.Name = "lbPD19";
            this.lbPD19.Size = new System.Drawing.Size(125, 17);
            this.lbPD19.TabIndex = 58;
            this.lbPD19.Text = "Underweight time:";
            // 
            // udPD18
            // 
            this.udPD18.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD18.Location = new System.Drawing.Point(9, 156);
            this.udPD18.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD18.Name = "udPD18";
            this.udPD18.Size = new System.Drawing.Size(121, 22);
            this.udPD18.TabIndex = 64;
            this.udPD18.ValueChanged += new System.EventHandler(this.udPD18_ValueChanged);
            // 
            // lbPD18
            // 
            this.lbPD18.AutoSize = true;
            this.lbPD18.Location = new System.Drawing.Point(6, 136);
            this.lbPD18.Name = "lbPD18";
            this.lbPD18.Size = new System.Drawing.Size(101, 17);
            this.lbPD18.TabIndex = 55;
            this.lbPD18.Text = "Filling timeout:";
            // 
            // udPD17
            // 
            this.udPD17.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD17.Location = new System.Drawing.Point(9, 100);
            this.udPD17.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD17.Name = "udPD17";
            this.udPD17.Size = new System.Drawing.Size(121, 22);
            this.udPD17.TabIndex = 65;
            this.udPD17.ValueChanged += new System.EventHandler(this.udPD17_ValueChanged);
            // 
            // lbPD17
            // 
            this.lbPD17.AutoSize = true;
            this.lbPD17.Location = new System.Drawing.Point(6, 80);
            this.lbPD17.Name = "lbPD17";
            this.lbPD17.Size = new System.Drawing.Size(169, 17);
            this.lbPD17.TabIndex = 60;
            this.lbPD17.Text = "Pre-fill level 2nd setpoint:";
            // 
            // lbPD21Change
            // 
            this.lbPD21Change.AutoSize = true;
            this.lbPD21Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPD21Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD21Change.Location = new System.Drawing.Point(123, 313);
            this.lbPD21Change.Name = "lbPD21Change";
            this.lbPD21Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD21Change.TabIndex = 72;
            this.lbPD21Change.Text = "*";
            this.lbPD21Change.Visible = false;
            // 
            // udPD16
            // 
            this.udPD16.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD16.Location = new System.Drawing.Point(9, 44);
            this.udPD16.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD16.Name = "udPD16";
            this.udPD16.Size = new System.Drawing.Size(121, 22);
            this.udPD16.TabIndex = 66;
            this.udPD16.ValueChanged += new System.EventHandler(this.udPD16_ValueChanged);
            // 
            // lbPD20Change
            // 
            this.lbPD20Change.AutoSize = true;
            this.lbPD20Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPD20Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD20Change.Location = new System.Drawing.Point(123, 256);
            this.lbPD20Change.Name = "lbPD20Change";
            this.lbPD20Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD20Change.TabIndex = 69;
            this.lbPD20Change.Text = "*";
            this.lbPD20Change.Visible = false;
            // 
            // lbPD16
            // 
            this.lbPD16.AutoSize = true;
            this.lbPD16.Location = new System.Drawing.Point(6, 24);
            this.lbPD16.Name = "lbPD16";
            this.lbPD16.Size = new System.Drawing.Size(104, 17);
            this.lbPD16.TabIndex = 59;
            this.lbPD16.Text = "In-flight weight:";
            // 
            // lbPD19Change
            // 
            this.lbPD19Change.AutoSize = true;
            this.lbPD19Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPD19Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD19Change.Location = new System.Drawing.Point(123, 201);
            this.lbPD19Change.Name = "lbPD19Change";
            this.lbPD19Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD19Change.TabIndex = 68;
            this.lbPD19Change.Text = "*";
            this.lbPD19Change.Visible = false;
            // 
            // lbPD18Change
            // 
            this.lbPD18Change.AutoSize = true;
            this.lbPD18Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPD18Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD18Change.Location = new System.Drawing.Point(123, 145);
            this.lbPD18Change.Name = "lbPD18Change";
            this.lbPD18Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD18Change.TabIndex = 67;
            this.lbPD18Change.Text = "*";
            this.lbPD18Change.Visible = false;
            // 
            // lbPD17Change
            // 
            this.lbPD17Change.AutoSize = true;
            this.lbPD17Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPD17Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD17Change.Location = new System.Drawing.Point(123, 89);
            this.lbPD17Change.Name = "lbPD17Change";
            this.lbPD17Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD17Change.TabIndex = 71;
            this.lbPD17Change.Text = "*";
            this.lbPD17Change.Visible = false;
            // 
            // lbPD16Change
            // 
            this.lbPD16Change.AutoSize = true;
            this.lbPD16Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPD16Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD16Change.Location = new System.Drawing.Point(123, 34);
            this.lbPD16Change.Name = "lbPD16Change";
            this.lbPD16Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD16Change.TabIndex = 70;
            this.lbPD16Change.Text = "*";
            this.lbPD16Change.Visible = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label45);
            this.groupBox8.Controls.Add(this.label44);
            this.groupBox8.Controls.Add(this.udPD11);
            this.groupBox8.Controls.Add(this.lbPD11);
            this.groupBox8.Controls.Add(this.udPD10);
            this.groupBox8.Controls.Add(this.lbPD10);
            this.groupBox8.Controls.Add(this.udPD9);
            this.groupBox8.Controls.Add(this.lbPD9);
            this.groupBox8.Controls.Add(this.udPD8);
            this.groupBox8.Controls.Add(this.lbPD8);
            this.groupBox8.Controls.Add(this.lbPD11Change);
            this.groupBox8.Controls.Add(this.lbPD10Change);
            this.groupBox8.Controls.Add(this.udPD15);
            this.groupBox8.Controls.Add(this.lbPD9Change);
            this.groupBox8.Controls.Add(this.lbPD15);
            this.groupBox8.Controls.Add(this.lbPD8Change);
            this.groupBox8.Controls.Add(this.udPD14);
            this.groupBox8.Controls.Add(this.lbPD14);
            this.groupBox8.Controls.Add(this.lbPD15Change);
            this.groupBox8.Controls.Add(this.udPD13);
            this.groupBox8.Controls.Add(this.lbPD14Change);
            this.groupBox8.Controls.Add(this.lbPD13);
            this.groupBox8.Controls.Add(this.lbPD13Change);
            this.groupBox8.Controls.Add(this.udPD12);
            this.groupBox8.Controls.Add(this.lbPD12);
            this.groupBox8.Controls.Add(this.lbPD12Change);
            this.groupBox8.Location = new System.Drawing.Point(237, 24);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(210, 475);
            this.groupBox8.TabIndex = 56;
            this.groupBox8.TabStop = false;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(142, 102);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(26, 16);
            this.label45.TabIndex = 76;
            this.label45.Text = "ms";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(142, 46);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(26, 16);
            this.label44.TabIndex = 75;
            this.label44.Text = "ms";
            // 
            // udPD11
            // 
            this.udPD11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD11.Location = new System.Drawing.Point(9, 212);
            this.udPD11.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD11.Name = "udPD11";
            this.udPD11.Size = new System.Drawing.Size(121, 22);
            this.udPD11.TabIndex = 65;
            this.udPD11.ValueChanged += new System.EventHandler(this.udPD11_ValueChanged);
            // 
            // lbPD11
            // 
            this.lbPD11.AutoSize = true;
            this.lbPD11.Location = new System.Drawing.Point(6, 192);
            this.lbPD11.Name = "lbPD11";
            this.lbPD11.Size = new System.Drawing.Size(152, 17);
            this.lbPD11.TabIndex = 60;
            this.lbPD11.Text = "Tare reference weight:";
            // 
            // udPD10
            // 
            this.udPD10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD10.Location = new System.Drawing.Point(9, 156);
            this.udPD10.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD10.Name = "udPD10";
            this.udPD10.Size = new System.Drawing.Size(121, 22);
            this.udPD10.TabIndex = 61;
            this.udPD10.ValueChanged += new System.EventHandler(this.udPD10_ValueChanged);
            // 
            // lbPD10
            // 
            this.lbPD10.AutoSize = true;
            this.lbPD10.Location = new System.Drawing.Point(6, 136);
            this.lbPD10.Name = "lbPD10";
            this.lbPD10.Size = new System.Drawing.Size(105, 17);
            this.lbPD10.TabIndex = 54;
            this.lbPD10.Text = "Zero tolerance:";
            // 
            // udPD9
            // 
            this.udPD9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD9.Location = new System.Drawing.Point(9, 100);
            this.udPD9.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD9.Name = "udPD9";
            this.udPD9.Size = new System.Drawing.Size(121, 22);
            this.udPD9.TabIndex = 62;
            this.udPD9.ValueChanged += new System.EventHandler(this.udPD9_ValueChanged);
            // 
            // lbPD9
            // 
            this.lbPD9.AutoSize = true;
            this.lbPD9.Location = new System.Drawing.Point(6, 80);
            this.lbPD9.Name = "lbPD9";
            this.lbPD9.Size = new System.Drawing.Size(135, 17);
            this.lbPD9.TabIndex = 55;
            this.lbPD9.Text = "Fill weight avg time:";
            // 
            // udPD8
            // 
            this.udPD8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD8.Location = new System.Drawing.Point(9, 44);
            this.udPD8.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD8.Name = "udPD8";
            this.udPD8.Size = new System.Drawing.Size(121, 22);
            this.udPD8.TabIndex = 63;
            this.udPD8.ValueChanged += new System.EventHandler(this.udPD8_ValueChanged);
            // 
            // lbPD8
            // 
            this.lbPD8.AutoSize = true;
            this.lbPD8.Location = new System.Drawing.Point(6, 24);
            this.lbPD8.Name = "lbPD8";
            this.lbPD8.Size = new System.Drawing.Size(128, 17);
            this.lbPD8.TabIndex = 56;
            this.lbPD8.Text = "In-flight delay time:";
            // 
            // lbPD11Change
            // 
            this.lbPD11Change.AutoSize = true;
            this.lbPD11Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPD11Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD11Change.Location = new System.Drawing.Point(123, 202);
            this.lbPD11Change.Name = "lbPD11Change";
            this.lbPD11Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD11Change.TabIndex = 73;
            this.lbPD11Change.Text = "*";
            this.lbPD11Change.Visible = false;
            // 
            // lbPD10Change
            // 
            this.lbPD10Change.AutoSize = true;
            this.lbPD10Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPD10Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD10Change.Location = new System.Drawing.Point(123, 144);
            this.lbPD10Change.Name = "lbPD10Change";
            this.lbPD10Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD10Change.TabIndex = 72;
            this.lbPD10Change.Text = "*";
            this.lbPD10Change.Visible = false;
            // 
            // udPD15
            // 
            this.udPD15.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD15.Location = new System.Drawing.Point(9, 436);
            this.udPD15.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD15.Name = "udPD15";
            this.udPD15.Size = new System.Drawing.Size(121, 22);
            this.udPD15.TabIndex = 64;
            this.udPD15.ValueChanged += new System.EventHandler(this.udPD15_ValueChanged);
            // 
            // lbPD9Change
            // 
            this.lbPD9Change.AutoSize = true;
            this.lbPD9Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPD9Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD9Change.Location = new System.Drawing.Point(123, 88);
            this.lbPD9Change.Name = "lbPD9Change";
            this.lbPD9Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD9Change.TabIndex = 70;
            this.lbPD9Change.Text = "*";
            this.lbPD9Change.Visible = false;
            // 
            // lbPD15
            // 
            this.lbPD15.AutoSize = true;
            this.lbPD15.Location = new System.Drawing.Point(6, 416);
            this.lbPD15.Name = "lbPD15";
            this.lbPD15.Size = new System.Drawing.Size(91, 17);
            this.lbPD15.TabIndex = 57;
            this.lbPD15.Text = "Filling weight";
            // 
            // lbPD8Change
            // 
            this.lbPD8Change.AutoSize = true;
            this.lbPD8Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPD8Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD8Change.Location = new System.Drawing.Point(123, 32);
            this.lbPD8Change.Name = "lbPD8Change";
            this.lbPD8Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD8Change.TabIndex = 71;
            this.lbPD8Change.Text = "*";
            this.lbPD8Change.Visible = false;
            // 
            // udPD14
            // 
            this.udPD14.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udPD14.Location = new System.Drawing.Point(9, 380);
            this.udPD14.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.udPD14.Name = "udPD14";
            this.udPD14.Size = new System.Drawing.Size(121, 22);
            this.udPD14.TabIndex = 66;
            this.udPD14.ValueChanged += new System.EventHandler(this.udPD14_ValueChanged);
            // 
            // lbPD14
            // 
            this.lbPD14.AutoSize = true;
            this.lbPD14.Location = new System.Drawing.Point(6, 360);
            this.lbPD14.Name = "lbPD14";
            this.lbPD14.Size = new System.Drawing.Size(104, 17);
            this.lbPD14.TabIndex = 59;
            this.lbPD14.Text = "Fine-fill weight:";
            // 
            // lbPD15Change
            // 
            this.lbPD15Change.AutoSize = true;
            this.lbPD15Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPD15Change.ForeColor = System.Drawing.Color.Red;
            this.lbPD15Change.Location = new System.Drawing.Point(123, 426);
            this.lbPD15Change.Name = "lbPD15Change";
            this.lbPD15Change.Size = new System.Drawing.Size(28, 33);
            this.lbPD15Change.TabIndex = 74;
            this.lbPD15Change.Text = "*";
            this.lbPD15Change.Visible = false;
        }

	}
}
