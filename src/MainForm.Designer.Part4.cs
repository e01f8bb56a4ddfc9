/*
 * Sets layout, text and event handlers for the connection, weighing and CAN terminal controls, and
 * nests them into their containers.
 */
using System.Windows.Forms;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Creates no controls, so each one it configures must already be constructed or it throws
        /// NullReferenceException.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.lbConnectionType.Text = "Connection type:";

            this.tbBusSpeed.BackColor = System.Drawing.Color.Silver;
            this.tbBusSpeed.BorderStyle = BorderStyle.None;
            this.tbBusSpeed.Location = new System.Drawing.Point(2, 124);
            this.tbBusSpeed.Name = "tbBusSpeed";
            this.tbBusSpeed.ReadOnly = true;
            this.tbBusSpeed.Size = new System.Drawing.Size(146, 18);
            this.tbBusSpeed.TabIndex = 20;
            this.tbBusSpeed.Text = "Bus speed:";
            this.tbBusSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

            this.cbPhysicalConnection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPhysicalConnection.FormattingEnabled = true;
            this.cbPhysicalConnection.Items.AddRange(
                new object[]
                {
                    "Single (RS232 or USB CDC)",
                    "Bus (RS485 or CANopen)"
                });
            this.cbPhysicalConnection.Location = new System.Drawing.Point(160, 60);
            this.cbPhysicalConnection.Name = "cbPhysicalConnection";
            this.cbPhysicalConnection.Size = new System.Drawing.Size(280, 25);
            this.cbPhysicalConnection.TabIndex = 21;

            this.cbConnectionType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbConnectionType.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbConnectionType.FormattingEnabled = true;
            this.cbConnectionType.Items.AddRange(
                new object[]
                {
                    "COM Port (RS-232 / RS-485 / USB CDC)",
                    "CANopen (PEAK-System  PCAN-USB)"
                });
            this.cbConnectionType.Location = new System.Drawing.Point(160, 30);
            this.cbConnectionType.Name = "cbConnectionType";
            this.cbConnectionType.Size = new System.Drawing.Size(280, 24);
            this.cbConnectionType.TabIndex = 18;
            this.cbConnectionType.SelectedIndexChanged += new System.EventHandler(this.cbConnectionType_SelectedIndexChanged);

            this.lbConnectionAddress.AutoSize = true;
            this.lbConnectionAddress.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbConnectionAddress.Location = new System.Drawing.Point(39, 154);
            this.lbConnectionAddress.Name = "lbConnectionAddress";
            this.lbConnectionAddress.Size = new System.Drawing.Size(114, 17);
            this.lbConnectionAddress.TabIndex = 15;
            this.lbConnectionAddress.Text = "Device address:";
            this.lbConnectionAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.tabPageDeviceTR2Catalog.BackColor = System.Drawing.Color.Silver;
            this.tabPageDeviceTR2Catalog.Controls.Add(this.cbSpeedTR2);
            this.tabPageDeviceTR2Catalog.Controls.Add(this.cbPortTR2);
            this.tabPageDeviceTR2Catalog.Controls.Add(this.cbConnectionTypeTR2);
            this.tabPageDeviceTR2Catalog.Controls.Add(this.tbBusSpeedTR2);
            this.tabPageDeviceTR2Catalog.Controls.Add(this.tbPortOrBusTR2);
            this.tabPageDeviceTR2Catalog.Controls.Add(this.lbConnectionTypeTR2);
            this.tabPageDeviceTR2Catalog.Location = new System.Drawing.Point(4, 26);
            this.tabPageDeviceTR2Catalog.Name = "tabPageDeviceTR2Catalog";
            this.tabPageDeviceTR2Catalog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDeviceTR2Catalog.Size = new System.Drawing.Size(525, 196);
            this.tabPageDeviceTR2Catalog.TabIndex = 1;
            this.tabPageDeviceTR2Catalog.Text = "TR2 Catalog";

            this.cbSpeedTR2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSpeedTR2.FormattingEnabled = true;
            this.cbSpeedTR2.Location = new System.Drawing.Point(160, 91);
            this.cbSpeedTR2.Name = "cbSpeedTR2";
            this.cbSpeedTR2.Size = new System.Drawing.Size(280, 25);
            this.cbSpeedTR2.TabIndex = 23;

            this.cbPortTR2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPortTR2.FormattingEnabled = true;
            this.cbPortTR2.Location = new System.Drawing.Point(160, 60);
            this.cbPortTR2.Name = "cbPortTR2";
            this.cbPortTR2.Size = new System.Drawing.Size(280, 25);
            this.cbPortTR2.TabIndex = 23;

            // 
            // cbConnectionTypeTR2
            // 
            this.cbConnectionTypeTR2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbConnectionTypeTR2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbConnectionTypeTR2.FormattingEnabled = true;
            this.cbConnectionTypeTR2.Items.AddRange(
                new object[]
                {
                    "COM Port (RS-232  /  USB CDC)",
                    "CAN (PEAK-System  PCAN-USB)"
                });
            this.cbConnectionTypeTR2.Location = new System.Drawing.Point(160, 30);
            this.cbConnectionTypeTR2.Name = "cbConnectionTypeTR2";
            this.cbConnectionTypeTR2.Size = new System.Drawing.Size(280, 24);
            this.cbConnectionTypeTR2.TabIndex = 23;
            this.cbConnectionTypeTR2.SelectedIndexChanged += new System.EventHandler(this.cbConnectionTypeTR2_SelectedIndexChanged);
            // 
            // tbBusSpeedTR2
            // 
            this.tbBusSpeedTR2.BackColor = System.Drawing.Color.Silver;
            this.tbBusSpeedTR2.BorderStyle = BorderStyle.None;
            this.tbBusSpeedTR2.Location = new System.Drawing.Point(2, 93);
            this.tbBusSpeedTR2.Name = "tbBusSpeedTR2";
            this.tbBusSpeedTR2.ReadOnly = true;
            this.tbBusSpeedTR2.Size = new System.Drawing.Size(146, 18);
            this.tbBusSpeedTR2.TabIndex = 22;
            this.tbBusSpeedTR2.Text = "Bus speed:";
            this.tbBusSpeedTR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbPortOrBusTR2
            // 
            this.tbPortOrBusTR2.BackColor = System.Drawing.Color.Silver;
            this.tbPortOrBusTR2.BorderStyle = BorderStyle.None;
            this.tbPortOrBusTR2.Location = new System.Drawing.Point(2, 64);
            this.tbPortOrBusTR2.Name = "tbPortOrBusTR2";
            this.tbPortOrBusTR2.ReadOnly = true;
            this.tbPortOrBusTR2.Size = new System.Drawing.Size(147, 18);
            this.tbPortOrBusTR2.TabIndex = 21;
            this.tbPortOrBusTR2.Text = "Port:";
            this.tbPortOrBusTR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbConnectionTypeTR2
            // 
            this.lbConnectionTypeTR2.AutoSize = true;
            this.lbConnectionTypeTR2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbConnectionTypeTR2.Location = new System.Drawing.Point(36, 32);
            this.lbConnectionTypeTR2.Name = "lbConnectionTypeTR2";
            this.lbConnectionTypeTR2.Size = new System.Drawing.Size(117, 17);
            this.lbConnectionTypeTR2.TabIndex = 18;
            this.lbConnectionTypeTR2.Text = "Connection type:";
            // 
            // btnFindDevice
            // 
            this.btnFindDevice.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.btnFindDevice.Location = new System.Drawing.Point(575, 87);
            this.btnFindDevice.Name = "btnFindDevice";
            this.btnFindDevice.Size = new System.Drawing.Size(173, 33);
            this.btnFindDevice.TabIndex = 20;
            this.btnFindDevice.Text = "Search for devices ...";
            this.btnFindDevice.UseVisualStyleBackColor = true;
            this.btnFindDevice.Click += new System.EventHandler(this.btnFindDevice_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnect.Location = new System.Drawing.Point(575, 199);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(173, 33);
            this.btnConnect.TabIndex = 19;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            // Sized before its pages are added: Mono anchors a page's children to the size the
            // page is given when it is added.
            this.tabControl.Location = new System.Drawing.Point(4, 27);
            this.tabControl.Size = new System.Drawing.Size(1138, 670);
            this.tabControl.Controls.Add(this.tpConnections);
            this.tabControl.Controls.Add(this.tpWeighing);
            this.tabControl.Controls.Add(this.tpSerialTerminal);
            this.tabControl.Controls.Add(this.tpCanTerminal);
            this.tabControl.Controls.Add(this.tpCalibration);
            this.tabControl.Controls.Add(this.tpFilters);
            this.tabControl.Controls.Add(this.tpSaveRestoreSettings);
            this.tabControl.Controls.Add(this.tpCommsSettings);
            this.tabControl.Controls.Add(this.tpTriggerSettings);
            this.tabControl.Controls.Add(this.tpFilling);
            this.tabControl.Controls.Add(this.tpRealTimeChart);
            this.tabControl.Controls.Add(this.tpCalibrationTR2);
            this.tabControl.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.TabIndex = 1;
            this.tabControl.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Deselecting);
            // 
            // tpWeighing
            // 
            this.tpWeighing.BackColor = System.Drawing.Color.Silver;
            this.tpWeighing.Controls.Add(this.gbWeighing);
            this.tpWeighing.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpWeighing.Location = new System.Drawing.Point(4, 26);
            this.tpWeighing.Name = "tpWeighing";
            this.tpWeighing.Padding = new System.Windows.Forms.Padding(3);
            this.tpWeighing.Size = new System.Drawing.Size(1130, 640);
            this.tpWeighing.TabIndex = 9;
            this.tpWeighing.Text = "  Weighing  ";
            this.tpWeighing.Enter += new System.EventHandler(this.tpWeighing_Enter);
            this.tpWeighing.Leave += new System.EventHandler(this.tpWeighing_Leave);
            // 
            // gbWeighing
            // 
            this.gbWeighing.Controls.Add(this.panel2);
            this.gbWeighing.Controls.Add(this.tabContModelWeighingOptions);
            this.gbWeighing.Controls.Add(this.labelGross);
            this.gbWeighing.Controls.Add(this.lbWeighTare);
            this.gbWeighing.Controls.Add(this.lbWeighTareDesc);
            this.gbWeighing.Controls.Add(this.labelNet);
            this.gbWeighing.Controls.Add(this.btnSetTare);
            this.gbWeighing.Controls.Add(this.label26);
            this.gbWeighing.Controls.Add(this.btnResetTare);
            this.gbWeighing.Controls.Add(this.btnSetZero);
            this.gbWeighing.Controls.Add(this.label23);
            this.gbWeighing.Controls.Add(this.btnResetZero);
            this.gbWeighing.Enabled = false;
            this.gbWeighing.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWeighing.Location = new System.Drawing.Point(24, 21);
            this.gbWeighing.Name = "gbWeighing";
            this.gbWeighing.Size = new System.Drawing.Size(505, 543);
            this.gbWeighing.TabIndex = 41;
            this.gbWeighing.TabStop = false;
            this.gbWeighing.Text = "  Weighing  ";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblSignalB7);
            this.panel2.Controls.Add(this.lblSignalB6);
            this.panel2.Controls.Add(this.lblSignalB5);
            this.panel2.Controls.Add(this.lblSignalB4);
            this.panel2.Controls.Add(this.lblSignalB3);
            this.panel2.Controls.Add(this.lblSignalB2);
            this.panel2.Controls.Add(this.lblSignalB1);
            this.panel2.Controls.Add(this.lblSignalB0);
            this.panel2.Controls.Add(this.lblStatusB7);
            this.panel2.Controls.Add(this.lblStatusB6);
            this.panel2.Controls.Add(this.lblStatusB5);
            this.panel2.Controls.Add(this.lblStatusB4);
            this.panel2.Controls.Add(this.lblStatusB2);
            this.panel2.Controls.Add(this.lblStatusB1);
            this.panel2.Controls.Add(this.lblStatusB3);
            this.panel2.Controls.Add(this.lblStatusB0);
            this.panel2.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(219, 37);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(268, 287);
            this.panel2.TabIndex = 42;
            // 
            // lblSignalB7
            // 
            this.lblSignalB7.AutoSize = true;
            this.lblSignalB7.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblSignalB7.ForeColor = System.Drawing.Color.Silver;
            this.lblSignalB7.Location = new System.Drawing.Point(14, 243);
            this.lblSignalB7.Name = "lblSignalB7";
            this.lblSignalB7.Size = new System.Drawing.Size(25, 19);
            this.lblSignalB7.TabIndex = 67;
            this.lblSignalB7.Text = "n";
            // 
            // lblSignalB6
            // 
            this.lblSignalB6.AutoSize = true;
            this.lblSignalB6.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblSignalB6.ForeColor = System.Drawing.Color.Silver;
            this.lblSignalB6.Location = new System.Drawing.Point(14, 213);
            this.lblSignalB6.Name = "lblSignalB6";
            this.lblSignalB6.Size = new System.Drawing.Size(25, 19);
            this.lblSignalB6.TabIndex = 66;
            this.lblSignalB6.Text = "n";
            // 
            // lblSignalB5
            // 
            this.lblSignalB5.AutoSize = true;
            this.lblSignalB5.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblSignalB5.ForeColor = System.Drawing.Color.Silver;
            this.lblSignalB5.Location = new System.Drawing.Point(14, 185);
            this.lblSignalB5.Name = "lblSignalB5";
            this.lblSignalB5.Size = new System.Drawing.Size(25, 19);
            this.lblSignalB5.TabIndex = 65;
            this.lblSignalB5.Text = "n";
            // 
            // lblSignalB4
            // 
            this.lblSignalB4.AutoSize = true;
            this.lblSignalB4.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblSignalB4.ForeColor = System.Drawing.Color.Silver;
            this.lblSignalB4.Location = new System.Drawing.Point(14, 157);
            this.lblSignalB4.Name = "lblSignalB4";
            this.lblSignalB4.Size = new System.Drawing.Size(25, 19);
            this.lblSignalB4.TabIndex = 64;
            this.lblSignalB4.Text = "n";
            // 
            // lblSignalB3
            // 
            this.lblSignalB3.AutoSize = true;
            this.lblSignalB3.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblSignalB3.ForeColor = System.Drawing.Color.Silver;
            this.lblSignalB3.Location = new System.Drawing.Point(14, 114);
            this.lblSignalB3.Name = "lblSignalB3";
            this.lblSignalB3.Size = new System.Drawing.Size(25, 19);
            this.lblSignalB3.TabIndex = 63;
            this.lblSignalB3.Text = "n";
            // 
            // lblSignalB2
            // 
            this.lblSignalB2.AutoSize = true;
            this.lblSignalB2.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblSignalB2.ForeColor = System.Drawing.Color.Silver;
            this.lblSignalB2.Location = new System.Drawing.Point(14, 83);
            this.lblSignalB2.Name = "lblSignalB2";
            this.lblSignalB2.Size = new System.Drawing.Size(25, 19);
            this.lblSignalB2.TabIndex = 62;
            this.lblSignalB2.Text = "n";
            // 
            // lblSignalB1
            // 
            this.lblSignalB1.AutoSize = true;
            this.lblSignalB1.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblSignalB1.ForeColor = System.Drawing.Color.Silver;
            this.lblSignalB1.Location = new System.Drawing.Point(14, 54);
            this.lblSignalB1.Name = "lblSignalB1";
            this.lblSignalB1.Size = new System.Drawing.Size(25, 19);
            this.lblSignalB1.TabIndex = 61;
            this.lblSignalB1.Text = "n";
            // 
            // lblSignalB0
            // 
            this.lblSignalB0.AutoSize = true;
            this.lblSignalB0.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblSignalB0.ForeColor = System.Drawing.Color.Silver;
            this.lblSignalB0.Location = new System.Drawing.Point(14, 23);
            this.lblSignalB0.Name = "lblSignalB0";
            this.lblSignalB0.Size = new System.Drawing.Size(25, 19);
            this.lblSignalB0.TabIndex = 60;
            this.lblSignalB0.Text = "n";
            // 
            // lblStatusB7
            // 
            this.lblStatusB7.AutoSize = true;
            this.lblStatusB7.Location = new System.Drawing.Point(45, 245);
            this.lblStatusB7.Name = "lblStatusB7";
            this.lblStatusB7.Size = new System.Drawing.Size(33, 17);
            this.lblStatusB7.TabIndex = 59;
            this.lblStatusB7.Text = "Bit7";
            // 
            // lblStatusB6
            // 
            this.lblStatusB6.AutoSize = true;
            this.lblStatusB6.Location = new System.Drawing.Point(45, 215);
            this.lblStatusB6.Name = "lblStatusB6";
            this.lblStatusB6.Size = new System.Drawing.Size(33, 17);
            this.lblStatusB6.TabIndex = 58;
            this.lblStatusB6.Text = "Bit6";
            // 
            // lblStatusB5
            // 
            this.lblStatusB5.AutoSize = true;
            this.lblStatusB5.Location = new System.Drawing.Point(45, 186);
            this.lblStatusB5.Name = "lblStatusB5";
            this.lblStatusB5.Size = new System.Drawing.Size(33, 17);
            this.lblStatusB5.TabIndex = 57;
            this.lblStatusB5.Text = "Bit5";
            // 
            // lblStatusB4
            // 
            this.lblStatusB4.AutoSize = true;
            this.lblStatusB4.Location = new System.Drawing.Point(45, 157);
            this.lblStatusB4.Name = "lblStatusB4";
            this.lblStatusB4.Size = new System.Drawing.Size(33, 17);
            this.lblStatusB4.TabIndex = 56;
            this.lblStatusB4.Text = "Bit4";
            // 
            // lblStatusB2
            // 
            this.lblStatusB2.AutoSize = true;
            this.lblStatusB2.Location = new System.Drawing.Point(45, 85);
            this.lblStatusB2.Name = "lblStatusB2";
            this.lblStatusB2.Size = new System.Drawing.Size(117, 17);
            this.lblStatusB2.TabIndex = 55;
            this.lblStatusB2.Text = "Tare active (Bit2)";
            // 
            // lblStatusB1
            // 
            this.lblStatusB1.AutoSize = true;
            this.lblStatusB1.Location = new System.Drawing.Point(45, 56);
            this.lblStatusB1.Name = "lblStatusB1";
            this.lblStatusB1.Size = new System.Drawing.Size(147, 17);
            this.lblStatusB1.TabIndex = 54;
            this.lblStatusB1.Text = "Zero performed (Bit1)";
            // 
            // lblStatusB3
            // 
            this.lblStatusB3.AutoSize = true;
            this.lblStatusB3.Location = new System.Drawing.Point(45, 116);
            this.lblStatusB3.Name = "lblStatusB3";
            this.lblStatusB3.Size = new System.Drawing.Size(33, 17);
            this.lblStatusB3.TabIndex = 52;
            this.lblStatusB3.Text = "Bit3";
            // 
            // lblStatusB0
            // 
            this.lblStatusB0.AutoSize = true;
            this.lblStatusB0.Location = new System.Drawing.Point(45, 25);
            this.lblStatusB0.Name = "lblStatusB0";
            this.lblStatusB0.Size = new System.Drawing.Size(130, 17);
            this.lblStatusB0.TabIndex = 53;
            this.lblStatusB0.Text = "Signal stable (Bit0)";
            // 
            // tabContModelWeighingOptions
            // 
            this.tabContModelWeighingOptions.Controls.Add(this.tpEM100WeighingOptions);
            this.tabContModelWeighingOptions.Controls.Add(this.tpTR2WeighingOptions);
            this.tabContModelWeighingOptions.Location = new System.Drawing.Point(242, 342);
            this.tabContModelWeighingOptions.Name = "tabContModelWeighingOptions";
            this.tabContModelWeighingOptions.SelectedIndex = 0;
            this.tabContModelWeighingOptions.Size = new System.Drawing.Size(245, 174);
            this.tabContModelWeighingOptions.TabIndex = 52;
            // 
            // tpEM100WeighingOptions
            // 
            this.tpEM100WeighingOptions.BackColor = System.Drawing.Color.Silver;
            this.tpEM100WeighingOptions.Controls.Add(this.rbDisplaymVV);
            this.tpEM100WeighingOptions.Controls.Add(this.rbDisplayTare);
            this.tpEM100WeighingOptions.Controls.Add(this.btDout2_Off);
            this.tpEM100WeighingOptions.Controls.Add(this.btDout2_On);
            this.tpEM100WeighingOptions.Controls.Add(this.btDout1_On);
            this.tpEM100WeighingOptions.Controls.Add(this.btDout1_Off);
            this.tpEM100WeighingOptions.Controls.Add(this.lbDout2);
            this.tpEM100WeighingOptions.Controls.Add(this.lbDout1);
            this.tpEM100WeighingOptions.Location = new System.Drawing.Point(4, 26);
            this.tpEM100WeighingOptions.Name = "tpEM100WeighingOptions";
            this.tpEM100WeighingOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tpEM100WeighingOptions.Size = new System.Drawing.Size(237, 144);
            this.tpEM100WeighingOptions.TabIndex = 0;
            this.tpEM100WeighingOptions.Text = "EM100";
            // 
            // rbDisplaymVV
            // 
            this.rbDisplaymVV.AutoSize = true;
            this.rbDisplaymVV.Location = new System.Drawing.Point(116, 114);
            this.rbDisplaymVV.Name = "rbDisplaymVV";
            this.rbDisplaymVV.Size = new System.Drawing.Size(113, 21);
            this.rbDisplaymVV.TabIndex = 2;
            this.rbDisplaymVV.Text = "Display mV/V";
            this.rbDisplaymVV.UseVisualStyleBackColor = true;
            this.rbDisplaymVV.CheckedChanged += new System.EventHandler(this.rbDisplaymVV_CheckedChanged);
            // 
            // rbDisplayTare
            // 
            this.rbDisplayTare.AutoSize = true;
            this.rbDisplayTare.Checked = true;
            this.rbDisplayTare.Location = new System.Drawing.Point(5, 113);
            this.rbDisplayTare.Name = "rbDisplayTare";
            this.rbDisplayTare.Size = new System.Drawing.Size(106, 21);
            this.rbDisplayTare.TabIndex = 2;
            this.rbDisplayTare.TabStop = true;
            this.rbDisplayTare.Text = "Display Tare";
            this.rbDisplayTare.UseVisualStyleBackColor = true;
            this.rbDisplayTare.CheckedChanged += new System.EventHandler(this.rbDisplayTare_CheckedChanged);
            // 
            // btDout2_Off
            // 
            this.btDout2_Off.Location = new System.Drawing.Point(120, 60);
            this.btDout2_Off.Name = "btDout2_Off";
            this.btDout2_Off.Size = new System.Drawing.Size(49, 23);
            this.btDout2_Off.TabIndex = 1;
            this.btDout2_Off.Text = "Off";
            this.btDout2_Off.UseVisualStyleBackColor = true;
            this.btDout2_Off.Click += new System.EventHandler(this.btDout2_Off_Click);
            // 
            // btDout2_On
            // 
            this.btDout2_On.Location = new System.Drawing.Point(172, 60);
            this.btDout2_On.Name = "btDout2_On";
            this.btDout2_On.Size = new System.Drawing.Size(49, 23);
            this.btDout2_On.TabIndex = 1;
            this.btDout2_On.Text = "On";
            this.btDout2_On.UseVisualStyleBackColor = true;
            this.btDout2_On.Click += new System.EventHandler(this.btDout2_On_Click);
            // 
            // btDout1_On
            // 
            this.btDout1_On.Location = new System.Drawing.Point(172, 18);
            this.btDout1_On.Name = "btDout1_On";
            this.btDout1_On.Size = new System.Drawing.Size(49, 23);
            this.btDout1_On.TabIndex = 1;
            this.btDout1_On.Text = "On";
            this.btDout1_On.UseVisualStyleBackColor = true;
            this.btDout1_On.Click += new System.EventHandler(this.btDout1_On_Click);
            // 
            // btDout1_Off
            // 
            this.btDout1_Off.Location = new System.Drawing.Point(120, 18);
            this.btDout1_Off.Name = "btDout1_Off";
            this.btDout1_Off.Size = new System.Drawing.Size(49, 23);
            this.btDout1_Off.TabIndex = 1;
            this.btDout1_Off.Text = "Off";
            this.btDout1_Off.UseVisualStyleBackColor = true;
            this.btDout1_Off.Click += new System.EventHandler(this.btDout1_Off_Click);
            // 
            // lbDout2
            // 
            this.lbDout2.AutoSize = true;
            this.lbDout2.Location = new System.Drawing.Point(12, 62);
            this.lbDout2.Name = "lbDout2";
            this.lbDout2.Size = new System.Drawing.Size(104, 17);
            this.lbDout2.TabIndex = 0;
            this.lbDout2.Text = "Digital Output2";
            // 
            // lbDout1
            // 
            this.lbDout1.AutoSize = true;
            this.lbDout1.Location = new System.Drawing.Point(12, 20);
            this.lbDout1.Name = "lbDout1";
            this.lbDout1.Size = new System.Drawing.Size(104, 17);
            this.lbDout1.TabIndex = 0;
            this.lbDout1.Text = "Digital Output1";
            // 
            // tpTR2WeighingOptions
            // 
            this.tpTR2WeighingOptions.BackColor = System.Drawing.Color.Silver;
            this.tpTR2WeighingOptions.Controls.Add(this.ckbCalMode_TR2);
            this.tpTR2WeighingOptions.Controls.Add(this.ckbEM_TR2);
            this.tpTR2WeighingOptions.Location = new System.Drawing.Point(4, 26);
            this.tpTR2WeighingOptions.Name = "tpTR2WeighingOptions";
            this.tpTR2WeighingOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tpTR2WeighingOptions.Size = new System.Drawing.Size(237, 144);
            this.tpTR2WeighingOptions.TabIndex = 1;
            this.tpTR2WeighingOptions.Text = "TR2";
            // 
            // ckbCalMode_TR2
            // 
            this.ckbCalMode_TR2.AutoSize = true;
            this.ckbCalMode_TR2.Location = new System.Drawing.Point(24, 15);
            this.ckbCalMode_TR2.Name = "ckbCalMode_TR2";
            this.ckbCalMode_TR2.Size = new System.Drawing.Size(135, 21);
            this.ckbCalMode_TR2.TabIndex = 1;
            this.ckbCalMode_TR2.Text = "Calibration Mode";
            this.ckbCalMode_TR2.UseVisualStyleBackColor = true;
            this.ckbCalMode_TR2.CheckedChanged += new System.EventHandler(this.ckbCalMode_TR2_CheckedChanged);
            // 
            // ckbEM_TR2
            // 
            this.ckbEM_TR2.AutoSize = true;
            this.ckbEM_TR2.Location = new System.Drawing.Point(62, 42);
            this.ckbEM_TR2.Name = "ckbEM_TR2";
            this.ckbEM_TR2.Size = new System.Drawing.Size(143, 21);
            this.ckbEM_TR2.TabIndex = 0;
            this.ckbEM_TR2.Text = "Engineering Mode";
            this.ckbEM_TR2.UseVisualStyleBackColor = true;
            this.ckbEM_TR2.CheckedChanged += new System.EventHandler(this.ckbEM_TR2_CheckedChanged);
            // 
            // labelGross
            // 
            this.labelGross.BackColor = System.Drawing.Color.Black;
            this.labelGross.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelGross.Font = new System.Drawing.Font("Arial", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGross.ForeColor = System.Drawing.Color.White;
            this.labelGross.Location = new System.Drawing.Point(26, 59);
            this.labelGross.Name = "labelGross";
            this.labelGross.Size = new System.Drawing.Size(186, 44);
            this.labelGross.TabIndex = 36;
            this.labelGross.Text = "Wait ...";
            this.labelGross.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbWeighTare
            // 
            this.lbWeighTare.BackColor = System.Drawing.Color.Black;
            this.lbWeighTare.BorderStyle = BorderStyle.Fixed3D;
            this.lbWeighTare.Font = new System.Drawing.Font("Arial", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbWeighTare.ForeColor = System.Drawing.Color.White;
            this.lbWeighTare.Location = new System.Drawing.Point(26, 249);
            this.lbWeighTare.Name = "lbWeighTare";
            this.lbWeighTare.Size = new System.Drawing.Size(186, 44);
            this.lbWeighTare.TabIndex = 40;
            this.lbWeighTare.Text = "Wait ...";
            this.lbWeighTare.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbWeighTareDesc
            // 
            this.lbWeighTareDesc.AutoSize = true;
            this.lbWeighTareDesc.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbWeighTareDesc.Location = new System.Drawing.Point(26, 227);
            this.lbWeighTareDesc.Name = "lbWeighTareDesc";
            this.lbWeighTareDesc.Size = new System.Drawing.Size(86, 17);
            this.lbWeighTareDesc.TabIndex = 39;
            this.lbWeighTareDesc.Text = "Tare weight:";
            // 
            // labelNet
            // 
            this.labelNet.BackColor = System.Drawing.Color.Black;
            this.labelNet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelNet.Font = new System.Drawing.Font("Arial", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNet.ForeColor = System.Drawing.Color.White;
            this.labelNet.Location = new System.Drawing.Point(26, 154);
            this.labelNet.Name = "labelNet";
            this.labelNet.Size = new System.Drawing.Size(186, 44);
            this.labelNet.TabIndex = 38;
            this.labelNet.Text = "Wait ...";
            this.labelNet.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnSetTare
            // 
            this.btnSetTare.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetTare.Location = new System.Drawing.Point(26, 442);
            this.btnSetTare.Name = "btnSetTare";
            this.btnSetTare.Size = new System.Drawing.Size(186, 34);
            this.btnSetTare.TabIndex = 31;
            this.btnSetTare.Text = "Set Tare";
            this.btnSetTare.UseVisualStyleBackColor = true;
            this.btnSetTare.Click += new System.EventHandler(this.btnWeighing_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(26, 132);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(80, 17);
            this.label26.TabIndex = 37;
            this.label26.Text = "Net weight:";
            // 
            // btnResetTare
            // 
            this.btnResetTare.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetTare.Location = new System.Drawing.Point(26, 482);
            this.btnResetTare.Name = "btnResetTare";
            this.btnResetTare.Size = new System.Drawing.Size(186, 34);
            this.btnResetTare.TabIndex = 32;
            this.btnResetTare.Text = "Reset Tare";
            this.btnResetTare.UseVisualStyleBackColor = true;
            this.btnResetTare.Click += new System.EventHandler(this.btnWeighing_Click);
            // 
            // btnSetZero
            // 
            this.btnSetZero.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetZero.Location = new System.Drawing.Point(29, 342);
            this.btnSetZero.Name = "btnSetZero";
            this.btnSetZero.Size = new System.Drawing.Size(186, 34);
            this.btnSetZero.TabIndex = 33;
            this.btnSetZero.Text = "Set System Zero";
            this.btnSetZero.UseVisualStyleBackColor = true;
            this.btnSetZero.Click += new System.EventHandler(this.btnWeighing_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(26, 37);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(98, 17);
            this.label23.TabIndex = 35;
            this.label23.Text = "Gross weight:";
            // 
            // btnResetZero
            // 
            this.btnResetZero.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetZero.Location = new System.Drawing.Point(29, 383);
            this.btnResetZero.Name = "btnResetZero";
            this.btnResetZero.Size = new System.Drawing.Size(186, 34);
            this.btnResetZero.TabIndex = 34;
            this.btnResetZero.Text = "Reset System Zero";
            this.btnResetZero.UseVisualStyleBackColor = true;
            this.btnResetZero.Click += new System.EventHandler(this.btnWeighing_Click);
            // 
            // tpCanTerminal
            // 
            this.tpCanTerminal.BackColor = System.Drawing.Color.Silver;
            this.tpCanTerminal.Controls.Add(this.gbCanManualSend);
            this.tpCanTerminal.Controls.Add(this.gbCanManualShortcuts);
            this.tpCanTerminal.Controls.Add(this.gbCanManualResponse);
            this.tpCanTerminal.Controls.Add(this.gbCanManualTargetDevice);
            this.tpCanTerminal.Controls.Add(this.grbCANTerminalCommands);
            this.tpCanTerminal.Location = new System.Drawing.Point(4, 26);
            this.tpCanTerminal.Name = "tpCanTerminal";
            this.tpCanTerminal.Padding = new System.Windows.Forms.Padding(3);
            this.tpCanTerminal.Size = new System.Drawing.Size(1130, 640);
            this.tpCanTerminal.TabIndex = 8;
            this.tpCanTerminal.Text = " Terminal ";
            this.tpCanTerminal.Enter += new System.EventHandler(this.tpCanTerminal_Enter);
            this.tpCanTerminal.Leave += new System.EventHandler(this.tpCanTerminal_Leave);
            // 
            // gbCanManualSend
            // 
            this.gbCanManualSend.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.gbCanManualSend.Controls.Add(this.ckbCanManualRTR);
            this.gbCanManualSend.Controls.Add(this.btnCanManualSend);
            this.gbCanManualSend.Controls.Add(this.tbCanManualData);
            this.gbCanManualSend.Controls.Add(this.label11);
            this.gbCanManualSend.Controls.Add(this.tbCanManualId);
            this.gbCanManualSend.Controls.Add(this.lbCanManualRTR);
            this.gbCanManualSend.Controls.Add(this.lbCanManualId);
            this.gbCanManualSend.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCanManualSend.Location = new System.Drawing.Point(440, 161);
            this.gbCanManualSend.Name = "gbCanManualSend";
            this.gbCanManualSend.Size = new System.Drawing.Size(684, 78);
            this.gbCanManualSend.TabIndex = 24;
            this.gbCanManualSend.TabStop = false;
            this.gbCanManualSend.Text = "  Manual SDO Send  (0x600+NodeID)";
            // 
            // ckbCanManualRTR
            // 
            this.ckbCanManualRTR.AutoSize = true;
            this.ckbCanManualRTR.Enabled = false;
            this.ckbCanManualRTR.Location = new System.Drawing.Point(97, 51);
            this.ckbCanManualRTR.Name = "ckbCanManualRTR";
            this.ckbCanManualRTR.Size = new System.Drawing.Size(15, 14);
            this.ckbCanManualRTR.TabIndex = 22;
            this.ckbCanManualRTR.UseVisualStyleBackColor = true;
            // 
            // btnCanManualSend
            // 
            this.btnCanManualSend.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCanManualSend.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanManualSend.Location = new System.Drawing.Point(597, 47);
            this.btnCanManualSend.Name = "btnCanManualSend";
            this.btnCanManualSend.Size = new System.Drawing.Size(75, 23);
            this.btnCanManualSend.TabIndex = 21;
            this.btnCanManualSend.Text = "Send";
            this.btnCanManualSend.UseVisualStyleBackColor = true;
            this.btnCanManualSend.Click += new System.EventHandler(this.btnCanManualSend_Click);
            // 
            // tbCanManualData
            // 
            this.tbCanManualData.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.tbCanManualData.BorderStyle = BorderStyle.FixedSingle;
            this.tbCanManualData.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCanManualData.Location = new System.Drawing.Point(118, 47);
            this.tbCanManualData.Name = "tbCanManualData";
            this.tbCanManualData.ShortcutsEnabled = false;
            this.tbCanManualData.Size = new System.Drawing.Size(475, 22);
            this.tbCanManualData.TabIndex = 9;
            this.tbCanManualData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCanManualData_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(128, 28);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 16);
            this.label11.TabIndex = 8;
            this.label11.Text = "Data (hex):";
            // 
            // tbCanManualId
            // 
            this.tbCanManualId.BorderStyle = BorderStyle.FixedSingle;
            this.tbCanManualId.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCanManualId.Location = new System.Drawing.Point(12, 47);
            this.tbCanManualId.MaxLength = 3;
            this.tbCanManualId.Name = "tbCanManualId";
            this.tbCanManualId.ReadOnly = true;
            this.tbCanManualId.ShortcutsEnabled = false;
            this.tbCanManualId.Size = new System.Drawing.Size(78, 22);
            this.tbCanManualId.TabIndex = 7;
            // 
            // lbCanManualRTR
            // 
            this.lbCanManualRTR.AutoSize = true;
            this.lbCanManualRTR.Enabled = false;
            this.lbCanManualRTR.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCanManualRTR.Location = new System.Drawing.Point(88, 28);
            this.lbCanManualRTR.Name = "lbCanManualRTR";
            this.lbCanManualRTR.Size = new System.Drawing.Size(33, 16);
            this.lbCanManualRTR.TabIndex = 6;
            this.lbCanManualRTR.Text = "RTR";
            // 
            // lbCanManualId
            // 
            this.lbCanManualId.AutoSize = true;
            this.lbCanManualId.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCanManualId.Location = new System.Drawing.Point(9, 29);
            this.lbCanManualId.Name = "lbCanManualId";
            this.lbCanManualId.Size = new System.Drawing.Size(57, 16);
            this.lbCanManualId.TabIndex = 6;
            this.lbCanManualId.Text = "ID (hex):";
            // 
            // gbCanManualShortcuts
            // 
            this.gbCanManualShortcuts.Controls.Add(this.btnCanTermAssign);
            this.gbCanManualShortcuts.Controls.Add(this.btnCanTermShort8);
            this.gbCanManualShortcuts.Controls.Add(this.btnCanTermShort7);
            this.gbCanManualShortcuts.Controls.Add(this.btnCanTermShort6);
            this.gbCanManualShortcuts.Controls.Add(this.btnCanTermShort5);
            this.gbCanManualShortcuts.Controls.Add(this.btnCanTermShort4);
            this.gbCanManualShortcuts.Controls.Add(this.btnCanTermShort3);
            this.gbCanManualShortcuts.Controls.Add(this.btnCanTermShort2);
            this.gbCanManualShortcuts.Controls.Add(this.btnCanTermShort1);
            this.gbCanManualShortcuts.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCanManualShortcuts.Location = new System.Drawing.Point(12, 12);
            this.gbCanManualShortcuts.Name = "gbCanManualShortcuts";
            this.gbCanManualShortcuts.Size = new System.Drawing.Size(414, 227);
            this.gbCanManualShortcuts.TabIndex = 23;
            this.gbCanManualShortcuts.TabStop = false;
            this.gbCanManualShortcuts.Text = " Shortcuts ";
            // 
            // btnCanTermAssign
            // 
            this.btnCanTermAssign.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermAssign.Location = new System.Drawing.Point(96, 179);
            this.btnCanTermAssign.Name = "btnCanTermAssign";
            this.btnCanTermAssign.Size = new System.Drawing.Size(223, 32);
            this.btnCanTermAssign.TabIndex = 24;
            this.btnCanTermAssign.Text = "Change shortcut assignments";
            this.btnCanTermAssign.UseVisualStyleBackColor = true;
            this.btnCanTermAssign.Click += new System.EventHandler(this.btnCanTermAssign_Click);
            // 
            // btnCanTermShort8
            // 
            this.btnCanTermShort8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermShort8.Location = new System.Drawing.Point(219, 135);
            this.btnCanTermShort8.Name = "btnCanTermShort8";
            this.btnCanTermShort8.Size = new System.Drawing.Size(183, 24);
            this.btnCanTermShort8.TabIndex = 23;
            this.btnCanTermShort8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCanTermShort8.UseVisualStyleBackColor = true;
            this.btnCanTermShort8.Click += new System.EventHandler(this.btnCanTermShort1_Click);
            // 
            // btnCanTermShort7
            // 
            this.btnCanTermShort7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermShort7.Location = new System.Drawing.Point(219, 98);
            this.btnCanTermShort7.Name = "btnCanTermShort7";
            this.btnCanTermShort7.Size = new System.Drawing.Size(183, 24);
            this.btnCanTermShort7.TabIndex = 20;
            this.btnCanTermShort7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCanTermShort7.UseVisualStyleBackColor = true;
            this.btnCanTermShort7.Click += new System.EventHandler(this.btnCanTermShort1_Click);
            // 
            // btnCanTermShort6
            // 
            this.btnCanTermShort6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermShort6.Location = new System.Drawing.Point(219, 61);
            this.btnCanTermShort6.Name = "btnCanTermShort6";
            this.btnCanTermShort6.Size = new System.Drawing.Size(183, 24);
            this.btnCanTermShort6.TabIndex = 17;
            this.btnCanTermShort6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCanTermShort6.UseVisualStyleBackColor = true;
            this.btnCanTermShort6.Click += new System.EventHandler(this.btnCanTermShort1_Click);
            // 
            // btnCanTermShort5
            // 
            this.btnCanTermShort5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermShort5.Location = new System.Drawing.Point(219, 24);
            this.btnCanTermShort5.Name = "btnCanTermShort5";
            this.btnCanTermShort5.Size = new System.Drawing.Size(183, 24);
            this.btnCanTermShort5.TabIndex = 14;
            this.btnCanTermShort5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCanTermShort5.UseVisualStyleBackColor = true;
            this.btnCanTermShort5.Click += new System.EventHandler(this.btnCanTermShort1_Click);
            // 
            // btnCanTermShort4
            // 
            this.btnCanTermShort4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermShort4.Location = new System.Drawing.Point(12, 135);
            this.btnCanTermShort4.Name = "btnCanTermShort4";
            this.btnCanTermShort4.Size = new System.Drawing.Size(183, 24);
            this.btnCanTermShort4.TabIndex = 11;
            this.btnCanTermShort4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCanTermShort4.UseVisualStyleBackColor = true;
            this.btnCanTermShort4.Click += new System.EventHandler(this.btnCanTermShort1_Click);
            // 
            // btnCanTermShort3
            // 
            this.btnCanTermShort3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermShort3.Location = new System.Drawing.Point(12, 98);
            this.btnCanTermShort3.Name = "btnCanTermShort3";
            this.btnCanTermShort3.Size = new System.Drawing.Size(183, 24);
            this.btnCanTermShort3.TabIndex = 8;
            this.btnCanTermShort3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCanTermShort3.UseVisualStyleBackColor = true;
            this.btnCanTermShort3.Click += new System.EventHandler(this.btnCanTermShort1_Click);
            // 
            // btnCanTermShort2
            // 
            this.btnCanTermShort2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermShort2.Location = new System.Drawing.Point(12, 61);
            this.btnCanTermShort2.Name = "btnCanTermShort2";
            this.btnCanTermShort2.Size = new System.Drawing.Size(183, 24);
            this.btnCanTermShort2.TabIndex = 5;
            this.btnCanTermShort2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCanTermShort2.UseVisualStyleBackColor = true;
            this.btnCanTermShort2.Click += new System.EventHandler(this.btnCanTermShort1_Click);
            // 
            // btnCanTermShort1
            // 
            this.btnCanTermShort1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermShort1.Location = new System.Drawing.Point(12, 24);
            this.btnCanTermShort1.Name = "btnCanTermShort1";
            this.btnCanTermShort1.Size = new System.Drawing.Size(183, 24);
            this.btnCanTermShort1.TabIndex = 2;
            this.btnCanTermShort1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCanTermShort1.UseVisualStyleBackColor = true;
            this.btnCanTermShort1.Click += new System.EventHandler(this.btnCanTermShort1_Click);
            // 
            // gbCanManualResponse
            // 
            this.gbCanManualResponse.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.gbCanManualResponse.Controls.Add(this.cbCanopenTermSpecifier);
            this.gbCanManualResponse.Controls.Add(this.btnCanTermDispInfo);
            this.gbCanManualResponse.Controls.Add(this.btnCanTermBrowse);
            this.gbCanManualResponse.Controls.Add(this.tbCanTermFileName);
            this.gbCanManualResponse.Controls.Add(this.cbCanTermLog);
            this.gbCanManualResponse.Controls.Add(this.btnCanTermCopy);
            this.gbCanManualResponse.Controls.Add(this.cbCanTermTimestamp);
            this.gbCanManualResponse.Controls.Add(this.cbCanTermShowCmd);
            this.gbCanManualResponse.Controls.Add(this.cbCanTermLineNums);
            this.gbCanManualResponse.Controls.Add(this.btnCanTermClear);
            this.gbCanManualResponse.Controls.Add(this.lbCanOpenTerm);
            this.gbCanManualResponse.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCanManualResponse.Location = new System.Drawing.Point(440, 245);
            this.gbCanManualResponse.Name = "gbCanManualResponse";
            this.gbCanManualResponse.Size = new System.Drawing.Size(684, 389);
            this.gbCanManualResponse.TabIndex = 21;
            this.gbCanManualResponse.TabStop = false;
            this.gbCanManualResponse.Text = "  Response  ";
            // 
            // cbCanopenTermSpecifier
            // 
            this.cbCanopenTermSpecifier.AutoSize = true;
            this.cbCanopenTermSpecifier.Checked = true;
            this.cbCanopenTermSpecifier.CheckState = CheckState.Checked;
            this.cbCanopenTermSpecifier.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCanopenTermSpecifier.Location = new System.Drawing.Point(422, 25);
            this.cbCanopenTermSpecifier.Name = "cbCanopenTermSpecifier";
            this.cbCanopenTermSpecifier.Size = new System.Drawing.Size(137, 20);
            this.cbCanopenTermSpecifier.TabIndex = 28;
            this.cbCanopenTermSpecifier.Text = "Show Specifier info";
            this.cbCanopenTermSpecifier.UseVisualStyleBackColor = true;
            // 
            // btnCanTermDispInfo
            // 
            this.btnCanTermDispInfo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnCanTermDispInfo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermDispInfo.Location = new System.Drawing.Point(97, 356);
            this.btnCanTermDispInfo.Name = "btnCanTermDispInfo";
            this.btnCanTermDispInfo.Size = new System.Drawing.Size(89, 23);
            this.btnCanTermDispInfo.TabIndex = 27;
            this.btnCanTermDispInfo.Text = "Display Info";
            this.btnCanTermDispInfo.UseVisualStyleBackColor = true;
            this.btnCanTermDispInfo.Click += new System.EventHandler(this.btnCanTermDispInfo_Click);
            // 
            // btnCanTermBrowse
            // 
            this.btnCanTermBrowse.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCanTermBrowse.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermBrowse.Location = new System.Drawing.Point(597, 317);
            this.btnCanTermBrowse.Name = "btnCanTermBrowse";
            this.btnCanTermBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnCanTermBrowse.TabIndex = 26;
            this.btnCanTermBrowse.Text = "Browse ...";
            this.btnCanTermBrowse.UseVisualStyleBackColor = true;
            this.btnCanTermBrowse.Click += new System.EventHandler(this.btnCanTermBrowse_Click);
            // 
            // tbCanTermFileName
            // 
            this.tbCanTermFileName.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.tbCanTermFileName.BorderStyle = BorderStyle.FixedSingle;
            this.tbCanTermFileName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCanTermFileName.Location = new System.Drawing.Point(97, 317);
            this.tbCanTermFileName.Name = "tbCanTermFileName";
            this.tbCanTermFileName.Size = new System.Drawing.Size(494, 22);
            this.tbCanTermFileName.TabIndex = 25;
            this.tbCanTermFileName.KeyPress += DingSuppression_KeyPress;
            // 
            // cbCanTermLog
            // 
            this.cbCanTermLog.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cbCanTermLog.AutoSize = true;
            this.cbCanTermLog.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCanTermLog.Location = new System.Drawing.Point(12, 319);
            this.cbCanTermLog.Name = "cbCanTermLog";
            this.cbCanTermLog.Size = new System.Drawing.Size(87, 20);
            this.cbCanTermLog.TabIndex = 24;
            this.cbCanTermLog.Text = "Log to file:";
            this.cbCanTermLog.UseVisualStyleBackColor = true;
            this.cbCanTermLog.CheckedChanged += new System.EventHandler(this.cbCanTermLog_CheckedChanged);
            // 
            // btnCanTermCopy
            // 
            this.btnCanTermCopy.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCanTermCopy.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermCopy.Location = new System.Drawing.Point(597, 356);
            this.btnCanTermCopy.Name = "btnCanTermCopy";
            this.btnCanTermCopy.Size = new System.Drawing.Size(75, 23);
            this.btnCanTermCopy.TabIndex = 23;
            this.btnCanTermCopy.Text = "Copy";
            this.btnCanTermCopy.UseVisualStyleBackColor = true;
            this.btnCanTermCopy.Click += new System.EventHandler(this.btnCanTermCopy_Click);
            // 
            // cbCanTermTimestamp
            // 
            this.cbCanTermTimestamp.AutoSize = true;
            this.cbCanTermTimestamp.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCanTermTimestamp.Location = new System.Drawing.Point(154, 25);
            this.cbCanTermTimestamp.Name = "cbCanTermTimestamp";
            this.cbCanTermTimestamp.Size = new System.Drawing.Size(124, 20);
            this.cbCanTermTimestamp.TabIndex = 21;
            this.cbCanTermTimestamp.Text = "Show timestamp";
            this.cbCanTermTimestamp.UseVisualStyleBackColor = true;
            // 
            // cbCanTermShowCmd
            // 
            this.cbCanTermShowCmd.AutoSize = true;
            this.cbCanTermShowCmd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCanTermShowCmd.Location = new System.Drawing.Point(296, 25);
            this.cbCanTermShowCmd.Name = "cbCanTermShowCmd";
            this.cbCanTermShowCmd.Size = new System.Drawing.Size(120, 20);
            this.cbCanTermShowCmd.TabIndex = 20;
            this.cbCanTermShowCmd.Text = "Show command";
            this.cbCanTermShowCmd.UseVisualStyleBackColor = true;
            // 
            // cbCanTermLineNums
            // 
            this.cbCanTermLineNums.AutoSize = true;
            this.cbCanTermLineNums.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCanTermLineNums.Location = new System.Drawing.Point(12, 25);
            this.cbCanTermLineNums.Name = "cbCanTermLineNums";
            this.cbCanTermLineNums.Size = new System.Drawing.Size(137, 20);
            this.cbCanTermLineNums.TabIndex = 19;
            this.cbCanTermLineNums.Text = "Show line numbers";
            this.cbCanTermLineNums.UseVisualStyleBackColor = true;
            // 
            // btnCanTermClear
            // 
            this.btnCanTermClear.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnCanTermClear.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermClear.Location = new System.Drawing.Point(12, 356);
            this.btnCanTermClear.Name = "btnCanTermClear";
            this.btnCanTermClear.Size = new System.Drawing.Size(75, 23);
            this.btnCanTermClear.TabIndex = 16;
            this.btnCanTermClear.Text = "Clear";
            this.btnCanTermClear.UseVisualStyleBackColor = true;
            this.btnCanTermClear.Click += new System.EventHandler(this.btnCanTermClear_Click);
            // 
            // lbCanOpenTerm
            // 
            this.lbCanOpenTerm.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lbCanOpenTerm.BorderStyle = BorderStyle.FixedSingle;
            this.lbCanOpenTerm.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCanOpenTerm.FormattingEnabled = true;
            this.lbCanOpenTerm.IntegralHeight = false;
            this.lbCanOpenTerm.ItemHeight = 16;
            this.lbCanOpenTerm.Location = new System.Drawing.Point(12, 54);
            this.lbCanOpenTerm.Name = "lbCanOpenTerm";
            this.lbCanOpenTerm.Size = new System.Drawing.Size(660, 255);
            this.lbCanOpenTerm.TabIndex = 15;
            // 
            // gbCanManualTargetDevice
            // 
            this.gbCanManualTargetDevice.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.gbCanManualTargetDevice.Controls.Add(this.lvCanTermDevices);
            this.gbCanManualTargetDevice.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCanManualTargetDevice.Location = new System.Drawing.Point(440, 12);
            this.gbCanManualTargetDevice.Name = "gbCanManualTargetDevice";
            this.gbCanManualTargetDevice.Size = new System.Drawing.Size(684, 146);
            this.gbCanManualTargetDevice.TabIndex = 22;
            this.gbCanManualTargetDevice.TabStop = false;
            this.gbCanManualTargetDevice.Text = "  Select Target Device  ";
            // 
            // lvCanTermDevices
            // 
            this.lvCanTermDevices.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lvCanTermDevices.Columns.AddRange(
                new System.Windows.Forms.ColumnHeader[]
                {
                    this.columnHeader1,
                    this.columnHeader2,
                    this.columnHeader3,
                    this.columnHeader4
                });
            this.lvCanTermDevices.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvCanTermDevices.FullRowSelect = true;
            this.lvCanTermDevices.GridLines = true;
            this.lvCanTermDevices.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvCanTermDevices.HideSelection = false;
            this.lvCanTermDevices.Location = new System.Drawing.Point(12, 20);
            this.lvCanTermDevices.MultiSelect = false;
            this.lvCanTermDevices.Name = "lvCanTermDevices";
            this.lvCanTermDevices.ShowGroups = false;
            this.lvCanTermDevices.Size = new System.Drawing.Size(660, 116);
            this.lvCanTermDevices.TabIndex = 18;
            this.lvCanTermDevices.UseCompatibleStateImageBehavior = false;
            this.lvCanTermDevices.View = View.Details;
            this.lvCanTermDevices.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvCanTermDevices_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Device Type";
            this.columnHeader1.Width = 93;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Serial #";
            this.columnHeader2.Width = 93;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Port";
            this.columnHeader3.Width = 93;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Address (NodeID)";
            this.columnHeader4.Width = 155;
            // 
            // grbCANTerminalCommands
            // 
            this.grbCANTerminalCommands.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)));
            this.grbCANTerminalCommands.Controls.Add(this.lbCanOpenCmds);
            this.grbCANTerminalCommands.Controls.Add(this.btnCanTermWrite);
            this.grbCANTerminalCommands.Controls.Add(this.tbCanWriteData);
            this.grbCANTerminalCommands.Controls.Add(this.btnCanTermRead);
            this.grbCANTerminalCommands.Controls.Add(this.label13);
            this.grbCANTerminalCommands.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbCANTerminalCommands.Location = new System.Drawing.Point(12, 245);
            this.grbCANTerminalCommands.Name = "grbCANTerminalCommands";
            this.grbCANTerminalCommands.Size = new System.Drawing.Size(414, 389);
            this.grbCANTerminalCommands.TabIndex = 20;
            this.grbCANTerminalCommands.TabStop = false;
            this.grbCANTerminalCommands.Text = "  Command  [SDO Index, SubIndex]";
            // 
            // lbCanOpenCmds
            // 
            this.lbCanOpenCmds.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lbCanOpenCmds.BorderStyle = BorderStyle.FixedSingle;
            this.lbCanOpenCmds.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCanOpenCmds.FormattingEnabled = true;
            this.lbCanOpenCmds.ItemHeight = 16;
            this.lbCanOpenCmds.Location = new System.Drawing.Point(12, 25);
            this.lbCanOpenCmds.Name = "lbCanOpenCmds";
            this.lbCanOpenCmds.Size = new System.Drawing.Size(390, 306);
            this.lbCanOpenCmds.TabIndex = 23;
            this.lbCanOpenCmds.SelectedIndexChanged += new System.EventHandler(this.lbCanOpenCmds_SelectedIndexChanged);
            this.lbCanOpenCmds.DoubleClick += new System.EventHandler(this.btnCanTermRead_Click);
            // 
            // btnCanTermWrite
            // 
            this.btnCanTermWrite.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnCanTermWrite.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCanTermWrite.Location = new System.Drawing.Point(317, 349);
            this.btnCanTermWrite.Name = "btnCanTermWrite";
            this.btnCanTermWrite.Size = new System.Drawing.Size(85, 30);
            this.btnCanTermWrite.TabIndex = 22;
            this.btnCanTermWrite.Text = "Write";
            this.btnCanTermWrite.UseVisualStyleBackColor = true;
            this.btnCanTermWrite.Click += new System.EventHandler(this.btnCanTermWrite_Click);
            // 
            // tbCanWriteData
            // 
            this.tbCanWriteData.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.tbCanWriteData.BorderStyle = BorderStyle.FixedSingle;
            this.tbCanWriteData.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCanWriteData.Location = new System.Drawing.Point(164, 352);
        }
    }
}
