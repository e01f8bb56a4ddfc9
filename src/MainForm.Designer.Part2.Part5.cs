using System.Windows.Forms;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Filters page and the EM100 calibration page. The combo items and the up-down ranges follow
        /// the values the device accepts.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.gbMotionDetection.Location = new System.Drawing.Point(625, 12);
            this.gbMotionDetection.Name = "gbMotionDetection";
            this.gbMotionDetection.Size = new System.Drawing.Size(390, 190);
            this.gbMotionDetection.TabIndex = 0;
            this.gbMotionDetection.TabStop = false;
            this.gbMotionDetection.Text = "  Motion Detection  ";
            // 
            // lbMotionDetectionSigStab
            // 
            this.lbMotionDetectionSigStab.AutoSize = true;
            this.lbMotionDetectionSigStab.Location = new System.Drawing.Point(42, 152);
            this.lbMotionDetectionSigStab.Name = "lbMotionDetectionSigStab";
            this.lbMotionDetectionSigStab.Size = new System.Drawing.Size(89, 16);
            this.lbMotionDetectionSigStab.TabIndex = 0;
            this.lbMotionDetectionSigStab.Text = "Signal stable";
            // 
            // lbMotionDetectionSignalStable
            // 
            this.lbMotionDetectionSignalStable.AutoSize = true;
            this.lbMotionDetectionSignalStable.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbMotionDetectionSignalStable.ForeColor = System.Drawing.Color.Silver;
            this.lbMotionDetectionSignalStable.Location = new System.Drawing.Point(15, 151);
            this.lbMotionDetectionSignalStable.Name = "lbMotionDetectionSignalStable";
            this.lbMotionDetectionSignalStable.Size = new System.Drawing.Size(25, 19);
            this.lbMotionDetectionSignalStable.TabIndex = 1;
            this.lbMotionDetectionSignalStable.Text = "n";
            // 
            // udNR
            // 
            this.udNR.Location = new System.Drawing.Point(15, 50);
            this.udNR.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.udNR.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udNR.Name = "udNR";
            this.udNR.Size = new System.Drawing.Size(140, 22);
            this.udNR.TabIndex = 2;
            this.udNR.ValueChanged += new System.EventHandler(this.udNR_ValueChanged);
            // 
            // udNT
            // 
            this.udNT.Location = new System.Drawing.Point(15, 110);
            this.udNT.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.udNT.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udNT.Name = "udNT";
            this.udNT.Size = new System.Drawing.Size(140, 22);
            this.udNT.TabIndex = 3;
            this.udNT.ValueChanged += new System.EventHandler(this.udNT_ValueChanged);
            // 
            // lbNR
            // 
            this.lbNR.AutoSize = true;
            this.lbNR.Location = new System.Drawing.Point(12, 30);
            this.lbNR.Name = "lbNR";
            this.lbNR.Size = new System.Drawing.Size(129, 16);
            this.lbNR.TabIndex = 4;
            this.lbNR.Text = "No-Motion Range NR:";
            // 
            // lbNR_Change
            // 
            this.lbNR_Change.AutoSize = true;
            this.lbNR_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNR_Change.ForeColor = System.Drawing.Color.Red;
            this.lbNR_Change.Location = new System.Drawing.Point(154, 45);
            this.lbNR_Change.Name = "lbNR_Change";
            this.lbNR_Change.Size = new System.Drawing.Size(28, 33);
            this.lbNR_Change.TabIndex = 5;
            this.lbNR_Change.Text = "*";
            this.lbNR_Change.Visible = false;
            // 
            // lbNT
            // 
            this.lbNT.AutoSize = true;
            this.lbNT.Location = new System.Drawing.Point(12, 90);
            this.lbNT.Name = "lbNT";
            this.lbNT.Size = new System.Drawing.Size(155, 16);
            this.lbNT.TabIndex = 6;
            this.lbNT.Text = "No-Motion Time (ms) NT:";
            // 
            // lbNT_Change
            // 
            this.lbNT_Change.AutoSize = true;
            this.lbNT_Change.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNT_Change.ForeColor = System.Drawing.Color.Red;
            this.lbNT_Change.Location = new System.Drawing.Point(154, 105);
            this.lbNT_Change.Name = "lbNT_Change";
            this.lbNT_Change.Size = new System.Drawing.Size(28, 33);
            this.lbNT_Change.TabIndex = 7;
            this.lbNT_Change.Text = "*";
            this.lbNT_Change.Visible = false;
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.tbExpectedSPS);
            this.gbFilter.Controls.Add(this.tbFilterDetails);
            this.gbFilter.Controls.Add(this.label27);
            this.gbFilter.Controls.Add(this.lbExpectedFilterSPS);
            this.gbFilter.Controls.Add(this.cbFilterType);
            this.gbFilter.Controls.Add(this.labelFilterLevelChange);
            this.gbFilter.Controls.Add(this.labelFilterModeChange);
            this.gbFilter.Controls.Add(this.label7);
            this.gbFilter.Controls.Add(this.cbUpdateRate);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label8);
            this.gbFilter.Controls.Add(this.labelUpdateRateChange);
            this.gbFilter.Location = new System.Drawing.Point(12, 12);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.Size = new System.Drawing.Size(600, 560);
            this.gbFilter.TabIndex = 1;
            this.gbFilter.TabStop = false;
            this.gbFilter.Text = "  Filter  ";
            // 
            // tbExpectedSPS
            // 
            this.tbExpectedSPS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbExpectedSPS.Location = new System.Drawing.Point(15, 190);
            this.tbExpectedSPS.Multiline = true;
            this.tbExpectedSPS.Name = "tbExpectedSPS";
            this.tbExpectedSPS.ReadOnly = true;
            this.tbExpectedSPS.Size = new System.Drawing.Size(570, 42);
            this.tbExpectedSPS.TabIndex = 0;
            // 
            // tbFilterDetails
            // 
            this.tbFilterDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFilterDetails.Location = new System.Drawing.Point(15, 265);
            this.tbFilterDetails.Multiline = true;
            this.tbFilterDetails.Name = "tbFilterDetails";
            this.tbFilterDetails.ReadOnly = true;
            this.tbFilterDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFilterDetails.Size = new System.Drawing.Size(570, 280);
            this.tbFilterDetails.TabIndex = 1;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(12, 245);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(76, 16);
            this.label27.TabIndex = 2;
            this.label27.Text = "Guidelines:";
            // 
            // lbExpectedFilterSPS
            // 
            this.lbExpectedFilterSPS.AutoSize = true;
            this.lbExpectedFilterSPS.Location = new System.Drawing.Point(12, 170);
            this.lbExpectedFilterSPS.Name = "lbExpectedFilterSPS";
            this.lbExpectedFilterSPS.Size = new System.Drawing.Size(142, 16);
            this.lbExpectedFilterSPS.TabIndex = 3;
            this.lbExpectedFilterSPS.Text = "Expected output rate:";
            // 
            // cbFilterType
            // 
            this.cbFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilterType.FormattingEnabled = true;
            this.cbFilterType.Items.AddRange(new object[] {
            "FM0, FL0 : FIR 1200 SPS, No Filter",
            "FM0, FL1 : IIR 600 SPS, 18Hz cut-off",
            "FM0, FL2 : IIR 600 SPS, 8Hz cut-off",
            "FM0, FL3 : IIR 600 SPS, 4Hz cut-off",
            "FM0, FL4 : IIR 600 SPS, 3Hz cut-off",
            "FM0, FL5 : IIR 600 SPS, 2Hz cut-off",
            "FM0, FL6 : IIR 600 SPS, 1Hz cut-off",
            "FM0, FL7 : IIR 600 SPS, 0.5 Hz cut-off",
            "FM0, FL8 : IIR 600 SPS, 0.25 Hz cut-off",
            "FM1, FL0 : FIR 1200 SPS 18Hz cut-off",
            "FM1, FL1 : FIR 600 SPS, 19.7Hz cut-off",
            "FM1, FL2 : FIR 300 SPS, 9.8Hz cut-off",
            "FM1, FL3 : FIR 200 SPS, 6.5Hz cut-off",
            "FM1, FL4 : FIR 150 SPS, 4.9Hz cut-off",
            "FM1, FL5 : FIR 120 SPS, 3.9Hz cut-off",
            "FM1, FL6 : FIR 100 SPS, 3.2Hz cut-off",
            "FM1, FL7 : FIR 85.7 SPS, 2.8Hz cut-off",
            "FM1, FL8 : FIR  75 SPS, 2.5Hz cut-off"});
            this.cbFilterType.Location = new System.Drawing.Point(15, 50);
            this.cbFilterType.Name = "cbFilterType";
            this.cbFilterType.Size = new System.Drawing.Size(330, 24);
            this.cbFilterType.TabIndex = 4;
            this.cbFilterType.SelectedIndexChanged += new System.EventHandler(this.cbFilterType_SelectedIndexChanged);
            // 
            // labelFilterLevelChange
            // 
            this.labelFilterLevelChange.AutoSize = true;
            this.labelFilterLevelChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFilterLevelChange.ForeColor = System.Drawing.Color.Red;
            this.labelFilterLevelChange.Location = new System.Drawing.Point(369, 45);
            this.labelFilterLevelChange.Name = "labelFilterLevelChange";
            this.labelFilterLevelChange.Size = new System.Drawing.Size(28, 33);
            this.labelFilterLevelChange.TabIndex = 5;
            this.labelFilterLevelChange.Text = "*";
            this.labelFilterLevelChange.Visible = false;
            // 
            // labelFilterModeChange
            // 
            this.labelFilterModeChange.AutoSize = true;
            this.labelFilterModeChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFilterModeChange.ForeColor = System.Drawing.Color.Red;
            this.labelFilterModeChange.Location = new System.Drawing.Point(344, 45);
            this.labelFilterModeChange.Name = "labelFilterModeChange";
            this.labelFilterModeChange.Size = new System.Drawing.Size(28, 33);
            this.labelFilterModeChange.TabIndex = 6;
            this.labelFilterModeChange.Text = "*";
            this.labelFilterModeChange.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(221, 16);
            this.label7.TabIndex = 7;
            this.label7.Text = "Filter Mode FM / Filter Level FL:";
            // 
            // cbUpdateRate
            // 
            this.cbUpdateRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUpdateRate.FormattingEnabled = true;
            this.cbUpdateRate.Items.AddRange(new object[] {
            "0 : filter SPS / 1",
            "1 : filter SPS / 2",
            "2 : filter SPS / 4",
            "3 : filter SPS / 8",
            "4 : filter SPS / 16",
            "5 : filter SPS / 32",
            "6 : filter SPS / 64",
            "7 : filter SPS / 128"});
            this.cbUpdateRate.Location = new System.Drawing.Point(15, 110);
            this.cbUpdateRate.Name = "cbUpdateRate";
            this.cbUpdateRate.Size = new System.Drawing.Size(330, 24);
            this.cbUpdateRate.TabIndex = 8;
            this.cbUpdateRate.SelectedIndexChanged += new System.EventHandler(this.cbUpdateRate_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 90);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Update Rate UR:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 140);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(334, 16);
            this.label8.TabIndex = 10;
            this.label8.Text = "Each UR step halves the output rate of the filter.";
            // 
            // labelUpdateRateChange
            // 
            this.labelUpdateRateChange.AutoSize = true;
            this.labelUpdateRateChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUpdateRateChange.ForeColor = System.Drawing.Color.Red;
            this.labelUpdateRateChange.Location = new System.Drawing.Point(344, 105);
            this.labelUpdateRateChange.Name = "labelUpdateRateChange";
            this.labelUpdateRateChange.Size = new System.Drawing.Size(28, 33);
            this.labelUpdateRateChange.TabIndex = 11;
            this.labelUpdateRateChange.Text = "*";
            this.labelUpdateRateChange.Visible = false;
            // 
            // pnFiltersSave
            // 
            this.pnFiltersSave.Controls.Add(this.btnReadFilterSettings);
            this.pnFiltersSave.Controls.Add(this.cbSaveFiltersToNVM);
            this.pnFiltersSave.Controls.Add(this.btnSendFilterValues);
            this.pnFiltersSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnFiltersSave.Location = new System.Drawing.Point(0, 595);
            this.pnFiltersSave.Name = "pnFiltersSave";
            this.pnFiltersSave.Size = new System.Drawing.Size(1130, 45);
            this.pnFiltersSave.TabIndex = 2;
            // 
            // btnReadFilterSettings
            // 
            this.btnReadFilterSettings.Location = new System.Drawing.Point(515, 6);
            this.btnReadFilterSettings.Name = "btnReadFilterSettings";
            this.btnReadFilterSettings.Size = new System.Drawing.Size(223, 32);
            this.btnReadFilterSettings.TabIndex = 0;
            this.btnReadFilterSettings.Text = "Read data from device";
            this.btnReadFilterSettings.UseVisualStyleBackColor = true;
            this.btnReadFilterSettings.Click += new System.EventHandler(this.btnReadFilterSettings_Click);
            // 
            // cbSaveFiltersToNVM
            // 
            this.cbSaveFiltersToNVM.AutoSize = true;
            this.cbSaveFiltersToNVM.Enabled = false;
            this.cbSaveFiltersToNVM.Location = new System.Drawing.Point(254, 13);
            this.cbSaveFiltersToNVM.Name = "cbSaveFiltersToNVM";
            this.cbSaveFiltersToNVM.Size = new System.Drawing.Size(237, 21);
            this.cbSaveFiltersToNVM.TabIndex = 1;
            this.cbSaveFiltersToNVM.Text = "Store in Non-Volatile Memory (NVM)";
            this.cbSaveFiltersToNVM.UseVisualStyleBackColor = true;
            // 
            // btnSendFilterValues
            // 
            this.btnSendFilterValues.Enabled = false;
            this.btnSendFilterValues.Location = new System.Drawing.Point(11, 6);
            this.btnSendFilterValues.Name = "btnSendFilterValues";
            this.btnSendFilterValues.Size = new System.Drawing.Size(223, 32);
            this.btnSendFilterValues.TabIndex = 2;
            this.btnSendFilterValues.Text = "Send changes to device";
            this.btnSendFilterValues.UseVisualStyleBackColor = true;
            this.btnSendFilterValues.Click += new System.EventHandler(this.btnSendFilterValues_Click);
            // 
            // tpCalibration
            // 
            this.tpCalibration.BackColor = System.Drawing.Color.Silver;
            this.tpCalibration.Controls.Add(this.cbEnableEcal);
            this.tpCalibration.Controls.Add(this.gbEM100CalGeneral);
            this.tpCalibration.Controls.Add(this.pnCalSave);
            this.tpCalibration.Controls.Add(this.cbEnableCalibration);
            this.tpCalibration.Controls.Add(this.gbCalData);
            this.tpCalibration.Controls.Add(this.labelValueChanged);
            this.tpCalibration.Controls.Add(this.gbEcal);
            this.tpCalibration.Controls.Add(this.labelChangeSymbol);
            this.tpCalibration.Controls.Add(this.groupBox7);
            this.tpCalibration.Controls.Add(this.gbCalScaleStatus);
            this.tpCalibration.Controls.Add(this.gbTareOptions);
            this.tpCalibration.Controls.Add(this.gbCalScale);
            this.tpCalibration.Controls.Add(this.gbCalZeroingOptions);
            this.tpCalibration.Location = new System.Drawing.Point(4, 26);
            this.tpCalibration.Name = "tpCalibration";
            this.tpCalibration.Padding = new System.Windows.Forms.Padding(3);
            this.tpCalibration.Size = new System.Drawing.Size(1130, 640);
            this.tpCalibration.TabIndex = 2;
            this.tpCalibration.Text = " EM100 Calibration ";
            this.tpCalibration.Enter += new System.EventHandler(this.tpCalibration_Enter);
            this.tpCalibration.Leave += new System.EventHandler(this.tpCalibration_Leave);
            // 
            // cbEnableEcal
            // 
            this.cbEnableEcal.AutoSize = true;
            this.cbEnableEcal.Location = new System.Drawing.Point(478, 558);
            this.cbEnableEcal.Name = "cbEnableEcal";
            this.cbEnableEcal.Size = new System.Drawing.Size(105, 21);
            this.cbEnableEcal.TabIndex = 0;
            this.cbEnableEcal.Text = "Enable eCal";
            this.cbEnableEcal.UseVisualStyleBackColor = true;
            this.cbEnableEcal.CheckedChanged += new System.EventHandler(this.cbEnableEcal_CheckedChanged);
            // 
            // gbEM100CalGeneral
            // 
            this.gbEM100CalGeneral.Controls.Add(this.labelWarmupTime);
            this.gbEM100CalGeneral.Controls.Add(this.labelWarmupTimeChange);
            this.gbEM100CalGeneral.Controls.Add(this.udWT);
            this.gbEM100CalGeneral.Location = new System.Drawing.Point(12, 490);
            this.gbEM100CalGeneral.Name = "gbEM100CalGeneral";
            this.gbEM100CalGeneral.Size = new System.Drawing.Size(231, 80);
            this.gbEM100CalGeneral.TabIndex = 1;
            this.gbEM100CalGeneral.TabStop = false;
            this.gbEM100CalGeneral.Text = "  General  ";
            // 
            // labelWarmupTime
            // 
            this.labelWarmupTime.AutoSize = true;
            this.labelWarmupTime.Location = new System.Drawing.Point(6, 24);
            this.labelWarmupTime.Name = "labelWarmupTime";
            this.labelWarmupTime.Size = new System.Drawing.Size(122, 17);
            this.labelWarmupTime.TabIndex = 0;
            this.labelWarmupTime.Text = "Warm-up Time WT:";
            // 
            // labelWarmupTimeChange
            // 
            this.labelWarmupTimeChange.AutoSize = true;
            this.labelWarmupTimeChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWarmupTimeChange.ForeColor = System.Drawing.Color.Red;
            this.labelWarmupTimeChange.Location = new System.Drawing.Point(159, 40);
            this.labelWarmupTimeChange.Name = "labelWarmupTimeChange";
            this.labelWarmupTimeChange.Size = new System.Drawing.Size(28, 33);
            this.labelWarmupTimeChange.TabIndex = 1;
            this.labelWarmupTimeChange.Text = "*";
            this.labelWarmupTimeChange.Visible = false;
            // 
            // udWT
            // 
            this.udWT.Location = new System.Drawing.Point(9, 44);
            this.udWT.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.udWT.Name = "udWT";
            this.udWT.Size = new System.Drawing.Size(150, 25);
            this.udWT.TabIndex = 2;
            this.udWT.ValueChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            // 
            // pnCalSave
            // 
            this.pnCalSave.Controls.Add(this.btnSendCals);
            this.pnCalSave.Controls.Add(this.cbSaveToNVM);
            this.pnCalSave.Controls.Add(this.btnReadCals);
            this.pnCalSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnCalSave.Location = new System.Drawing.Point(0, 595);
            this.pnCalSave.Name = "pnCalSave";
            this.pnCalSave.Size = new System.Drawing.Size(1130, 45);
            this.pnCalSave.TabIndex = 2;
            // 
            // btnSendCals
            // 
            this.btnSendCals.Enabled = false;
            this.btnSendCals.Location = new System.Drawing.Point(11, 6);
            this.btnSendCals.Name = "btnSendCals";
            this.btnSendCals.Size = new System.Drawing.Size(223, 32);
            this.btnSendCals.TabIndex = 0;
            this.btnSendCals.Text = "Send changes to device";
            this.btnSendCals.UseVisualStyleBackColor = true;
            this.btnSendCals.Click += new System.EventHandler(this.btnSendCals_Click);
            // 
            // cbSaveToNVM
            // 
            this.cbSaveToNVM.AutoSize = true;
            this.cbSaveToNVM.Enabled = false;
            this.cbSaveToNVM.Location = new System.Drawing.Point(254, 13);
            this.cbSaveToNVM.Name = "cbSaveToNVM";
            this.cbSaveToNVM.Size = new System.Drawing.Size(237, 21);
            this.cbSaveToNVM.TabIndex = 1;
            this.cbSaveToNVM.Text = "Store in Non-Volatile Memory (NVM)";
            this.cbSaveToNVM.UseVisualStyleBackColor = true;
            // 
            // btnReadCals
            // 
            this.btnReadCals.Location = new System.Drawing.Point(515, 6);
            this.btnReadCals.Name = "btnReadCals";
            this.btnReadCals.Size = new System.Drawing.Size(223, 32);
            this.btnReadCals.TabIndex = 2;
            this.btnReadCals.Text = "Read data from device";
            this.btnReadCals.UseVisualStyleBackColor = true;
            this.btnReadCals.Click += new System.EventHandler(this.btnReadCals_Click);
            // 
            // cbEnableCalibration
            // 
            this.cbEnableCalibration.AutoSize = true;
            this.cbEnableCalibration.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbEnableCalibration.Location = new System.Drawing.Point(964, 566);
            this.cbEnableCalibration.Name = "cbEnableCalibration";
            this.cbEnableCalibration.Size = new System.Drawing.Size(145, 21);
            this.cbEnableCalibration.TabIndex = 3;
            this.cbEnableCalibration.Text = "Enable Calibration";
            this.cbEnableCalibration.UseVisualStyleBackColor = true;
            this.cbEnableCalibration.CheckedChanged += new System.EventHandler(this.cbEnableCalibration_CheckedChanged);
            // 
            // gbCalData
            // 
            this.gbCalData.Controls.Add(this.label21);
            this.gbCalData.Controls.Add(this.tbTAC);
            this.gbCalData.Controls.Add(this.tbZC);
            this.gbCalData.Controls.Add(this.tbGC);
            this.gbCalData.Controls.Add(this.label15);
            this.gbCalData.Controls.Add(this.label16);
            this.gbCalData.Location = new System.Drawing.Point(475, 240);
            this.gbCalData.Name = "gbCalData";
            this.gbCalData.Size = new System.Drawing.Size(290, 125);
            this.gbCalData.TabIndex = 4;
            this.gbCalData.TabStop = false;
            this.gbCalData.Text = "  Current ADC Calibration Counts  ";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 29);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(181, 17);
            this.label21.TabIndex = 0;
            this.label21.Text = "Calibration counter TAC:";
            // 
            // tbTAC
            // 
            this.tbTAC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTAC.Location = new System.Drawing.Point(170, 25);
            this.tbTAC.Name = "tbTAC";
            this.tbTAC.ReadOnly = true;
            this.tbTAC.Size = new System.Drawing.Size(110, 25);
            this.tbTAC.TabIndex = 1;
            this.tbTAC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbZC
            // 
            this.tbZC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbZC.Location = new System.Drawing.Point(170, 57);
            this.tbZC.Name = "tbZC";
            this.tbZC.ReadOnly = true;
            this.tbZC.Size = new System.Drawing.Size(110, 25);
            this.tbZC.TabIndex = 2;
            this.tbZC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbGC
            // 
            this.tbGC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbGC.Location = new System.Drawing.Point(170, 89);
            this.tbGC.Name = "tbGC";
            this.tbGC.ReadOnly = true;
            this.tbGC.Size = new System.Drawing.Size(110, 25);
            this.tbGC.TabIndex = 3;
            this.tbGC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 61);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(137, 17);
            this.label15.TabIndex = 4;
            this.label15.Text = "Zero Cal Point ZC:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 93);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(137, 17);
            this.label16.TabIndex = 5;
            this.label16.Text = "Gain Cal Point GC:";
            // 
            // labelValueChanged
            // 
            this.labelValueChanged.AutoSize = true;
            this.labelValueChanged.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelValueChanged.Location = new System.Drawing.Point(800, 569);
            this.labelValueChanged.Name = "labelValueChanged";
            this.labelValueChanged.Size = new System.Drawing.Size(89, 16);
            this.labelValueChanged.TabIndex = 5;
            this.labelValueChanged.Text = "Value changed";
            this.labelValueChanged.Visible = false;
            // 
            // gbEcal
            // 
            this.gbEcal.Controls.Add(this.lbAGdivisions);
            this.gbEcal.Controls.Add(this.lbAGmVV);
            this.gbEcal.Controls.Add(this.lbAZmVV);
            this.gbEcal.Controls.Add(this.labelAbsoluteGainIncs);
            this.gbEcal.Controls.Add(this.tbAgInc);
            this.gbEcal.Controls.Add(this.tbAgMv);
            this.gbEcal.Controls.Add(this.label10);
            this.gbEcal.Controls.Add(this.tbAZ);
            this.gbEcal.Controls.Add(this.labelAbsoluteZero);
            this.gbEcal.Controls.Add(this.labelAbsoluteGainChange2);
            this.gbEcal.Controls.Add(this.labelAbsoluteGainChange1);
            this.gbEcal.Controls.Add(this.labelAbsoluteZeroChange);
            this.gbEcal.Enabled = false;
            this.gbEcal.Location = new System.Drawing.Point(475, 372);
            this.gbEcal.Name = "gbEcal";
            this.gbEcal.Size = new System.Drawing.Size(290, 180);
            this.gbEcal.TabIndex = 6;
            this.gbEcal.TabStop = false;
            this.gbEcal.Text = "  Electronic Calibration (eCal)  ";
            // 
            // lbAGdivisions
            // 
            this.lbAGdivisions.AutoSize = true;
            this.lbAGdivisions.Location = new System.Drawing.Point(160, 148);
            this.lbAGdivisions.Name = "lbAGdivisions";
            this.lbAGdivisions.Size = new System.Drawing.Size(56, 16);
            this.lbAGdivisions.TabIndex = 0;
            this.lbAGdivisions.Text = "= ? divs";
            // 
            // lbAGmVV
            // 
            this.lbAGmVV.AutoSize = true;
            this.lbAGmVV.Location = new System.Drawing.Point(160, 98);
            this.lbAGmVV.Name = "lbAGmVV";
            this.lbAGmVV.Size = new System.Drawing.Size(56, 16);
            this.lbAGmVV.TabIndex = 1;
            this.lbAGmVV.Text = "= ? mV/V";
            // 
            // lbAZmVV
            // 
            this.lbAZmVV.AutoSize = true;
            this.lbAZmVV.Location = new System.Drawing.Point(160, 48);
            this.lbAZmVV.Name = "lbAZmVV";
            this.lbAZmVV.Size = new System.Drawing.Size(56, 16);
            this.lbAZmVV.TabIndex = 2;
            this.lbAZmVV.Text = "= ? mV/V";
            // 
            // labelAbsoluteGainIncs
            // 
            this.labelAbsoluteGainIncs.AutoSize = true;
            this.labelAbsoluteGainIncs.Location = new System.Drawing.Point(8, 124);
            this.labelAbsoluteGainIncs.Name = "labelAbsoluteGainIncs";
            this.labelAbsoluteGainIncs.Size = new System.Drawing.Size(226, 17);
            this.labelAbsoluteGainIncs.TabIndex = 3;
            this.labelAbsoluteGainIncs.Text = "Absolute Gain AG (increments):";
            // 
            // tbAgInc
            // 
            this.tbAgInc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAgInc.Location = new System.Drawing.Point(11, 144);
            this.tbAgInc.Name = "tbAgInc";
            this.tbAgInc.Size = new System.Drawing.Size(120, 25);
            this.tbAgInc.TabIndex = 4;
            this.tbAgInc.TextChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            this.tbAgInc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DingSuppression_KeyPress);
            // 
            // tbAgMv
            // 
            this.tbAgMv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAgMv.Location = new System.Drawing.Point(11, 94);
            this.tbAgMv.Name = "tbAgMv";
            this.tbAgMv.Size = new System.Drawing.Size(120, 25);
            this.tbAgMv.TabIndex = 5;
            this.tbAgMv.TextChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            this.tbAgMv.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DingSuppression_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 74);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(181, 17);
            this.label10.TabIndex = 6;
            this.label10.Text = "Absolute Gain AG (mV/V):";
            // 
            // tbAZ
            // 
            this.tbAZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAZ.Location = new System.Drawing.Point(11, 44);
            this.tbAZ.Name = "tbAZ";
            this.tbAZ.Size = new System.Drawing.Size(120, 25);
            this.tbAZ.TabIndex = 7;
            this.tbAZ.TextChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            this.tbAZ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DingSuppression_KeyPress);
            // 
            // labelAbsoluteZero
            // 
            this.labelAbsoluteZero.AutoSize = true;
            this.labelAbsoluteZero.Location = new System.Drawing.Point(8, 24);
            this.labelAbsoluteZero.Name = "labelAbsoluteZero";
            this.labelAbsoluteZero.Size = new System.Drawing.Size(181, 17);
            this.labelAbsoluteZero.TabIndex = 8;
            this.labelAbsoluteZero.Text = "Absolute Zero AZ (mV/V):";
            // 
            // labelAbsoluteGainChange2
            // 
            this.labelAbsoluteGainChange2.AutoSize = true;
            this.labelAbsoluteGainChange2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAbsoluteGainChange2.ForeColor = System.Drawing.Color.Red;
            this.labelAbsoluteGainChange2.Location = new System.Drawing.Point(130, 140);
            this.labelAbsoluteGainChange2.Name = "labelAbsoluteGainChange2";
            this.labelAbsoluteGainChange2.Size = new System.Drawing.Size(28, 33);
            this.labelAbsoluteGainChange2.TabIndex = 9;
            this.labelAbsoluteGainChange2.Text = "*";
            this.labelAbsoluteGainChange2.Visible = false;
            // 
            // labelAbsoluteGainChange1
            // 
            this.labelAbsoluteGainChange1.AutoSize = true;
            this.labelAbsoluteGainChange1.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAbsoluteGainChange1.ForeColor = System.Drawing.Color.Red;
            this.labelAbsoluteGainChange1.Location = new System.Drawing.Point(130, 90);
            this.labelAbsoluteGainChange1.Name = "labelAbsoluteGainChange1";
            this.labelAbsoluteGainChange1.Size = new System.Drawing.Size(28, 33);
            this.labelAbsoluteGainChange1.TabIndex = 10;
            this.labelAbsoluteGainChange1.Text = "*";
            this.labelAbsoluteGainChange1.Visible = false;
            // 
            // labelAbsoluteZeroChange
            // 
            this.labelAbsoluteZeroChange.AutoSize = true;
            this.labelAbsoluteZeroChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAbsoluteZeroChange.ForeColor = System.Drawing.Color.Red;
            this.labelAbsoluteZeroChange.Location = new System.Drawing.Point(130, 40);
            this.labelAbsoluteZeroChange.Name = "labelAbsoluteZeroChange";
            this.labelAbsoluteZeroChange.Size = new System.Drawing.Size(28, 33);
            this.labelAbsoluteZeroChange.TabIndex = 11;
            this.labelAbsoluteZeroChange.Text = "*";
            this.labelAbsoluteZeroChange.Visible = false;
            // 
            // labelChangeSymbol
            // 
            this.labelChangeSymbol.AutoSize = true;
            this.labelChangeSymbol.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChangeSymbol.ForeColor = System.Drawing.Color.Red;
            this.labelChangeSymbol.Location = new System.Drawing.Point(776, 561);
            this.labelChangeSymbol.Name = "labelChangeSymbol";
            this.labelChangeSymbol.Size = new System.Drawing.Size(28, 33);
            this.labelChangeSymbol.TabIndex = 7;
            this.labelChangeSymbol.Text = "*";
            this.labelChangeSymbol.Visible = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.rbMultiInterval);
            this.groupBox7.Controls.Add(this.rbMultiRange);
            this.groupBox7.Controls.Add(this.labelMultirangeChange);
            this.groupBox7.Controls.Add(this.cbShowDp);
            this.groupBox7.Controls.Add(this.cbRangeInfo);
            this.groupBox7.Controls.Add(this.tbCM3);
            this.groupBox7.Controls.Add(this.lbEM100OF);
            this.groupBox7.Controls.Add(this.labelCM3);
            this.groupBox7.Controls.Add(this.tbCM2);
            this.groupBox7.Controls.Add(this.labelCM2);
            this.groupBox7.Controls.Add(this.tbCM1);
            this.groupBox7.Controls.Add(this.labelCM1);
            this.groupBox7.Controls.Add(this.tbCI);
            this.groupBox7.Controls.Add(this.labelCI);
            this.groupBox7.Controls.Add(this.cbDS);
            this.groupBox7.Controls.Add(this.labelDS);
            this.groupBox7.Controls.Add(this.cbDP);
            this.groupBox7.Controls.Add(this.labelDP);
            this.groupBox7.Controls.Add(this.labelDecimalPointChange);
            this.groupBox7.Controls.Add(this.labelStepSizeChange);
            this.groupBox7.Controls.Add(this.labelMinOutputChange);
            this.groupBox7.Controls.Add(this.labelMaxOutputChange1);
            this.groupBox7.Controls.Add(this.labelMaxOutputChange2);
            this.groupBox7.Controls.Add(this.labelMaxOutputChange3);
            this.groupBox7.Controls.Add(this.labelOpFormatChange);
            this.groupBox7.Location = new System.Drawing.Point(12, 13);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(231, 470);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "  Display and Output  ";
            // 
            // rbMultiInterval
            // 
            this.rbMultiInterval.AutoSize = true;
            this.rbMultiInterval.Location = new System.Drawing.Point(9, 338);
            this.rbMultiInterval.Name = "rbMultiInterval";
            this.rbMultiInterval.Size = new System.Drawing.Size(127, 21);
            this.rbMultiInterval.TabIndex = 0;
            this.rbMultiInterval.Text = "Multi-Interval";
            this.rbMultiInterval.UseVisualStyleBackColor = true;
            // 
            // rbMultiRange
            // 
            this.rbMultiRange.AutoSize = true;
            this.rbMultiRange.Location = new System.Drawing.Point(9, 362);
            this.rbMultiRange.Name = "rbMultiRange";
            this.rbMultiRange.Size = new System.Drawing.Size(127, 21);
            this.rbMultiRange.TabIndex = 1;
            this.rbMultiRange.Text = "Multi-Range MR";
            this.rbMultiRange.UseVisualStyleBackColor = true;
            this.rbMultiRange.CheckedChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            // 
            // labelMultirangeChange
            // 
            this.labelMultirangeChange.AutoSize = true;
            this.labelMultirangeChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMultirangeChange.ForeColor = System.Drawing.Color.Red;
            this.labelMultirangeChange.Location = new System.Drawing.Point(160, 345);
            this.labelMultirangeChange.Name = "labelMultirangeChange";
            this.labelMultirangeChange.Size = new System.Drawing.Size(28, 33);
            this.labelMultirangeChange.TabIndex = 2;
            this.labelMultirangeChange.Text = "*";
            this.labelMultirangeChange.Visible = false;
            // 
            // cbShowDp
            // 
            this.cbShowDp.AutoSize = true;
            this.cbShowDp.Location = new System.Drawing.Point(9, 440);
            this.cbShowDp.Name = "cbShowDp";
            this.cbShowDp.Size = new System.Drawing.Size(186, 21);
            this.cbShowDp.TabIndex = 3;
            this.cbShowDp.Text = "Suppress decimal point";
            this.cbShowDp.UseVisualStyleBackColor = true;
            this.cbShowDp.CheckedChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            // 
            // cbRangeInfo
            // 
            this.cbRangeInfo.AutoSize = true;
            this.cbRangeInfo.Location = new System.Drawing.Point(9, 416);
            this.cbRangeInfo.Name = "cbRangeInfo";
            this.cbRangeInfo.Size = new System.Drawing.Size(135, 21);
            this.cbRangeInfo.TabIndex = 4;
            this.cbRangeInfo.Text = "Show range info";
            this.cbRangeInfo.UseVisualStyleBackColor = true;
            this.cbRangeInfo.CheckedChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            // 
            // tbCM3
            // 
            this.tbCM3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCM3.Location = new System.Drawing.Point(9, 304);
            this.tbCM3.Name = "tbCM3";
            this.tbCM3.Size = new System.Drawing.Size(150, 25);
            this.tbCM3.TabIndex = 5;
            this.tbCM3.TextChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            this.tbCM3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DingSuppression_KeyPress);
            // 
            // lbEM100OF
            // 
            this.lbEM100OF.AutoSize = true;
            this.lbEM100OF.Location = new System.Drawing.Point(6, 394);
            this.lbEM100OF.Name = "lbEM100OF";
            this.lbEM100OF.Size = new System.Drawing.Size(129, 17);
            this.lbEM100OF.TabIndex = 6;
            this.lbEM100OF.Text = "Output Format OF:";
            // 
            // labelCM3
            // 
            this.labelCM3.AutoSize = true;
            this.labelCM3.Location = new System.Drawing.Point(6, 284);
            this.labelCM3.Name = "labelCM3";
            this.labelCM3.Size = new System.Drawing.Size(144, 17);
            this.labelCM3.TabIndex = 7;
            this.labelCM3.Text = "Maximum Output CM3:";
            // 
            // tbCM2
            // 
            this.tbCM2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCM2.Location = new System.Drawing.Point(9, 252);
            this.tbCM2.Name = "tbCM2";
            this.tbCM2.Size = new System.Drawing.Size(150, 25);
            this.tbCM2.TabIndex = 8;
            this.tbCM2.TextChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            this.tbCM2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DingSuppression_KeyPress);
            // 
            // labelCM2
            // 
            this.labelCM2.AutoSize = true;
            this.labelCM2.Location = new System.Drawing.Point(6, 232);
            this.labelCM2.Name = "labelCM2";
            this.labelCM2.Size = new System.Drawing.Size(144, 17);
            this.labelCM2.TabIndex = 9;
            this.labelCM2.Text = "Maximum Output CM2:";
            // 
            // tbCM1
            // 
            this.tbCM1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCM1.Location = new System.Drawing.Point(9, 200);
            this.tbCM1.Name = "tbCM1";
            this.tbCM1.Size = new System.Drawing.Size(150, 25);
            this.tbCM1.TabIndex = 10;
            this.tbCM1.TextChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            this.tbCM1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DingSuppression_KeyPress);
            // 
            // labelCM1
            // 
            this.labelCM1.AutoSize = true;
            this.labelCM1.Location = new System.Drawing.Point(6, 180);
            this.labelCM1.Name = "labelCM1";
            this.labelCM1.Size = new System.Drawing.Size(144, 17);
            this.labelCM1.TabIndex = 11;
            this.labelCM1.Text = "Maximum Output CM1:";
            // 
            // tbCI
            // 
            this.tbCI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCI.Location = new System.Drawing.Point(9, 148);
            this.tbCI.Name = "tbCI";
            this.tbCI.Size = new System.Drawing.Size(150, 25);
            this.tbCI.TabIndex = 12;
            this.tbCI.TextChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            this.tbCI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DingSuppression_KeyPress);
            // 
            // labelCI
            // 
            this.labelCI.AutoSize = true;
            this.labelCI.Location = new System.Drawing.Point(6, 128);
            this.labelCI.Name = "labelCI";
            this.labelCI.Size = new System.Drawing.Size(137, 17);
            this.labelCI.TabIndex = 13;
            this.labelCI.Text = "Minimum Output CI:";
            // 
            // cbDS
            // 
            this.cbDS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDS.FormattingEnabled = true;
            this.cbDS.Items.AddRange(new object[] {
            "1 inc",
            "2 incs",
            "5 incs",
            "10 incs",
            "20 incs",
            "50 incs",
            "100 incs",
            "200 incs",
            "500 incs"});
            this.cbDS.Location = new System.Drawing.Point(9, 96);
            this.cbDS.Name = "cbDS";
            this.cbDS.Size = new System.Drawing.Size(150, 25);
            this.cbDS.TabIndex = 14;
            this.cbDS.SelectedIndexChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            // 
            // labelDS
            // 
            this.labelDS.AutoSize = true;
            this.labelDS.Location = new System.Drawing.Point(6, 76);
            this.labelDS.Name = "labelDS";
            this.labelDS.Size = new System.Drawing.Size(122, 17);
            this.labelDS.TabIndex = 15;
            this.labelDS.Text = "Display Step DS:";
            // 
            // cbDP
            // 
            this.cbDP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDP.FormattingEnabled = true;
            this.cbDP.Location = new System.Drawing.Point(9, 44);
            this.cbDP.Name = "cbDP";
            this.cbDP.Size = new System.Drawing.Size(150, 25);
            this.cbDP.TabIndex = 16;
            this.cbDP.SelectedIndexChanged += new System.EventHandler(this.cbDP_SelectedIndexChanged);
            // 
            // labelDP
            // 
            this.labelDP.AutoSize = true;
            this.labelDP.Location = new System.Drawing.Point(6, 24);
            this.labelDP.Name = "labelDP";
            this.labelDP.Size = new System.Drawing.Size(129, 17);
            this.labelDP.TabIndex = 17;
            this.labelDP.Text = "Decimal Point DP:";
            // 
            // labelDecimalPointChange
            // 
            this.labelDecimalPointChange.AutoSize = true;
            this.labelDecimalPointChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDecimalPointChange.ForeColor = System.Drawing.Color.Red;
            this.labelDecimalPointChange.Location = new System.Drawing.Point(160, 40);
            this.labelDecimalPointChange.Name = "labelDecimalPointChange";
            this.labelDecimalPointChange.Size = new System.Drawing.Size(28, 33);
            this.labelDecimalPointChange.TabIndex = 18;
            this.labelDecimalPointChange.Text = "*";
            this.labelDecimalPointChange.Visible = false;
            // 
            // labelStepSizeChange
            // 
            this.labelStepSizeChange.AutoSize = true;
            this.labelStepSizeChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStepSizeChange.ForeColor = System.Drawing.Color.Red;
            this.labelStepSizeChange.Location = new System.Drawing.Point(160, 92);
            this.labelStepSizeChange.Name = "labelStepSizeChange";
            this.labelStepSizeChange.Size = new System.Drawing.Size(28, 33);
            this.labelStepSizeChange.TabIndex = 19;
            this.labelStepSizeChange.Text = "*";
            this.labelStepSizeChange.Visible = false;
            // 
            // labelMinOutputChange
            // 
            this.labelMinOutputChange.AutoSize = true;
            this.labelMinOutputChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMinOutputChange.ForeColor = System.Drawing.Color.Red;
            this.labelMinOutputChange.Location = new System.Drawing.Point(160, 144);
            this.labelMinOutputChange.Name = "labelMinOutputChange";
            this.labelMinOutputChange.Size = new System.Drawing.Size(28, 33);
            this.labelMinOutputChange.TabIndex = 20;
            this.labelMinOutputChange.Text = "*";
            this.labelMinOutputChange.Visible = false;
            // 
            // labelMaxOutputChange1
            // 
            this.labelMaxOutputChange1.AutoSize = true;
            this.labelMaxOutputChange1.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMaxOutputChange1.ForeColor = System.Drawing.Color.Red;
            this.labelMaxOutputChange1.Location = new System.Drawing.Point(160, 196);
            this.labelMaxOutputChange1.Name = "labelMaxOutputChange1";
            this.labelMaxOutputChange1.Size = new System.Drawing.Size(28, 33);
            this.labelMaxOutputChange1.TabIndex = 21;
            this.labelMaxOutputChange1.Text = "*";
            this.labelMaxOutputChange1.Visible = false;
            // 
            // labelMaxOutputChange2
            // 
            this.labelMaxOutputChange2.AutoSize = true;
            this.labelMaxOutputChange2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMaxOutputChange2.ForeColor = System.Drawing.Color.Red;
            this.labelMaxOutputChange2.Location = new System.Drawing.Point(160, 248);
            this.labelMaxOutputChange2.Name = "labelMaxOutputChange2";
            this.labelMaxOutputChange2.Size = new System.Drawing.Size(28, 33);
            this.labelMaxOutputChange2.TabIndex = 22;
            this.labelMaxOutputChange2.Text = "*";
            this.labelMaxOutputChange2.Visible = false;
            // 
            // labelMaxOutputChange3
            // 
            this.labelMaxOutputChange3.AutoSize = true;
            this.labelMaxOutputChange3.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMaxOutputChange3.ForeColor = System.Drawing.Color.Red;
            this.labelMaxOutputChange3.Location = new System.Drawing.Point(160, 300);
            this.labelMaxOutputChange3.Name = "labelMaxOutputChange3";
            this.labelMaxOutputChange3.Size = new System.Drawing.Size(28, 33);
            this.labelMaxOutputChange3.TabIndex = 23;
            this.labelMaxOutputChange3.Text = "*";
            this.labelMaxOutputChange3.Visible = false;
            // 
            // labelOpFormatChange
            // 
            this.labelOpFormatChange.AutoSize = true;
            this.labelOpFormatChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOpFormatChange.ForeColor = System.Drawing.Color.Red;
            this.labelOpFormatChange.Location = new System.Drawing.Point(160, 420);
            this.labelOpFormatChange.Name = "labelOpFormatChange";
            this.labelOpFormatChange.Size = new System.Drawing.Size(28, 33);
            this.labelOpFormatChange.TabIndex = 24;
            this.labelOpFormatChange.Text = "*";
            this.labelOpFormatChange.Visible = false;
            // 
            // gbCalScaleStatus
            // 
            this.gbCalScaleStatus.Controls.Add(this.lbCalSignalStable);
            this.gbCalScaleStatus.Controls.Add(this.labelSignalStable);
            this.gbCalScaleStatus.Controls.Add(this.tbNetWeight);
            this.gbCalScaleStatus.Controls.Add(this.label17);
            this.gbCalScaleStatus.Controls.Add(this.tbGrossWeight);
            this.gbCalScaleStatus.Controls.Add(this.label18);
            this.gbCalScaleStatus.Controls.Add(this.tbAdcSample);
            this.gbCalScaleStatus.Controls.Add(this.lbUnderOver);
            this.gbCalScaleStatus.Controls.Add(this.label19);
            this.gbCalScaleStatus.Location = new System.Drawing.Point(475, 13);
            this.gbCalScaleStatus.Name = "gbCalScaleStatus";
            this.gbCalScaleStatus.Size = new System.Drawing.Size(290, 220);
            this.gbCalScaleStatus.TabIndex = 9;
            this.gbCalScaleStatus.TabStop = false;
            this.gbCalScaleStatus.Text = "  Scale Status  ";
            // 
            // lbCalSignalStable
            // 
            this.lbCalSignalStable.AutoSize = true;
            this.lbCalSignalStable.Location = new System.Drawing.Point(164, 148);
            this.lbCalSignalStable.Name = "lbCalSignalStable";
            this.lbCalSignalStable.Size = new System.Drawing.Size(100, 17);
            this.lbCalSignalStable.TabIndex = 0;
            this.lbCalSignalStable.Text = "Signal stable";
            // 
            // labelSignalStable
            // 
            this.labelSignalStable.AutoSize = true;
            this.labelSignalStable.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.labelSignalStable.ForeColor = System.Drawing.Color.Silver;
            this.labelSignalStable.Location = new System.Drawing.Point(135, 147);
            this.labelSignalStable.Name = "labelSignalStable";
            this.labelSignalStable.Size = new System.Drawing.Size(25, 19);
            this.labelSignalStable.TabIndex = 1;
            this.labelSignalStable.Text = "n";
            // 
            // tbNetWeight
            // 
            this.tbNetWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbNetWeight.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNetWeight.Location = new System.Drawing.Point(125, 31);
            this.tbNetWeight.Name = "tbNetWeight";
            this.tbNetWeight.ReadOnly = true;
            this.tbNetWeight.Size = new System.Drawing.Size(142, 32);
            this.tbNetWeight.TabIndex = 2;
            this.tbNetWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(39, 38);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(85, 17);
            this.label17.TabIndex = 3;
            this.label17.Text = "Net weight:";
            // 
            // tbGrossWeight
            // 
            this.tbGrossWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbGrossWeight.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGrossWeight.Location = new System.Drawing.Point(125, 67);
            this.tbGrossWeight.Name = "tbGrossWeight";
            this.tbGrossWeight.ReadOnly = true;
            this.tbGrossWeight.Size = new System.Drawing.Size(142, 32);
            this.tbGrossWeight.TabIndex = 4;
            this.tbGrossWeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(23, 74);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 17);
            this.label18.TabIndex = 5;
            this.label18.Text = "Gross weight:";
            // 
            // tbAdcSample
            // 
            this.tbAdcSample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAdcSample.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAdcSample.Location = new System.Drawing.Point(125, 105);
            this.tbAdcSample.Name = "tbAdcSample";
            this.tbAdcSample.ReadOnly = true;
            this.tbAdcSample.Size = new System.Drawing.Size(142, 32);
            this.tbAdcSample.TabIndex = 6;
            this.tbAdcSample.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbUnderOver
            // 
            this.lbUnderOver.AutoSize = true;
            this.lbUnderOver.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbUnderOver.ForeColor = System.Drawing.Color.DarkRed;
            this.lbUnderOver.Location = new System.Drawing.Point(27, 178);
            this.lbUnderOver.Name = "lbUnderOver";
            this.lbUnderOver.Size = new System.Drawing.Size(254, 32);
            this.lbUnderOver.TabIndex = 7;
            this.lbUnderOver.Text = "<Under> is set by the Min Output (CI)\r\n<Over> is set by the Max Output (CM)";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(29, 112);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(85, 17);
            this.label19.TabIndex = 8;
            this.label19.Text = "ADC counts:";
            // 
            // gbTareOptions
            // 
            this.gbTareOptions.Controls.Add(this.mtbSP);
            this.gbTareOptions.Controls.Add(this.pnlTareOptions);
            this.gbTareOptions.Controls.Add(this.lbSP);
            this.gbTareOptions.Controls.Add(this.lbSPchange);
            this.gbTareOptions.Location = new System.Drawing.Point(249, 240);
            this.gbTareOptions.Name = "gbTareOptions";
            this.gbTareOptions.Size = new System.Drawing.Size(214, 193);
            this.gbTareOptions.TabIndex = 10;
            this.gbTareOptions.TabStop = false;
            this.gbTareOptions.Text = "  Tare Options  ";
            // 
            // mtbSP
            // 
            this.mtbSP.Location = new System.Drawing.Point(12, 44);
            this.mtbSP.Name = "mtbSP";
            this.mtbSP.Size = new System.Drawing.Size(144, 25);
            this.mtbSP.TabIndex = 0;
            // 
            // pnlTareOptions
            // 
            this.pnlTareOptions.Controls.Add(this.cbClearPresetTare);
            this.pnlTareOptions.Controls.Add(this.cbTN);
            this.pnlTareOptions.Controls.Add(this.cbNegTare);
            this.pnlTareOptions.Controls.Add(this.labelNvTareChange);
            this.pnlTareOptions.Controls.Add(this.labelTareModeChange);
            this.pnlTareOptions.Controls.Add(this.label14);
            this.pnlTareOptions.Location = new System.Drawing.Point(4, 75);
            this.pnlTareOptions.Name = "pnlTareOptions";
            this.pnlTareOptions.Size = new System.Drawing.Size(205, 110);
            this.pnlTareOptions.TabIndex = 1;
        }

        /// <summary>
        /// End of the CAN terminal's command box, then the save / restore, comms and trigger pages.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.tbCanWriteData.Name = "tbCanWriteData";
            this.tbCanWriteData.Size = new System.Drawing.Size(147, 26);
            this.tbCanWriteData.TabIndex = 21;
            // 
            // btnCanTermRead
            // 
            this.btnCanTermRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCanTermRead.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermRead.Location = new System.Drawing.Point(12, 349);
            this.btnCanTermRead.Name = "btnCanTermRead";
            this.btnCanTermRead.Size = new System.Drawing.Size(85, 30);
            this.btnCanTermRead.TabIndex = 20;
            this.btnCanTermRead.Text = "Read";
            this.btnCanTermRead.UseVisualStyleBackColor = true;
            this.btnCanTermRead.Click += new System.EventHandler(this.btnCanTermRead_Click);
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(108, 356);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(41, 17);
            this.label13.TabIndex = 24;
            this.label13.Text = "Data:";
            // 
            // tpSaveRestoreSettings
            // 
            this.tpSaveRestoreSettings.BackColor = System.Drawing.Color.Silver;
            this.tpSaveRestoreSettings.Controls.Add(this.label6);
            this.tpSaveRestoreSettings.Controls.Add(this.label3);
            this.tpSaveRestoreSettings.Controls.Add(this.tabControlSaveRestoreLogs);
            this.tpSaveRestoreSettings.Controls.Add(this.tabControlSaveRestore);
            this.tpSaveRestoreSettings.Controls.Add(this.btnFileSaveAs);
            this.tpSaveRestoreSettings.Controls.Add(this.btnFileBrowse);
            this.tpSaveRestoreSettings.Controls.Add(this.btnDeviceWrite);
            this.tpSaveRestoreSettings.Controls.Add(this.btnDeviceRead);
            this.tpSaveRestoreSettings.Controls.Add(this.txbReadFrom);
            this.tpSaveRestoreSettings.Controls.Add(this.txbFileNameRead);
            this.tpSaveRestoreSettings.Controls.Add(this.cmbDeviceWrite);
            this.tpSaveRestoreSettings.Controls.Add(this.lbFileWrite);
            this.tpSaveRestoreSettings.Controls.Add(this.cmbDeviceRead);
            this.tpSaveRestoreSettings.Controls.Add(this.lbDeviceWrite);
            this.tpSaveRestoreSettings.Controls.Add(this.lbFileRead);
            this.tpSaveRestoreSettings.Controls.Add(this.lbReadFrom);
            this.tpSaveRestoreSettings.Controls.Add(this.lbDeviceRead);
            this.tpSaveRestoreSettings.Controls.Add(this.ckb_Device_Save_To_NVM);
            this.tpSaveRestoreSettings.Location = new System.Drawing.Point(4, 26);
            this.tpSaveRestoreSettings.Name = "tpSaveRestoreSettings";
            this.tpSaveRestoreSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpSaveRestoreSettings.Size = new System.Drawing.Size(1130, 640);
            this.tpSaveRestoreSettings.TabIndex = 4;
            this.tpSaveRestoreSettings.Text = " Save / Restore ";
            this.tpSaveRestoreSettings.Enter += new System.EventHandler(this.tpSaveRestoreSettings_Enter);
            this.tpSaveRestoreSettings.Leave += new System.EventHandler(this.tpSaveRestoreSettings_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(520, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(152, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "Write parameters to:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(159, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = "Read parameters from:";
            // 
            // tabControlSaveRestoreLogs
            // 
            this.tabControlSaveRestoreLogs.Controls.Add(this.tabPageSaveRestoreScript);
            this.tabControlSaveRestoreLogs.Controls.Add(this.tabPageSaveRestoreErrors);
            this.tabControlSaveRestoreLogs.Controls.Add(this.tabPageSaveRestoreParamsWritten);
            this.tabControlSaveRestoreLogs.Location = new System.Drawing.Point(520, 150);
            this.tabControlSaveRestoreLogs.Name = "tabControlSaveRestoreLogs";
            this.tabControlSaveRestoreLogs.SelectedIndex = 0;
            this.tabControlSaveRestoreLogs.Size = new System.Drawing.Size(545, 480);
            this.tabControlSaveRestoreLogs.TabIndex = 2;
            // 
            // tabPageSaveRestoreScript
            // 
            this.tabPageSaveRestoreScript.Controls.Add(this.txbScriptText);
            this.tabPageSaveRestoreScript.Location = new System.Drawing.Point(4, 26);
            this.tabPageSaveRestoreScript.Name = "tabPageSaveRestoreScript";
            this.tabPageSaveRestoreScript.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSaveRestoreScript.Size = new System.Drawing.Size(537, 450);
            this.tabPageSaveRestoreScript.TabIndex = 0;
            this.tabPageSaveRestoreScript.Text = "Script";
            this.tabPageSaveRestoreScript.UseVisualStyleBackColor = true;
            // 
            // txbScriptText
            // 
            this.txbScriptText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txbScriptText.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbScriptText.Location = new System.Drawing.Point(3, 3);
            this.txbScriptText.Multiline = true;
            this.txbScriptText.Name = "txbScriptText";
            this.txbScriptText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txbScriptText.Size = new System.Drawing.Size(531, 444);
            this.txbScriptText.TabIndex = 0;
            this.txbScriptText.WordWrap = false;
            // 
            // tabPageSaveRestoreErrors
            // 
            this.tabPageSaveRestoreErrors.Controls.Add(this.txbScriptErrorText);
            this.tabPageSaveRestoreErrors.Location = new System.Drawing.Point(4, 26);
            this.tabPageSaveRestoreErrors.Name = "tabPageSaveRestoreErrors";
            this.tabPageSaveRestoreErrors.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSaveRestoreErrors.Size = new System.Drawing.Size(537, 450);
            this.tabPageSaveRestoreErrors.TabIndex = 1;
            this.tabPageSaveRestoreErrors.Text = "Errors";
            this.tabPageSaveRestoreErrors.UseVisualStyleBackColor = true;
            // 
            // txbScriptErrorText
            // 
            this.txbScriptErrorText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txbScriptErrorText.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbScriptErrorText.Location = new System.Drawing.Point(3, 3);
            this.txbScriptErrorText.Multiline = true;
            this.txbScriptErrorText.Name = "txbScriptErrorText";
            this.txbScriptErrorText.ReadOnly = true;
            this.txbScriptErrorText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txbScriptErrorText.Size = new System.Drawing.Size(531, 444);
            this.txbScriptErrorText.TabIndex = 0;
            this.txbScriptErrorText.WordWrap = false;
            // 
            // tabPageSaveRestoreParamsWritten
            // 
            this.tabPageSaveRestoreParamsWritten.Controls.Add(this.tbParamsWrittenLog);
            this.tabPageSaveRestoreParamsWritten.Location = new System.Drawing.Point(4, 26);
            this.tabPageSaveRestoreParamsWritten.Name = "tabPageSaveRestoreParamsWritten";
            this.tabPageSaveRestoreParamsWritten.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSaveRestoreParamsWritten.Size = new System.Drawing.Size(537, 450);
            this.tabPageSaveRestoreParamsWritten.TabIndex = 2;
            this.tabPageSaveRestoreParamsWritten.Text = "Parameters written";
            this.tabPageSaveRestoreParamsWritten.UseVisualStyleBackColor = true;
            // 
            // tbParamsWrittenLog
            // 
            this.tbParamsWrittenLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbParamsWrittenLog.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbParamsWrittenLog.Location = new System.Drawing.Point(3, 3);
            this.tbParamsWrittenLog.Multiline = true;
            this.tbParamsWrittenLog.Name = "tbParamsWrittenLog";
            this.tbParamsWrittenLog.ReadOnly = true;
            this.tbParamsWrittenLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbParamsWrittenLog.Size = new System.Drawing.Size(531, 444);
            this.tbParamsWrittenLog.TabIndex = 0;
            this.tbParamsWrittenLog.WordWrap = false;
            // 
            // tabControlSaveRestore
            // 
            this.tabControlSaveRestore.Controls.Add(this.tpEM100SaveRestore);
            this.tabControlSaveRestore.Controls.Add(this.tpTR2CatalogSaveRestore);
            this.tabControlSaveRestore.Location = new System.Drawing.Point(12, 150);
            this.tabControlSaveRestore.Name = "tabControlSaveRestore";
            this.tabControlSaveRestore.SelectedIndex = 0;
            this.tabControlSaveRestore.Size = new System.Drawing.Size(490, 480);
            this.tabControlSaveRestore.TabIndex = 3;
            // 
            // tpEM100SaveRestore
            // 
            this.tpEM100SaveRestore.BackColor = System.Drawing.Color.Silver;
            this.tpEM100SaveRestore.Controls.Add(this.gbEM100_SaveRestore);
            this.tpEM100SaveRestore.Location = new System.Drawing.Point(4, 26);
            this.tpEM100SaveRestore.Name = "tpEM100SaveRestore";
            this.tpEM100SaveRestore.Padding = new System.Windows.Forms.Padding(3);
            this.tpEM100SaveRestore.Size = new System.Drawing.Size(482, 450);
            this.tpEM100SaveRestore.TabIndex = 0;
            this.tpEM100SaveRestore.Text = "EM100";
            // 
            // gbEM100_SaveRestore
            // 
            this.gbEM100_SaveRestore.Controls.Add(this.ckb_EM100_Select_All);
            this.gbEM100_SaveRestore.Controls.Add(this.ckb_EM100F_Filling_Params);
            this.gbEM100_SaveRestore.Controls.Add(this.ckb_EM100A_Sync_Params);
            this.gbEM100_SaveRestore.Controls.Add(this.ckb_EM100C_ReTrigger_Params);
            this.gbEM100_SaveRestore.Controls.Add(this.ckb_EM100_7_Trigger_Params);
            this.gbEM100_SaveRestore.Controls.Add(this.ckb_EM100_6_CAN_Params);
            this.gbEM100_SaveRestore.Controls.Add(this.ckb_EM100_5_SerialComms_Params);
            this.gbEM100_SaveRestore.Controls.Add(this.ckb_EM100_4_SetPoint_Params);
            this.gbEM100_SaveRestore.Controls.Add(this.ckb_EM100_3_eCal_Params);
            this.gbEM100_SaveRestore.Controls.Add(this.ckb_EM100_2_Motion_Params);
            this.gbEM100_SaveRestore.Controls.Add(this.ckb_EM100_1_Cal_Params);
            this.gbEM100_SaveRestore.Enabled = false;
            this.gbEM100_SaveRestore.Location = new System.Drawing.Point(10, 10);
            this.gbEM100_SaveRestore.Name = "gbEM100_SaveRestore";
            this.gbEM100_SaveRestore.Size = new System.Drawing.Size(460, 425);
            this.gbEM100_SaveRestore.TabIndex = 0;
            this.gbEM100_SaveRestore.TabStop = false;
            this.gbEM100_SaveRestore.Text = "  Parameters to read / write  ";
            // 
            // ckb_EM100_Select_All
            // 
            this.ckb_EM100_Select_All.AutoSize = true;
            this.ckb_EM100_Select_All.Location = new System.Drawing.Point(20, 30);
            this.ckb_EM100_Select_All.Name = "ckb_EM100_Select_All";
            this.ckb_EM100_Select_All.Size = new System.Drawing.Size(98, 21);
            this.ckb_EM100_Select_All.TabIndex = 0;
            this.ckb_EM100_Select_All.Text = "Select all";
            this.ckb_EM100_Select_All.UseVisualStyleBackColor = true;
            this.ckb_EM100_Select_All.CheckedChanged += new System.EventHandler(this.ckb_EM100_Select_All_CheckedChanged);
            // 
            // ckb_EM100F_Filling_Params
            // 
            this.ckb_EM100F_Filling_Params.AutoSize = true;
            this.ckb_EM100F_Filling_Params.Location = new System.Drawing.Point(20, 360);
            this.ckb_EM100F_Filling_Params.Name = "ckb_EM100F_Filling_Params";
            this.ckb_EM100F_Filling_Params.Size = new System.Drawing.Size(223, 21);
            this.ckb_EM100F_Filling_Params.TabIndex = 1;
            this.ckb_EM100F_Filling_Params.Text = "EM100-F: Filling parameters";
            this.ckb_EM100F_Filling_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_EM100A_Sync_Params
            // 
            this.ckb_EM100A_Sync_Params.AutoSize = true;
            this.ckb_EM100A_Sync_Params.Location = new System.Drawing.Point(20, 296);
            this.ckb_EM100A_Sync_Params.Name = "ckb_EM100A_Sync_Params";
            this.ckb_EM100A_Sync_Params.Size = new System.Drawing.Size(283, 21);
            this.ckb_EM100A_Sync_Params.TabIndex = 2;
            this.ckb_EM100A_Sync_Params.Text = "EM100-A: Synchronisation parameters";
            this.ckb_EM100A_Sync_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_EM100C_ReTrigger_Params
            // 
            this.ckb_EM100C_ReTrigger_Params.AutoSize = true;
            this.ckb_EM100C_ReTrigger_Params.Location = new System.Drawing.Point(20, 328);
            this.ckb_EM100C_ReTrigger_Params.Name = "ckb_EM100C_ReTrigger_Params";
            this.ckb_EM100C_ReTrigger_Params.Size = new System.Drawing.Size(246, 21);
            this.ckb_EM100C_ReTrigger_Params.TabIndex = 3;
            this.ckb_EM100C_ReTrigger_Params.Text = "EM100-C: Re-Trigger parameters";
            this.ckb_EM100C_ReTrigger_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_EM100_7_Trigger_Params
            // 
            this.ckb_EM100_7_Trigger_Params.AutoSize = true;
            this.ckb_EM100_7_Trigger_Params.Location = new System.Drawing.Point(20, 264);
            this.ckb_EM100_7_Trigger_Params.Name = "ckb_EM100_7_Trigger_Params";
            this.ckb_EM100_7_Trigger_Params.Size = new System.Drawing.Size(179, 21);
            this.ckb_EM100_7_Trigger_Params.TabIndex = 4;
            this.ckb_EM100_7_Trigger_Params.Text = "7. Trigger parameters";
            this.ckb_EM100_7_Trigger_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_EM100_6_CAN_Params
            // 
            this.ckb_EM100_6_CAN_Params.AutoSize = true;
            this.ckb_EM100_6_CAN_Params.Location = new System.Drawing.Point(20, 232);
            this.ckb_EM100_6_CAN_Params.Name = "ckb_EM100_6_CAN_Params";
            this.ckb_EM100_6_CAN_Params.Size = new System.Drawing.Size(172, 21);
            this.ckb_EM100_6_CAN_Params.TabIndex = 5;
            this.ckb_EM100_6_CAN_Params.Text = "6. CANbus parameters";
            this.ckb_EM100_6_CAN_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_EM100_5_SerialComms_Params
            // 
            this.ckb_EM100_5_SerialComms_Params.AutoSize = true;
            this.ckb_EM100_5_SerialComms_Params.Location = new System.Drawing.Point(20, 200);
            this.ckb_EM100_5_SerialComms_Params.Name = "ckb_EM100_5_SerialComms_Params";
            this.ckb_EM100_5_SerialComms_Params.Size = new System.Drawing.Size(216, 21);
            this.ckb_EM100_5_SerialComms_Params.TabIndex = 6;
            this.ckb_EM100_5_SerialComms_Params.Text = "5. Serial comms parameters";
            this.ckb_EM100_5_SerialComms_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_EM100_4_SetPoint_Params
            // 
            this.ckb_EM100_4_SetPoint_Params.AutoSize = true;
            this.ckb_EM100_4_SetPoint_Params.Location = new System.Drawing.Point(20, 168);
            this.ckb_EM100_4_SetPoint_Params.Name = "ckb_EM100_4_SetPoint_Params";
            this.ckb_EM100_4_SetPoint_Params.Size = new System.Drawing.Size(194, 21);
            this.ckb_EM100_4_SetPoint_Params.TabIndex = 7;
            this.ckb_EM100_4_SetPoint_Params.Text = "4. Set-point parameters";
            this.ckb_EM100_4_SetPoint_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_EM100_3_eCal_Params
            // 
            this.ckb_EM100_3_eCal_Params.AutoCheck = false;
            this.ckb_EM100_3_eCal_Params.AutoSize = true;
            this.ckb_EM100_3_eCal_Params.Location = new System.Drawing.Point(20, 136);
            this.ckb_EM100_3_eCal_Params.Name = "ckb_EM100_3_eCal_Params";
            this.ckb_EM100_3_eCal_Params.Size = new System.Drawing.Size(408, 21);
            this.ckb_EM100_3_eCal_Params.TabIndex = 8;
            this.ckb_EM100_3_eCal_Params.Text = "3. eCal parameters (overwrites the user calibration)";
            this.ckb_EM100_3_eCal_Params.UseVisualStyleBackColor = true;
            this.ckb_EM100_3_eCal_Params.Click += new System.EventHandler(this.ckb_EM100_3_eCal_Params_Click);
            // 
            // ckb_EM100_2_Motion_Params
            // 
            this.ckb_EM100_2_Motion_Params.AutoSize = true;
            this.ckb_EM100_2_Motion_Params.Location = new System.Drawing.Point(20, 104);
            this.ckb_EM100_2_Motion_Params.Name = "ckb_EM100_2_Motion_Params";
            this.ckb_EM100_2_Motion_Params.Size = new System.Drawing.Size(253, 21);
            this.ckb_EM100_2_Motion_Params.TabIndex = 9;
            this.ckb_EM100_2_Motion_Params.Text = "2. Filter and motion parameters";
            this.ckb_EM100_2_Motion_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_EM100_1_Cal_Params
            // 
            this.ckb_EM100_1_Cal_Params.AutoSize = true;
            this.ckb_EM100_1_Cal_Params.Location = new System.Drawing.Point(20, 72);
            this.ckb_EM100_1_Cal_Params.Name = "ckb_EM100_1_Cal_Params";
            this.ckb_EM100_1_Cal_Params.Size = new System.Drawing.Size(209, 21);
            this.ckb_EM100_1_Cal_Params.TabIndex = 10;
            this.ckb_EM100_1_Cal_Params.Text = "1. Calibration parameters";
            this.ckb_EM100_1_Cal_Params.UseVisualStyleBackColor = true;
            // 
            // tpTR2CatalogSaveRestore
            // 
            this.tpTR2CatalogSaveRestore.BackColor = System.Drawing.Color.Silver;
            this.tpTR2CatalogSaveRestore.Controls.Add(this.gbTR2_SaveRestore);
            this.tpTR2CatalogSaveRestore.Location = new System.Drawing.Point(4, 26);
            this.tpTR2CatalogSaveRestore.Name = "tpTR2CatalogSaveRestore";
            this.tpTR2CatalogSaveRestore.Padding = new System.Windows.Forms.Padding(3);
            this.tpTR2CatalogSaveRestore.Size = new System.Drawing.Size(482, 450);
            this.tpTR2CatalogSaveRestore.TabIndex = 1;
            this.tpTR2CatalogSaveRestore.Text = "TR2";
            // 
            // gbTR2_SaveRestore
            // 
            this.gbTR2_SaveRestore.Controls.Add(this.ckb_TR2_1_Cal_Params);
            this.gbTR2_SaveRestore.Controls.Add(this.ckb_TR2_UserData_Params);
            this.gbTR2_SaveRestore.Controls.Add(this.ckb_TR2_Select_All);
            this.gbTR2_SaveRestore.Controls.Add(this.ckb_TR2_LoadcellMinCurrent_Params);
            this.gbTR2_SaveRestore.Controls.Add(this.ckb_TR2_CANbus_Params);
            this.gbTR2_SaveRestore.Controls.Add(this.ckb_TR2_2_Motion_Params);
            this.gbTR2_SaveRestore.Controls.Add(this.ckb_TR2_Gravity_Params);
            this.gbTR2_SaveRestore.Enabled = false;
            this.gbTR2_SaveRestore.Location = new System.Drawing.Point(10, 10);
            this.gbTR2_SaveRestore.Name = "gbTR2_SaveRestore";
            this.gbTR2_SaveRestore.Size = new System.Drawing.Size(460, 425);
            this.gbTR2_SaveRestore.TabIndex = 0;
            this.gbTR2_SaveRestore.TabStop = false;
            this.gbTR2_SaveRestore.Text = "  Parameters to read / write  ";
            // 
            // ckb_TR2_1_Cal_Params
            // 
            this.ckb_TR2_1_Cal_Params.AutoSize = true;
            this.ckb_TR2_1_Cal_Params.Location = new System.Drawing.Point(20, 72);
            this.ckb_TR2_1_Cal_Params.Name = "ckb_TR2_1_Cal_Params";
            this.ckb_TR2_1_Cal_Params.Size = new System.Drawing.Size(209, 21);
            this.ckb_TR2_1_Cal_Params.TabIndex = 0;
            this.ckb_TR2_1_Cal_Params.Text = "1. Calibration parameters";
            this.ckb_TR2_1_Cal_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_TR2_UserData_Params
            // 
            this.ckb_TR2_UserData_Params.AutoSize = true;
            this.ckb_TR2_UserData_Params.Location = new System.Drawing.Point(20, 232);
            this.ckb_TR2_UserData_Params.Name = "ckb_TR2_UserData_Params";
            this.ckb_TR2_UserData_Params.Size = new System.Drawing.Size(90, 21);
            this.ckb_TR2_UserData_Params.TabIndex = 1;
            this.ckb_TR2_UserData_Params.Text = "User data";
            this.ckb_TR2_UserData_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_TR2_Select_All
            // 
            this.ckb_TR2_Select_All.AutoSize = true;
            this.ckb_TR2_Select_All.Location = new System.Drawing.Point(20, 30);
            this.ckb_TR2_Select_All.Name = "ckb_TR2_Select_All";
            this.ckb_TR2_Select_All.Size = new System.Drawing.Size(98, 21);
            this.ckb_TR2_Select_All.TabIndex = 2;
            this.ckb_TR2_Select_All.Text = "Select all";
            this.ckb_TR2_Select_All.UseVisualStyleBackColor = true;
            this.ckb_TR2_Select_All.CheckedChanged += new System.EventHandler(this.ckb_TR2_Select_All_CheckedChanged);
            // 
            // ckb_TR2_LoadcellMinCurrent_Params
            // 
            this.ckb_TR2_LoadcellMinCurrent_Params.AutoSize = true;
            this.ckb_TR2_LoadcellMinCurrent_Params.Location = new System.Drawing.Point(20, 200);
            this.ckb_TR2_LoadcellMinCurrent_Params.Name = "ckb_TR2_LoadcellMinCurrent_Params";
            this.ckb_TR2_LoadcellMinCurrent_Params.Size = new System.Drawing.Size(209, 21);
            this.ckb_TR2_LoadcellMinCurrent_Params.TabIndex = 3;
            this.ckb_TR2_LoadcellMinCurrent_Params.Text = "Minimum load cell current";
            this.ckb_TR2_LoadcellMinCurrent_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_TR2_CANbus_Params
            // 
            this.ckb_TR2_CANbus_Params.AutoSize = true;
            this.ckb_TR2_CANbus_Params.Location = new System.Drawing.Point(20, 168);
            this.ckb_TR2_CANbus_Params.Name = "ckb_TR2_CANbus_Params";
            this.ckb_TR2_CANbus_Params.Size = new System.Drawing.Size(149, 21);
            this.ckb_TR2_CANbus_Params.TabIndex = 4;
            this.ckb_TR2_CANbus_Params.Text = "CANbus parameters";
            this.ckb_TR2_CANbus_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_TR2_2_Motion_Params
            // 
            this.ckb_TR2_2_Motion_Params.AutoSize = true;
            this.ckb_TR2_2_Motion_Params.Location = new System.Drawing.Point(20, 104);
            this.ckb_TR2_2_Motion_Params.Name = "ckb_TR2_2_Motion_Params";
            this.ckb_TR2_2_Motion_Params.Size = new System.Drawing.Size(253, 21);
            this.ckb_TR2_2_Motion_Params.TabIndex = 5;
            this.ckb_TR2_2_Motion_Params.Text = "2. Filter and motion parameters";
            this.ckb_TR2_2_Motion_Params.UseVisualStyleBackColor = true;
            // 
            // ckb_TR2_Gravity_Params
            // 
            this.ckb_TR2_Gravity_Params.AutoSize = true;
            this.ckb_TR2_Gravity_Params.Location = new System.Drawing.Point(20, 136);
            this.ckb_TR2_Gravity_Params.Name = "ckb_TR2_Gravity_Params";
            this.ckb_TR2_Gravity_Params.Size = new System.Drawing.Size(157, 21);
            this.ckb_TR2_Gravity_Params.TabIndex = 6;
            this.ckb_TR2_Gravity_Params.Text = "Gravity parameters";
            this.ckb_TR2_Gravity_Params.UseVisualStyleBackColor = true;
            // 
            // btnFileSaveAs
            // 
            this.btnFileSaveAs.Location = new System.Drawing.Point(598, 104);
            this.btnFileSaveAs.Name = "btnFileSaveAs";
            this.btnFileSaveAs.Size = new System.Drawing.Size(160, 30);
            this.btnFileSaveAs.TabIndex = 4;
            this.btnFileSaveAs.Text = "Save As ...";
            this.btnFileSaveAs.UseVisualStyleBackColor = true;
            this.btnFileSaveAs.Click += new System.EventHandler(this.btnFileSaveAs_Click);
            // 
            // btnFileBrowse
            // 
            this.btnFileBrowse.Location = new System.Drawing.Point(390, 74);
            this.btnFileBrowse.Name = "btnFileBrowse";
            this.btnFileBrowse.Size = new System.Drawing.Size(110, 30);
            this.btnFileBrowse.TabIndex = 5;
            this.btnFileBrowse.Text = "Browse ...";
            this.btnFileBrowse.UseVisualStyleBackColor = true;
            this.btnFileBrowse.Click += new System.EventHandler(this.btnFileBrowse_Click);
            // 
            // btnDeviceWrite
            // 
            this.btnDeviceWrite.Enabled = false;
            this.btnDeviceWrite.Location = new System.Drawing.Point(908, 36);
            this.btnDeviceWrite.Name = "btnDeviceWrite";
            this.btnDeviceWrite.Size = new System.Drawing.Size(110, 30);
            this.btnDeviceWrite.TabIndex = 6;
            this.btnDeviceWrite.Text = "Write";
            this.btnDeviceWrite.UseVisualStyleBackColor = true;
            this.btnDeviceWrite.Click += new System.EventHandler(this.btnDeviceWrite_Click);
            // 
            // btnDeviceRead
            // 
            this.btnDeviceRead.Enabled = false;
            this.btnDeviceRead.Location = new System.Drawing.Point(390, 36);
            this.btnDeviceRead.Name = "btnDeviceRead";
            this.btnDeviceRead.Size = new System.Drawing.Size(110, 30);
            this.btnDeviceRead.TabIndex = 7;
            this.btnDeviceRead.Text = "Read";
            this.btnDeviceRead.UseVisualStyleBackColor = true;
            this.btnDeviceRead.Click += new System.EventHandler(this.btnDeviceRead_Click);
            // 
            // txbReadFrom
            // 
            this.txbReadFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbReadFrom.Location = new System.Drawing.Point(100, 115);
            this.txbReadFrom.Name = "txbReadFrom";
            this.txbReadFrom.ReadOnly = true;
            this.txbReadFrom.Size = new System.Drawing.Size(400, 25);
            this.txbReadFrom.TabIndex = 8;
            // 
            // txbFileNameRead
            // 
            this.txbFileNameRead.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbFileNameRead.Location = new System.Drawing.Point(100, 77);
            this.txbFileNameRead.Name = "txbFileNameRead";
            this.txbFileNameRead.ReadOnly = true;
            this.txbFileNameRead.Size = new System.Drawing.Size(280, 25);
            this.txbFileNameRead.TabIndex = 9;
            // 
            // cmbDeviceWrite
            // 
            this.cmbDeviceWrite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceWrite.FormattingEnabled = true;
            this.cmbDeviceWrite.Location = new System.Drawing.Point(598, 38);
            this.cmbDeviceWrite.Name = "cmbDeviceWrite";
            this.cmbDeviceWrite.Size = new System.Drawing.Size(300, 25);
            this.cmbDeviceWrite.TabIndex = 10;
            this.cmbDeviceWrite.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceWrite_SelectedIndexChanged);
            // 
            // lbFileWrite
            // 
            this.lbFileWrite.AutoSize = true;
            this.lbFileWrite.Location = new System.Drawing.Point(532, 110);
            this.lbFileWrite.Name = "lbFileWrite";
            this.lbFileWrite.Size = new System.Drawing.Size(41, 17);
            this.lbFileWrite.TabIndex = 11;
            this.lbFileWrite.Text = "File:";
            // 
            // cmbDeviceRead
            // 
            this.cmbDeviceRead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceRead.FormattingEnabled = true;
            this.cmbDeviceRead.Location = new System.Drawing.Point(100, 38);
            this.cmbDeviceRead.Name = "cmbDeviceRead";
            this.cmbDeviceRead.Size = new System.Drawing.Size(280, 25);
            this.cmbDeviceRead.TabIndex = 12;
            this.cmbDeviceRead.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceRead_SelectedIndexChanged);
            // 
            // lbDeviceWrite
            // 
            this.lbDeviceWrite.AutoSize = true;
            this.lbDeviceWrite.Location = new System.Drawing.Point(532, 42);
            this.lbDeviceWrite.Name = "lbDeviceWrite";
            this.lbDeviceWrite.Size = new System.Drawing.Size(55, 17);
            this.lbDeviceWrite.TabIndex = 13;
            this.lbDeviceWrite.Text = "Device:";
            // 
            // lbFileRead
            // 
            this.lbFileRead.AutoSize = true;
            this.lbFileRead.Location = new System.Drawing.Point(24, 80);
            this.lbFileRead.Name = "lbFileRead";
            this.lbFileRead.Size = new System.Drawing.Size(41, 17);
            this.lbFileRead.TabIndex = 14;
            this.lbFileRead.Text = "File:";
            // 
            // lbReadFrom
            // 
            this.lbReadFrom.AutoSize = true;
            this.lbReadFrom.Location = new System.Drawing.Point(24, 118);
            this.lbReadFrom.Name = "lbReadFrom";
            this.lbReadFrom.Size = new System.Drawing.Size(78, 17);
            this.lbReadFrom.TabIndex = 15;
            this.lbReadFrom.Text = "Read from:";
            // 
            // lbDeviceRead
            // 
            this.lbDeviceRead.AutoSize = true;
            this.lbDeviceRead.Location = new System.Drawing.Point(24, 42);
            this.lbDeviceRead.Name = "lbDeviceRead";
            this.lbDeviceRead.Size = new System.Drawing.Size(55, 17);
            this.lbDeviceRead.TabIndex = 16;
            this.lbDeviceRead.Text = "Device:";
            // 
            // ckb_Device_Save_To_NVM
            // 
            this.ckb_Device_Save_To_NVM.AutoSize = true;
            this.ckb_Device_Save_To_NVM.Enabled = false;
            this.ckb_Device_Save_To_NVM.Location = new System.Drawing.Point(598, 72);
            this.ckb_Device_Save_To_NVM.Name = "ckb_Device_Save_To_NVM";
            this.ckb_Device_Save_To_NVM.Size = new System.Drawing.Size(257, 21);
            this.ckb_Device_Save_To_NVM.TabIndex = 17;
            this.ckb_Device_Save_To_NVM.Text = "Store in Non-Volatile Memory (NVM)";
            this.ckb_Device_Save_To_NVM.UseVisualStyleBackColor = true;
            // 
            // tpCommsSettings
            // 
            this.tpCommsSettings.BackColor = System.Drawing.Color.Silver;
            this.tpCommsSettings.Controls.Add(this.pnComsSave);
            this.tpCommsSettings.Controls.Add(this.gbEM100A_Sync);
            this.tpCommsSettings.Controls.Add(this.gbRS485Resistors);
            this.tpCommsSettings.Controls.Add(this.gbCANbus);
            this.tpCommsSettings.Controls.Add(this.gbSerialComs);
            this.tpCommsSettings.Location = new System.Drawing.Point(4, 26);
            this.tpCommsSettings.Name = "tpCommsSettings";
            this.tpCommsSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpCommsSettings.Size = new System.Drawing.Size(1130, 640);
            this.tpCommsSettings.TabIndex = 5;
            this.tpCommsSettings.Text = " Comms Settings ";
            this.tpCommsSettings.Enter += new System.EventHandler(this.tpCommsSettings_Enter);
            this.tpCommsSettings.Leave += new System.EventHandler(this.tpCommsSettings_Leave);
            // 
            // pnComsSave
            // 
            this.pnComsSave.Controls.Add(this.btnReadComSettings);
            this.pnComsSave.Controls.Add(this.cbComSettingsSaveToNVM);
            this.pnComsSave.Controls.Add(this.btnSendComSettings);
            this.pnComsSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnComsSave.Location = new System.Drawing.Point(0, 595);
            this.pnComsSave.Name = "pnComsSave";
            this.pnComsSave.Size = new System.Drawing.Size(1130, 45);
            this.pnComsSave.TabIndex = 0;
            // 
            // btnReadComSettings
            // 
            this.btnReadComSettings.Location = new System.Drawing.Point(515, 6);
            this.btnReadComSettings.Name = "btnReadComSettings";
            this.btnReadComSettings.Size = new System.Drawing.Size(223, 32);
            this.btnReadComSettings.TabIndex = 0;
            this.btnReadComSettings.Text = "Read data from device";
            this.btnReadComSettings.UseVisualStyleBackColor = true;
            this.btnReadComSettings.Click += new System.EventHandler(this.btnReadComSettings_Click);
            // 
            // cbComSettingsSaveToNVM
            // 
            this.cbComSettingsSaveToNVM.AutoSize = true;
            this.cbComSettingsSaveToNVM.Enabled = false;
            this.cbComSettingsSaveToNVM.Location = new System.Drawing.Point(254, 13);
            this.cbComSettingsSaveToNVM.Name = "cbComSettingsSaveToNVM";
            this.cbComSettingsSaveToNVM.Size = new System.Drawing.Size(237, 21);
            this.cbComSettingsSaveToNVM.TabIndex = 1;
            this.cbComSettingsSaveToNVM.Text = "Store in Non-Volatile Memory (NVM)";
            this.cbComSettingsSaveToNVM.UseVisualStyleBackColor = true;
            // 
            // btnSendComSettings
            // 
            this.btnSendComSettings.Enabled = false;
            this.btnSendComSettings.Location = new System.Drawing.Point(11, 6);
            this.btnSendComSettings.Name = "btnSendComSettings";
            this.btnSendComSettings.Size = new System.Drawing.Size(223, 32);
            this.btnSendComSettings.TabIndex = 2;
            this.btnSendComSettings.Text = "Send changes to device";
            this.btnSendComSettings.UseVisualStyleBackColor = true;
            this.btnSendComSettings.Click += new System.EventHandler(this.btnSendComSettings_Click);
            // 
            // gbEM100A_Sync
            // 
            this.gbEM100A_Sync.Controls.Add(this.label31);
            this.gbEM100A_Sync.Controls.Add(this.udSyncFreq);
            this.gbEM100A_Sync.Controls.Add(this.cbSyncMode);
            this.gbEM100A_Sync.Controls.Add(this.lbSyncMode);
            this.gbEM100A_Sync.Controls.Add(this.lbSyncModeChange);
            this.gbEM100A_Sync.Controls.Add(this.lbSyncFreqChange);
            this.gbEM100A_Sync.Location = new System.Drawing.Point(470, 155);
            this.gbEM100A_Sync.Name = "gbEM100A_Sync";
            this.gbEM100A_Sync.Size = new System.Drawing.Size(440, 95);
            this.gbEM100A_Sync.TabIndex = 1;
            this.gbEM100A_Sync.TabStop = false;
            this.gbEM100A_Sync.Text = "  EM100-A Synchronisation  ";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(15, 66);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(233, 17);
            this.label31.TabIndex = 0;
            this.label31.Text = "Master Sync Frequency (Hz) SFQ:";
            // 
            // udSyncFreq
            // 
            this.udSyncFreq.Location = new System.Drawing.Point(250, 62);
            this.udSyncFreq.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.udSyncFreq.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udSyncFreq.Name = "udSyncFreq";
            this.udSyncFreq.Size = new System.Drawing.Size(150, 25);
            this.udSyncFreq.TabIndex = 1;
            this.udSyncFreq.ValueChanged += new System.EventHandler(this.udSyncFreq_ValueChanged);
            // 
            // cbSyncMode
            // 
            this.cbSyncMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSyncMode.FormattingEnabled = true;
            this.cbSyncMode.Items.AddRange(new object[] {
            "0 = Off",
            "1 = Master",
            "2 = Slave"});
            this.cbSyncMode.Location = new System.Drawing.Point(250, 30);
            this.cbSyncMode.Name = "cbSyncMode";
            this.cbSyncMode.Size = new System.Drawing.Size(150, 25);
            this.cbSyncMode.TabIndex = 2;
            this.cbSyncMode.SelectedIndexChanged += new System.EventHandler(this.cbSyncMode_SelectedIndexChanged);
            // 
            // lbSyncMode
            // 
            this.lbSyncMode.AutoSize = true;
            this.lbSyncMode.Location = new System.Drawing.Point(15, 34);
            this.lbSyncMode.Name = "lbSyncMode";
            this.lbSyncMode.Size = new System.Drawing.Size(115, 17);
            this.lbSyncMode.TabIndex = 3;
            this.lbSyncMode.Text = "Sync Mode SYNC:";
            // 
            // lbSyncModeChange
            // 
            this.lbSyncModeChange.AutoSize = true;
            this.lbSyncModeChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSyncModeChange.ForeColor = System.Drawing.Color.Red;
            this.lbSyncModeChange.Location = new System.Drawing.Point(398, 26);
            this.lbSyncModeChange.Name = "lbSyncModeChange";
            this.lbSyncModeChange.Size = new System.Drawing.Size(28, 33);
            this.lbSyncModeChange.TabIndex = 4;
            this.lbSyncModeChange.Text = "*";
            this.lbSyncModeChange.Visible = false;
            // 
            // lbSyncFreqChange
            // 
            this.lbSyncFreqChange.AutoSize = true;
            this.lbSyncFreqChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSyncFreqChange.ForeColor = System.Drawing.Color.Red;
            this.lbSyncFreqChange.Location = new System.Drawing.Point(398, 58);
            this.lbSyncFreqChange.Name = "lbSyncFreqChange";
            this.lbSyncFreqChange.Size = new System.Drawing.Size(28, 33);
            this.lbSyncFreqChange.TabIndex = 5;
            this.lbSyncFreqChange.Text = "*";
            this.lbSyncFreqChange.Visible = false;
            // 
            // gbRS485Resistors
            // 
            this.gbRS485Resistors.Controls.Add(this.cbRS485TermResistor);
            this.gbRS485Resistors.Controls.Add(this.lbRS485TermResistor);
            this.gbRS485Resistors.Controls.Add(this.lbRS485BiasResistor);
            this.gbRS485Resistors.Controls.Add(this.cbRS485BiasResistor);
            this.gbRS485Resistors.Controls.Add(this.lbRS485TermResistorChange);
            this.gbRS485Resistors.Controls.Add(this.lbRS485BiasResistorChange);
            this.gbRS485Resistors.Location = new System.Drawing.Point(12, 185);
            this.gbRS485Resistors.Name = "gbRS485Resistors";
            this.gbRS485Resistors.Size = new System.Drawing.Size(440, 95);
            this.gbRS485Resistors.TabIndex = 2;
            this.gbRS485Resistors.TabStop = false;
            this.gbRS485Resistors.Text = "  RS485 Resistors  ";
            // 
            // cbRS485TermResistor
            // 
            this.cbRS485TermResistor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRS485TermResistor.FormattingEnabled = true;
            this.cbRS485TermResistor.Items.AddRange(new object[] {
            "0 = Off",
            "1 = On"});
            this.cbRS485TermResistor.Location = new System.Drawing.Point(250, 30);
            this.cbRS485TermResistor.Name = "cbRS485TermResistor";
            this.cbRS485TermResistor.Size = new System.Drawing.Size(150, 25);
            this.cbRS485TermResistor.TabIndex = 0;
            this.cbRS485TermResistor.SelectedIndexChanged += new System.EventHandler(this.cbRS485TermResistor_SelectedIndexChanged);
            // 
            // lbRS485TermResistor
            // 
            this.lbRS485TermResistor.AutoSize = true;
            this.lbRS485TermResistor.Location = new System.Drawing.Point(15, 34);
            this.lbRS485TermResistor.Name = "lbRS485TermResistor";
            this.lbRS485TermResistor.Size = new System.Drawing.Size(189, 17);
            this.lbRS485TermResistor.TabIndex = 1;
            this.lbRS485TermResistor.Text = "Termination Resistor STR:";
            // 
            // lbRS485BiasResistor
            // 
            this.lbRS485BiasResistor.AutoSize = true;
            this.lbRS485BiasResistor.Location = new System.Drawing.Point(15, 66);
            this.lbRS485BiasResistor.Name = "lbRS485BiasResistor";
            this.lbRS485BiasResistor.Size = new System.Drawing.Size(144, 17);
            this.lbRS485BiasResistor.TabIndex = 2;
            this.lbRS485BiasResistor.Text = "Bias Resistors SBR:";
            // 
            // cbRS485BiasResistor
            // 
            this.cbRS485BiasResistor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRS485BiasResistor.FormattingEnabled = true;
            this.cbRS485BiasResistor.Items.AddRange(new object[] {
            "0 = Off",
            "1 = On"});
            this.cbRS485BiasResistor.Location = new System.Drawing.Point(250, 62);
            this.cbRS485BiasResistor.Name = "cbRS485BiasResistor";
            this.cbRS485BiasResistor.Size = new System.Drawing.Size(150, 25);
            this.cbRS485BiasResistor.TabIndex = 3;
            this.cbRS485BiasResistor.SelectedIndexChanged += new System.EventHandler(this.cbRS485BiasResistor_SelectedIndexChanged);
            // 
            // lbRS485TermResistorChange
            // 
            this.lbRS485TermResistorChange.AutoSize = true;
            this.lbRS485TermResistorChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRS485TermResistorChange.ForeColor = System.Drawing.Color.Red;
            this.lbRS485TermResistorChange.Location = new System.Drawing.Point(398, 26);
            this.lbRS485TermResistorChange.Name = "lbRS485TermResistorChange";
            this.lbRS485TermResistorChange.Size = new System.Drawing.Size(28, 33);
            this.lbRS485TermResistorChange.TabIndex = 4;
            this.lbRS485TermResistorChange.Text = "*";
            this.lbRS485TermResistorChange.Visible = false;
            // 
            // lbRS485BiasResistorChange
            // 
            this.lbRS485BiasResistorChange.AutoSize = true;
            this.lbRS485BiasResistorChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRS485BiasResistorChange.ForeColor = System.Drawing.Color.Red;
            this.lbRS485BiasResistorChange.Location = new System.Drawing.Point(398, 58);
            this.lbRS485BiasResistorChange.Name = "lbRS485BiasResistorChange";
            this.lbRS485BiasResistorChange.Size = new System.Drawing.Size(28, 33);
            this.lbRS485BiasResistorChange.TabIndex = 5;
            this.lbRS485BiasResistorChange.Text = "*";
            this.lbRS485BiasResistorChange.Visible = false;
            // 
            // gbCANbus
            // 
            this.gbCANbus.Controls.Add(this.label22);
            this.gbCANbus.Controls.Add(this.cbCANbusTermResistor);
            this.gbCANbus.Controls.Add(this.cbCANbusSpeed);
            this.gbCANbus.Controls.Add(this.udCANbusAddress);
            this.gbCANbus.Controls.Add(this.lbCANbusAddressChange);
            this.gbCANbus.Controls.Add(this.lbCANbusTermResistorChange);
            this.gbCANbus.Controls.Add(this.lbCANbusSpeedChange);
            this.gbCANbus.Controls.Add(this.lbCANbusSpeed);
            this.gbCANbus.Controls.Add(this.lbCANbusAddress);
            this.gbCANbus.Location = new System.Drawing.Point(470, 12);
            this.gbCANbus.Name = "gbCANbus";
            this.gbCANbus.Size = new System.Drawing.Size(440, 130);
            this.gbCANbus.TabIndex = 3;
            this.gbCANbus.TabStop = false;
            this.gbCANbus.Text = "  CANbus  ";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(15, 98);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(189, 17);
            this.label22.TabIndex = 0;
            this.label22.Text = "Termination Resistor CTR:";
            // 
            // cbCANbusTermResistor
            // 
            this.cbCANbusTermResistor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCANbusTermResistor.FormattingEnabled = true;
            this.cbCANbusTermResistor.Items.AddRange(new object[] {
            "0 = Off",
            "1 = On"});
            this.cbCANbusTermResistor.Location = new System.Drawing.Point(250, 94);
            this.cbCANbusTermResistor.Name = "cbCANbusTermResistor";
            this.cbCANbusTermResistor.Size = new System.Drawing.Size(150, 25);
            this.cbCANbusTermResistor.TabIndex = 1;
            this.cbCANbusTermResistor.SelectedIndexChanged += new System.EventHandler(this.cbCANbusTermResistor_SelectedIndexChanged);
            // 
            // cbCANbusSpeed
            // 
            this.cbCANbusSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCANbusSpeed.FormattingEnabled = true;
            this.cbCANbusSpeed.Items.AddRange(new object[] {
            "10 kbits/sec",
            "20 kbits/sec",
            "50 kbits/sec",
            "125 kbits/sec",
            "250 kbits/sec",
            "500 kbits/sec",
            "800 kbits/sec",
            "1000 kbits/sec"});
            this.cbCANbusSpeed.Location = new System.Drawing.Point(250, 30);
            this.cbCANbusSpeed.Name = "cbCANbusSpeed";
            this.cbCANbusSpeed.Size = new System.Drawing.Size(150, 25);
            this.cbCANbusSpeed.TabIndex = 2;
            this.cbCANbusSpeed.SelectedIndexChanged += new System.EventHandler(this.cbCANbusSpeed_SelectedIndexChanged);
            // 
            // udCANbusAddress
            // 
            this.udCANbusAddress.Location = new System.Drawing.Point(250, 62);
            this.udCANbusAddress.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.udCANbusAddress.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udCANbusAddress.Name = "udCANbusAddress";
            this.udCANbusAddress.Size = new System.Drawing.Size(150, 25);
            this.udCANbusAddress.TabIndex = 3;
            this.udCANbusAddress.ValueChanged += new System.EventHandler(this.udCANbusAddress_ValueChanged);
            // 
            // lbCANbusAddressChange
            // 
            this.lbCANbusAddressChange.AutoSize = true;
            this.lbCANbusAddressChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCANbusAddressChange.ForeColor = System.Drawing.Color.Red;
            this.lbCANbusAddressChange.Location = new System.Drawing.Point(398, 58);
            this.lbCANbusAddressChange.Name = "lbCANbusAddressChange";
            this.lbCANbusAddressChange.Size = new System.Drawing.Size(28, 33);
            this.lbCANbusAddressChange.TabIndex = 4;
            this.lbCANbusAddressChange.Text = "*";
            this.lbCANbusAddressChange.Visible = false;
            // 
            // lbCANbusTermResistorChange
            // 
            this.lbCANbusTermResistorChange.AutoSize = true;
            this.lbCANbusTermResistorChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCANbusTermResistorChange.ForeColor = System.Drawing.Color.Red;
            this.lbCANbusTermResistorChange.Location = new System.Drawing.Point(398, 90);
            this.lbCANbusTermResistorChange.Name = "lbCANbusTermResistorChange";
            this.lbCANbusTermResistorChange.Size = new System.Drawing.Size(28, 33);
            this.lbCANbusTermResistorChange.TabIndex = 5;
            this.lbCANbusTermResistorChange.Text = "*";
            this.lbCANbusTermResistorChange.Visible = false;
            // 
            // lbCANbusSpeedChange
            // 
            this.lbCANbusSpeedChange.AutoSize = true;
            this.lbCANbusSpeedChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCANbusSpeedChange.ForeColor = System.Drawing.Color.Red;
            this.lbCANbusSpeedChange.Location = new System.Drawing.Point(398, 26);
            this.lbCANbusSpeedChange.Name = "lbCANbusSpeedChange";
            this.lbCANbusSpeedChange.Size = new System.Drawing.Size(28, 33);
            this.lbCANbusSpeedChange.TabIndex = 6;
            this.lbCANbusSpeedChange.Text = "*";
            this.lbCANbusSpeedChange.Visible = false;
            // 
            // lbCANbusSpeed
            // 
            this.lbCANbusSpeed.AutoSize = true;
            this.lbCANbusSpeed.Location = new System.Drawing.Point(15, 34);
            this.lbCANbusSpeed.Name = "lbCANbusSpeed";
            this.lbCANbusSpeed.Size = new System.Drawing.Size(129, 17);
            this.lbCANbusSpeed.TabIndex = 7;
            this.lbCANbusSpeed.Text = "CANbus Speed NS2:";
            // 
            // lbCANbusAddress
            // 
            this.lbCANbusAddress.AutoSize = true;
            this.lbCANbusAddress.Location = new System.Drawing.Point(15, 66);
            this.lbCANbusAddress.Name = "lbCANbusAddress";
            this.lbCANbusAddress.Size = new System.Drawing.Size(174, 17);
            this.lbCANbusAddress.TabIndex = 8;
            this.lbCANbusAddress.Text = "CANbus Node Address NA:";
            // 
            // gbSerialComs
            // 
            this.gbSerialComs.Controls.Add(this.udTxDelay);
            this.gbSerialComs.Controls.Add(this.udAddress);
            this.gbSerialComs.Controls.Add(this.cbDuplex);
            this.gbSerialComs.Controls.Add(this.lbTxDelay);
            this.gbSerialComs.Controls.Add(this.cbBaudRate);
            this.gbSerialComs.Controls.Add(this.lbAddress);
            this.gbSerialComs.Controls.Add(this.lbDuplex);
            this.gbSerialComs.Controls.Add(this.lbBaudRate);
            this.gbSerialComs.Controls.Add(this.lbBaudRateChange);
            this.gbSerialComs.Controls.Add(this.lbAddressChange);
            this.gbSerialComs.Controls.Add(this.lbDuplexChange);
            this.gbSerialComs.Controls.Add(this.lbTxDelayChange);
            this.gbSerialComs.Location = new System.Drawing.Point(12, 12);
            this.gbSerialComs.Name = "gbSerialComs";
            this.gbSerialComs.Size = new System.Drawing.Size(440, 160);
            this.gbSerialComs.TabIndex = 4;
            this.gbSerialComs.TabStop = false;
            this.gbSerialComs.Text = "  Serial Comms  ";
            // 
            // udTxDelay
            // 
            this.udTxDelay.Location = new System.Drawing.Point(250, 126);
            this.udTxDelay.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.udTxDelay.Name = "udTxDelay";
            this.udTxDelay.Size = new System.Drawing.Size(150, 25);
            this.udTxDelay.TabIndex = 0;
            this.udTxDelay.ValueChanged += new System.EventHandler(this.udTxDelay_ValueChanged);
            // 
            // udAddress
            // 
            this.udAddress.Location = new System.Drawing.Point(250, 62);
            this.udAddress.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.udAddress.Name = "udAddress";
            this.udAddress.Size = new System.Drawing.Size(150, 25);
            this.udAddress.TabIndex = 1;
            this.udAddress.ValueChanged += new System.EventHandler(this.udAddress_ValueChanged);
            // 
            // cbDuplex
            // 
            this.cbDuplex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDuplex.FormattingEnabled = true;
            this.cbDuplex.Items.AddRange(new object[] {
            "0 = Half duplex",
            "1 = Full duplex"});
            this.cbDuplex.Location = new System.Drawing.Point(250, 94);
            this.cbDuplex.Name = "cbDuplex";
            this.cbDuplex.Size = new System.Drawing.Size(150, 25);
            this.cbDuplex.TabIndex = 2;
            this.cbDuplex.SelectedIndexChanged += new System.EventHandler(this.cbDuplex_SelectedIndexChanged);
            // 
            // lbTxDelay
            // 
            this.lbTxDelay.AutoSize = true;
            this.lbTxDelay.Location = new System.Drawing.Point(15, 130);
            this.lbTxDelay.Name = "lbTxDelay";
            this.lbTxDelay.Size = new System.Drawing.Size(174, 17);
            this.lbTxDelay.TabIndex = 3;
            this.lbTxDelay.Text = "Transmit Delay (ms) TD:";
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Items.AddRange(new object[] {
            "9600 baud",
            "19200 baud",
            "38400 baud",
            "57600 baud",
            "115200 baud",
            "230400 baud",
            "460800 baud"});
            this.cbBaudRate.Location = new System.Drawing.Point(250, 30);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(150, 25);
            this.cbBaudRate.TabIndex = 4;
            this.cbBaudRate.SelectedIndexChanged += new System.EventHandler(this.cbBaudRate_SelectedIndexChanged);
            // 
            // lbAddress
            // 
            this.lbAddress.AutoSize = true;
            this.lbAddress.Location = new System.Drawing.Point(15, 66);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(137, 17);
            this.lbAddress.TabIndex = 5;
            this.lbAddress.Text = "Device Address AD:";
            // 
            // lbDuplex
            // 
            this.lbDuplex.AutoSize = true;
            this.lbDuplex.Location = new System.Drawing.Point(15, 98);
            this.lbDuplex.Name = "lbDuplex";
            this.lbDuplex.Size = new System.Drawing.Size(78, 17);
            this.lbDuplex.TabIndex = 6;
            this.lbDuplex.Text = "Duplex DX:";
            // 
            // lbBaudRate
            // 
            this.lbBaudRate.AutoSize = true;
            this.lbBaudRate.Location = new System.Drawing.Point(15, 34);
            this.lbBaudRate.Name = "lbBaudRate";
            this.lbBaudRate.Size = new System.Drawing.Size(100, 17);
            this.lbBaudRate.TabIndex = 7;
            this.lbBaudRate.Text = "Baud Rate BR:";
            // 
            // lbBaudRateChange
            // 
            this.lbBaudRateChange.AutoSize = true;
            this.lbBaudRateChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbBaudRateChange.ForeColor = System.Drawing.Color.Red;
            this.lbBaudRateChange.Location = new System.Drawing.Point(398, 26);
            this.lbBaudRateChange.Name = "lbBaudRateChange";
            this.lbBaudRateChange.Size = new System.Drawing.Size(28, 33);
            this.lbBaudRateChange.TabIndex = 8;
            this.lbBaudRateChange.Text = "*";
            this.lbBaudRateChange.Visible = false;
            // 
            // lbAddressChange
            // 
            this.lbAddressChange.AutoSize = true;
            this.lbAddressChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAddressChange.ForeColor = System.Drawing.Color.Red;
            this.lbAddressChange.Location = new System.Drawing.Point(398, 58);
            this.lbAddressChange.Name = "lbAddressChange";
            this.lbAddressChange.Size = new System.Drawing.Size(28, 33);
            this.lbAddressChange.TabIndex = 9;
            this.lbAddressChange.Text = "*";
            this.lbAddressChange.Visible = false;
            // 
            // lbDuplexChange
            // 
            this.lbDuplexChange.AutoSize = true;
            this.lbDuplexChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDuplexChange.ForeColor = System.Drawing.Color.Red;
            this.lbDuplexChange.Location = new System.Drawing.Point(398, 90);
            this.lbDuplexChange.Name = "lbDuplexChange";
            this.lbDuplexChange.Size = new System.Drawing.Size(28, 33);
            this.lbDuplexChange.TabIndex = 10;
            this.lbDuplexChange.Text = "*";
            this.lbDuplexChange.Visible = false;
            // 
            // lbTxDelayChange
            // 
            this.lbTxDelayChange.AutoSize = true;
            this.lbTxDelayChange.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTxDelayChange.ForeColor = System.Drawing.Color.Red;
            this.lbTxDelayChange.Location = new System.Drawing.Point(398, 122);
            this.lbTxDelayChange.Name = "lbTxDelayChange";
            this.lbTxDelayChange.Size = new System.Drawing.Size(28, 33);
            this.lbTxDelayChange.TabIndex = 11;
            this.lbTxDelayChange.Text = "*";
            this.lbTxDelayChange.Visible = false;
            // 
            // tpTriggerSettings
            // 
            this.tpTriggerSettings.BackColor = System.Drawing.Color.Silver;
            this.tpTriggerSettings.Controls.Add(this.gbSetPointSettings);
            this.tpTriggerSettings.Controls.Add(this.pnTriggerSave);
            this.tpTriggerSettings.Controls.Add(this.gbRetriggerSettings);
            this.tpTriggerSettings.Controls.Add(this.gbTriggerSettings);
            this.tpTriggerSettings.Location = new System.Drawing.Point(4, 26);
            this.tpTriggerSettings.Name = "tpTriggerSettings";
            this.tpTriggerSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpTriggerSettings.Size = new System.Drawing.Size(1130, 640);
            this.tpTriggerSettings.TabIndex = 6;
            this.tpTriggerSettings.Text = " Trigger Settings ";
            this.tpTriggerSettings.Enter += new System.EventHandler(this.tpTriggerSettings_Enter);
            this.tpTriggerSettings.Leave += new System.EventHandler(this.tpTriggerSettings_Leave);
            // 
            // gbSetPointSettings
            // 
            this.gbSetPointSettings.Controls.Add(this.udSetPointHT);
            this.gbSetPointSettings.Controls.Add(this.gbSetPoint2Settings);
            this.gbSetPointSettings.Controls.Add(this.gbSetPoint1Settings);
            this.gbSetPointSettings.Controls.Add(this.lbSetPointHT);
            this.gbSetPointSettings.Controls.Add(this.lbSetPointHT_Change);
            this.gbSetPointSettings.Location = new System.Drawing.Point(12, 180);
            this.gbSetPointSettings.Name = "gbSetPointSettings";
            this.gbSetPointSettings.Size = new System.Drawing.Size(376, 350);
            this.gbSetPointSettings.TabIndex = 0;
            this.gbSetPointSettings.TabStop = false;
            this.gbSetPointSettings.Text = "  Set-Point Settings  ";
            // 
            // udSetPointHT
            // 
            this.udSetPointHT.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.udSetPointHT.Location = new System.Drawing.Point(184, 310);
            this.udSetPointHT.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.udSetPointHT.Name = "udSetPointHT";
            this.udSetPointHT.Size = new System.Drawing.Size(141, 22);
            this.udSetPointHT.TabIndex = 0;
            this.udSetPointHT.ValueChanged += new System.EventHandler(this.udSetPointHT_ValueChanged);
        }
    }
}
