/*
 * Sets layout, defaults and event handlers for the form's chart, CSV-save and TR2 calibration
 * controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Arction.WinForms.Charting;

namespace ZENRIVEX {
    public partial class MainForm : System.Windows.Forms.Form {
        /// <summary>
        /// Every control used here must already exist before this runs, or the first property set
        /// fails.
        /// </summary>
        private void InitializeComponentPart8() {
            this.cbSingleYaxis.UseVisualStyleBackColor = true;
            this.cbSingleYaxis.CheckedChanged += new System.EventHandler(this.cbSingleYaxis_CheckedChanged);
            // 
            // cbYaxisAutoFit
            // 
            this.cbYaxisAutoFit.AutoSize = true;
            this.cbYaxisAutoFit.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbYaxisAutoFit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.cbYaxisAutoFit.Location = new System.Drawing.Point(31, 111);
            this.cbYaxisAutoFit.Name = "cbYaxisAutoFit";
            this.cbYaxisAutoFit.Size = new System.Drawing.Size(91, 17);
            this.cbYaxisAutoFit.TabIndex = 9;
            this.cbYaxisAutoFit.Text = "Y-Axis AutoFit";
            this.cbYaxisAutoFit.UseVisualStyleBackColor = true;
            this.cbYaxisAutoFit.CheckedChanged += new System.EventHandler(this.cbYaxisAutoFit_CheckedChanged);
            // 
            // cbChXaxisShow
            // 
            this.cbChXaxisShow.AutoSize = true;
            this.cbChXaxisShow.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbChXaxisShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.cbChXaxisShow.Location = new System.Drawing.Point(103, 54);
            this.cbChXaxisShow.Name = "cbChXaxisShow";
            this.cbChXaxisShow.Size = new System.Drawing.Size(110, 17);
            this.cbChXaxisShow.TabIndex = 2;
            this.cbChXaxisShow.Text = "Show Zero X-Axis";
            this.cbChXaxisShow.UseVisualStyleBackColor = true;
            this.cbChXaxisShow.CheckedChanged += new System.EventHandler(this.cbChXaxisShow_CheckedChanged);
            // 
            // udXaxisRangeMax
            // 
            this.udXaxisRangeMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udXaxisRangeMax.Location = new System.Drawing.Point(55, 21);
            this.udXaxisRangeMax.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.udXaxisRangeMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udXaxisRangeMax.Name = "udXaxisRangeMax";
            this.udXaxisRangeMax.Size = new System.Drawing.Size(99, 22);
            this.udXaxisRangeMax.TabIndex = 0;
            this.udXaxisRangeMax.ThousandsSeparator = true;
            this.udXaxisRangeMax.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.udXaxisRangeMax.ValueChanged += new System.EventHandler(this.udXaxisRangeMax_ValueChanged);
            // 
            // cbYaxisLayout
            // 
            this.cbYaxisLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbYaxisLayout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.cbYaxisLayout.FormattingEnabled = true;
            this.cbYaxisLayout.Location = new System.Drawing.Point(76, 81);
            this.cbYaxisLayout.Name = "cbYaxisLayout";
            this.cbYaxisLayout.Size = new System.Drawing.Size(146, 24);
            this.cbYaxisLayout.TabIndex = 8;
            this.cbYaxisLayout.SelectedIndexChanged += new System.EventHandler(this.cbYaxisLayout_SelectedIndexChanged);
            // 
            // gbChartReadingsSelection
            // 
            this.gbChartReadingsSelection.Controls.Add(this.cmbChartStreamMode);
            this.gbChartReadingsSelection.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.gbChartReadingsSelection.Location = new System.Drawing.Point(5, 6);
            this.gbChartReadingsSelection.Name = "gbChartReadingsSelection";
            this.gbChartReadingsSelection.Size = new System.Drawing.Size(229, 46);
            this.gbChartReadingsSelection.TabIndex = 3;
            this.gbChartReadingsSelection.TabStop = false;
            this.gbChartReadingsSelection.Text = "Readings Selection";
            // 
            // cmbChartStreamMode
            // 
            this.cmbChartStreamMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChartStreamMode.FormattingEnabled = true;
            this.cmbChartStreamMode.Location = new System.Drawing.Point(10, 16);
            this.cmbChartStreamMode.Name = "cmbChartStreamMode";
            this.cmbChartStreamMode.Size = new System.Drawing.Size(211, 24);
            this.cmbChartStreamMode.TabIndex = 15;
            this.cmbChartStreamMode.SelectedIndexChanged += new System.EventHandler(this.cmbChartStreamMode_SelectedIndexChanged);
            // 
            // tpRealTimeChartPrint
            // 
            this.tpRealTimeChartPrint.BackColor = System.Drawing.Color.Silver;
            this.tpRealTimeChartPrint.Controls.Add(this.ckbChartSaveEnable);
            this.tpRealTimeChartPrint.Controls.Add(this.gbChartSaveToFileSetup);
            this.tpRealTimeChartPrint.Controls.Add(this.gbChartImage);
            this.tpRealTimeChartPrint.Location = new System.Drawing.Point(4, 26);
            this.tpRealTimeChartPrint.Name = "tpRealTimeChartPrint";
            this.tpRealTimeChartPrint.Padding = new System.Windows.Forms.Padding(3);
            this.tpRealTimeChartPrint.Size = new System.Drawing.Size(241, 610);
            this.tpRealTimeChartPrint.TabIndex = 1;
            this.tpRealTimeChartPrint.Text = "Save / Print";
            // 
            // ckbChartSaveEnable
            // 
            this.ckbChartSaveEnable.AutoSize = true;
            this.ckbChartSaveEnable.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ckbChartSaveEnable.Location = new System.Drawing.Point(7, 16);
            this.ckbChartSaveEnable.Name = "ckbChartSaveEnable";
            this.ckbChartSaveEnable.Size = new System.Drawing.Size(117, 20);
            this.ckbChartSaveEnable.TabIndex = 18;
            this.ckbChartSaveEnable.Text = "Save to .csv file";
            this.ckbChartSaveEnable.UseVisualStyleBackColor = true;
            this.ckbChartSaveEnable.CheckedChanged += new System.EventHandler(this.ckbChartSaveEnable_CheckedChanged);
            // 
            // gbChartSaveToFileSetup
            // 
            this.gbChartSaveToFileSetup.Controls.Add(this.gbChartFileSaveWhen);
            this.gbChartSaveToFileSetup.Controls.Add(this.gbChartFileSaveSeries);
            this.gbChartSaveToFileSetup.Controls.Add(this.lbChartFileSeperatorChar);
            this.gbChartSaveToFileSetup.Controls.Add(this.tbChartFileSeperatorChar);
            this.gbChartSaveToFileSetup.Controls.Add(this.ckbChartFileIncludeHeader);
            this.gbChartSaveToFileSetup.Controls.Add(this.btChartFileOpen);
            this.gbChartSaveToFileSetup.Controls.Add(this.btChartFileNew);
            this.gbChartSaveToFileSetup.Controls.Add(this.lbChartDirectory);
            this.gbChartSaveToFileSetup.Controls.Add(this.lbChartFilename);
            this.gbChartSaveToFileSetup.Controls.Add(this.tbChartDirectory);
            this.gbChartSaveToFileSetup.Controls.Add(this.tbChartFilename);
            this.gbChartSaveToFileSetup.Enabled = false;
            this.gbChartSaveToFileSetup.Font = new System.Drawing.Font("Arial", 9.75F);
            this.gbChartSaveToFileSetup.Location = new System.Drawing.Point(6, 42);
            this.gbChartSaveToFileSetup.Name = "gbChartSaveToFileSetup";
            this.gbChartSaveToFileSetup.Size = new System.Drawing.Size(226, 453);
            this.gbChartSaveToFileSetup.TabIndex = 17;
            this.gbChartSaveToFileSetup.TabStop = false;
            this.gbChartSaveToFileSetup.Text = "Save to CSV File";
            // 
            // gbChartFileSaveWhen
            // 
            this.gbChartFileSaveWhen.Controls.Add(this.rbChartFileSaveOnStopButton);
            this.gbChartFileSaveWhen.Controls.Add(this.rbChartFileSaveUserDefined);
            this.gbChartFileSaveWhen.Location = new System.Drawing.Point(6, 287);
            this.gbChartFileSaveWhen.Name = "gbChartFileSaveWhen";
            this.gbChartFileSaveWhen.Size = new System.Drawing.Size(214, 84);
            this.gbChartFileSaveWhen.TabIndex = 10;
            this.gbChartFileSaveWhen.TabStop = false;
            this.gbChartFileSaveWhen.Text = "Save when...";
            // 
            // rbChartFileSaveOnStopButton
            // 
            this.rbChartFileSaveOnStopButton.AutoSize = true;
            this.rbChartFileSaveOnStopButton.Font = new System.Drawing.Font("Arial", 9F);
            this.rbChartFileSaveOnStopButton.Location = new System.Drawing.Point(11, 46);
            this.rbChartFileSaveOnStopButton.Name = "rbChartFileSaveOnStopButton";
            this.rbChartFileSaveOnStopButton.Size = new System.Drawing.Size(178, 19);
            this.rbChartFileSaveOnStopButton.TabIndex = 0;
            this.rbChartFileSaveOnStopButton.Text = "[Stop] pressed or Triggered ";
            this.rbChartFileSaveOnStopButton.UseVisualStyleBackColor = true;
            // 
            // rbChartFileSaveUserDefined
            // 
            this.rbChartFileSaveUserDefined.AutoSize = true;
            this.rbChartFileSaveUserDefined.Checked = true;
            this.rbChartFileSaveUserDefined.Font = new System.Drawing.Font("Arial", 9F);
            this.rbChartFileSaveUserDefined.Location = new System.Drawing.Point(11, 21);
            this.rbChartFileSaveUserDefined.Name = "rbChartFileSaveUserDefined";
            this.rbChartFileSaveUserDefined.Size = new System.Drawing.Size(137, 19);
            this.rbChartFileSaveUserDefined.TabIndex = 0;
            this.rbChartFileSaveUserDefined.TabStop = true;
            this.rbChartFileSaveUserDefined.Text = "User presses [Save]";
            this.rbChartFileSaveUserDefined.UseVisualStyleBackColor = true;
            // 
            // gbChartFileSaveSeries
            // 
            this.gbChartFileSaveSeries.Controls.Add(this.rbChartFileAutoCreate);
            this.gbChartFileSaveSeries.Controls.Add(this.rbChartFileOverWrite);
            this.gbChartFileSaveSeries.Location = new System.Drawing.Point(6, 180);
            this.gbChartFileSaveSeries.Name = "gbChartFileSaveSeries";
            this.gbChartFileSaveSeries.Size = new System.Drawing.Size(214, 97);
            this.gbChartFileSaveSeries.TabIndex = 9;
            this.gbChartFileSaveSeries.TabStop = false;
            this.gbChartFileSaveSeries.Text = "Save new data series to ...";
            // 
            // rbChartFileAutoCreate
            // 
            this.rbChartFileAutoCreate.AutoSize = true;
            this.rbChartFileAutoCreate.Checked = true;
            this.rbChartFileAutoCreate.Font = new System.Drawing.Font("Arial", 9F);
            this.rbChartFileAutoCreate.Location = new System.Drawing.Point(9, 53);
            this.rbChartFileAutoCreate.Name = "rbChartFileAutoCreate";
            this.rbChartFileAutoCreate.Size = new System.Drawing.Size(185, 34);
            this.rbChartFileAutoCreate.TabIndex = 0;
            this.rbChartFileAutoCreate.TabStop = true;
            this.rbChartFileAutoCreate.Text = "Current file auto-incremented\r\n(creates new file each time)";
            this.rbChartFileAutoCreate.UseVisualStyleBackColor = true;
            // 
            // rbChartFileOverWrite
            // 
            this.rbChartFileOverWrite.AutoSize = true;
            this.rbChartFileOverWrite.Font = new System.Drawing.Font("Arial", 9F);
            this.rbChartFileOverWrite.Location = new System.Drawing.Point(9, 22);
            this.rbChartFileOverWrite.Name = "rbChartFileOverWrite";
            this.rbChartFileOverWrite.Size = new System.Drawing.Size(170, 19);
            this.rbChartFileOverWrite.TabIndex = 0;
            this.rbChartFileOverWrite.Text = "Current file (will over-write)";
            this.rbChartFileOverWrite.UseVisualStyleBackColor = true;
            // 
            // lbChartFileSeperatorChar
            // 
            this.lbChartFileSeperatorChar.AutoSize = true;
            this.lbChartFileSeperatorChar.Location = new System.Drawing.Point(92, 416);
            this.lbChartFileSeperatorChar.Name = "lbChartFileSeperatorChar";
            this.lbChartFileSeperatorChar.Size = new System.Drawing.Size(93, 16);
            this.lbChartFileSeperatorChar.TabIndex = 8;
            this.lbChartFileSeperatorChar.Text = "Seperator char";
            // 
            // tbChartFileSeperatorChar
            // 
            this.tbChartFileSeperatorChar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbChartFileSeperatorChar.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.tbChartFileSeperatorChar.Location = new System.Drawing.Point(190, 414);
            this.tbChartFileSeperatorChar.MaxLength = 1;
            this.tbChartFileSeperatorChar.Name = "tbChartFileSeperatorChar";
            this.tbChartFileSeperatorChar.Size = new System.Drawing.Size(16, 22);
            this.tbChartFileSeperatorChar.TabIndex = 7;
            this.tbChartFileSeperatorChar.Text = ",";
            // 
            // ckbChartFileIncludeHeader
            // 
            this.ckbChartFileIncludeHeader.AutoSize = true;
            this.ckbChartFileIncludeHeader.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckbChartFileIncludeHeader.Checked = true;
            this.ckbChartFileIncludeHeader.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbChartFileIncludeHeader.Location = new System.Drawing.Point(44, 388);
            this.ckbChartFileIncludeHeader.Name = "ckbChartFileIncludeHeader";
            this.ckbChartFileIncludeHeader.Size = new System.Drawing.Size(162, 20);
            this.ckbChartFileIncludeHeader.TabIndex = 6;
            this.ckbChartFileIncludeHeader.Text = "Include Channel header";
            this.ckbChartFileIncludeHeader.UseVisualStyleBackColor = true;
            // 
            // btChartFileOpen
            // 
            this.btChartFileOpen.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btChartFileOpen.Location = new System.Drawing.Point(12, 140);
            this.btChartFileOpen.Name = "btChartFileOpen";
            this.btChartFileOpen.Size = new System.Drawing.Size(58, 23);
            this.btChartFileOpen.TabIndex = 5;
            this.btChartFileOpen.Text = "Open";
            this.btChartFileOpen.UseVisualStyleBackColor = true;
            this.btChartFileOpen.Click += new System.EventHandler(this.btChartFileOpen_Click);
            // 
            // btChartFileNew
            // 
            this.btChartFileNew.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btChartFileNew.Location = new System.Drawing.Point(148, 140);
            this.btChartFileNew.Name = "btChartFileNew";
            this.btChartFileNew.Size = new System.Drawing.Size(58, 23);
            this.btChartFileNew.TabIndex = 5;
            this.btChartFileNew.Text = "New";
            this.btChartFileNew.UseVisualStyleBackColor = true;
            this.btChartFileNew.Click += new System.EventHandler(this.btChartFileNew_Click);
            // 
            // lbChartDirectory
            // 
            this.lbChartDirectory.AutoSize = true;
            this.lbChartDirectory.Location = new System.Drawing.Point(9, 69);
            this.lbChartDirectory.Name = "lbChartDirectory";
            this.lbChartDirectory.Size = new System.Drawing.Size(64, 16);
            this.lbChartDirectory.TabIndex = 2;
            this.lbChartDirectory.Text = "Directory:";
            // 
            // lbChartFilename
            // 
            this.lbChartFilename.AutoSize = true;
            this.lbChartFilename.Location = new System.Drawing.Point(9, 23);
            this.lbChartFilename.Name = "lbChartFilename";
            this.lbChartFilename.Size = new System.Drawing.Size(100, 16);
            this.lbChartFilename.TabIndex = 2;
            this.lbChartFilename.Text = "Filename (.csv):";
            // 
            // tbChartDirectory
            // 
            this.tbChartDirectory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbChartDirectory.Font = new System.Drawing.Font("Arial", 9F);
            this.tbChartDirectory.Location = new System.Drawing.Point(12, 88);
            this.tbChartDirectory.Multiline = true;
            this.tbChartDirectory.Name = "tbChartDirectory";
            this.tbChartDirectory.ReadOnly = true;
            this.tbChartDirectory.Size = new System.Drawing.Size(194, 47);
            this.tbChartDirectory.TabIndex = 1;
            // 
            // tbChartFilename
            // 
            this.tbChartFilename.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbChartFilename.Font = new System.Drawing.Font("Arial", 9F);
            this.tbChartFilename.Location = new System.Drawing.Point(12, 42);
            this.tbChartFilename.Name = "tbChartFilename";
            this.tbChartFilename.ReadOnly = true;
            this.tbChartFilename.Size = new System.Drawing.Size(194, 21);
            this.tbChartFilename.TabIndex = 1;
            // 
            // gbChartImage
            // 
            this.gbChartImage.Controls.Add(this.btCopy);
            this.gbChartImage.Controls.Add(this.btPrint);
            this.gbChartImage.Controls.Add(this.btSave);
            this.gbChartImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.gbChartImage.Location = new System.Drawing.Point(6, 513);
            this.gbChartImage.Name = "gbChartImage";
            this.gbChartImage.Size = new System.Drawing.Size(228, 80);
            this.gbChartImage.TabIndex = 15;
            this.gbChartImage.TabStop = false;
            this.gbChartImage.Text = "Print / Save / Copy Chart image";
            // 
            // btCopy
            // 
            this.btCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCopy.Image = global::ZENRIVEX.Properties.Resources.copy_40x40;
            this.btCopy.Location = new System.Drawing.Point(171, 29);
            this.btCopy.Name = "btCopy";
            this.btCopy.Size = new System.Drawing.Size(40, 40);
            this.btCopy.TabIndex = 12;
            this.btCopy.UseVisualStyleBackColor = true;
            this.btCopy.Click += new System.EventHandler(this.btCopy_Click);
            // 
            // btPrint
            // 
            this.btPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPrint.Image = global::ZENRIVEX.Properties.Resources.print_40x40;
            this.btPrint.Location = new System.Drawing.Point(19, 29);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(40, 40);
            this.btPrint.TabIndex = 5;
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // btSave
            // 
            this.btSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSave.Image = global::ZENRIVEX.Properties.Resources.save_40x40;
            this.btSave.Location = new System.Drawing.Point(95, 29);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(40, 40);
            this.btSave.TabIndex = 9;
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // tpRealTimeChartGeneral
            // 
            this.tpRealTimeChartGeneral.BackColor = System.Drawing.Color.Silver;
            this.tpRealTimeChartGeneral.Controls.Add(this.tbChartErrorLog);
            this.tpRealTimeChartGeneral.Controls.Add(this.btChartADCTakeNet);
            this.tpRealTimeChartGeneral.Controls.Add(this.ckbChartADCNetMode);
            this.tpRealTimeChartGeneral.Controls.Add(this.cbKeepOldSeriesData);
            this.tpRealTimeChartGeneral.Controls.Add(this.ckbChartUseTrigger);
            this.tpRealTimeChartGeneral.Controls.Add(this.btChartTitleClear);
            this.tpRealTimeChartGeneral.Controls.Add(this.tbChartTitle);
            this.tpRealTimeChartGeneral.Controls.Add(this.lbChartErrorLog);
            this.tpRealTimeChartGeneral.Controls.Add(this.lbChartTitle);
            this.tpRealTimeChartGeneral.Location = new System.Drawing.Point(4, 26);
            this.tpRealTimeChartGeneral.Name = "tpRealTimeChartGeneral";
            this.tpRealTimeChartGeneral.Size = new System.Drawing.Size(241, 610);
            this.tpRealTimeChartGeneral.TabIndex = 2;
            this.tpRealTimeChartGeneral.Text = "General";
            // 
            // tbChartErrorLog
            // 
            this.tbChartErrorLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbChartErrorLog.Font = new System.Drawing.Font("Arial", 9F);
            this.tbChartErrorLog.Location = new System.Drawing.Point(13, 277);
            this.tbChartErrorLog.Multiline = true;
            this.tbChartErrorLog.Name = "tbChartErrorLog";
            this.tbChartErrorLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbChartErrorLog.Size = new System.Drawing.Size(221, 324);
            this.tbChartErrorLog.TabIndex = 14;
            // 
            // btChartADCTakeNet
            // 
            this.btChartADCTakeNet.Enabled = false;
            this.btChartADCTakeNet.Font = new System.Drawing.Font("Arial", 9.75F);
            this.btChartADCTakeNet.Location = new System.Drawing.Point(129, 191);
            this.btChartADCTakeNet.Name = "btChartADCTakeNet";
            this.btChartADCTakeNet.Size = new System.Drawing.Size(105, 23);
            this.btChartADCTakeNet.TabIndex = 13;
            this.btChartADCTakeNet.Text = "Take ADC Tare";
            this.btChartADCTakeNet.UseVisualStyleBackColor = true;
            this.btChartADCTakeNet.Click += new System.EventHandler(this.btChartADCTakeNet_Click);
            // 
            // ckbChartADCNetMode
            // 
            this.ckbChartADCNetMode.AutoSize = true;
            this.ckbChartADCNetMode.Enabled = false;
            this.ckbChartADCNetMode.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ckbChartADCNetMode.Location = new System.Drawing.Point(13, 193);
            this.ckbChartADCNetMode.Name = "ckbChartADCNetMode";
            this.ckbChartADCNetMode.Size = new System.Drawing.Size(114, 20);
            this.ckbChartADCNetMode.TabIndex = 12;
            this.ckbChartADCNetMode.Text = "ADC Net Mode";
            this.ckbChartADCNetMode.UseVisualStyleBackColor = true;
            this.ckbChartADCNetMode.CheckedChanged += new System.EventHandler(this.ckbChartADCNetMode_CheckedChanged);
            // 
            // cbKeepOldSeriesData
            // 
            this.cbKeepOldSeriesData.AutoSize = true;
            this.cbKeepOldSeriesData.Checked = true;
            this.cbKeepOldSeriesData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKeepOldSeriesData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.cbKeepOldSeriesData.Location = new System.Drawing.Point(13, 129);
            this.cbKeepOldSeriesData.Name = "cbKeepOldSeriesData";
            this.cbKeepOldSeriesData.Size = new System.Drawing.Size(182, 20);
            this.cbKeepOldSeriesData.TabIndex = 11;
            this.cbKeepOldSeriesData.Text = "Retain Off-Chart Readings";
            this.cbKeepOldSeriesData.UseVisualStyleBackColor = true;
            this.cbKeepOldSeriesData.CheckedChanged += new System.EventHandler(this.cbKeepOldSeriesData_CheckedChanged);
            // 
            // ckbChartUseTrigger
            // 
            this.ckbChartUseTrigger.AutoSize = true;
            this.ckbChartUseTrigger.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.ckbChartUseTrigger.Location = new System.Drawing.Point(13, 103);
            this.ckbChartUseTrigger.Name = "ckbChartUseTrigger";
            this.ckbChartUseTrigger.Size = new System.Drawing.Size(165, 20);
            this.ckbChartUseTrigger.TabIndex = 0;
            this.ckbChartUseTrigger.Text = "Enable Trigger function";
            this.ckbChartUseTrigger.UseVisualStyleBackColor = true;
            this.ckbChartUseTrigger.CheckedChanged += new System.EventHandler(this.ckbChartUseTrigger_CheckedChanged);
            // 
            // btChartTitleClear
            // 
            this.btChartTitleClear.Font = new System.Drawing.Font("Arial", 9F);
            this.btChartTitleClear.Location = new System.Drawing.Point(188, 20);
            this.btChartTitleClear.Name = "btChartTitleClear";
            this.btChartTitleClear.Size = new System.Drawing.Size(50, 23);
            this.btChartTitleClear.TabIndex = 2;
            this.btChartTitleClear.Text = "clear";
            this.btChartTitleClear.UseVisualStyleBackColor = true;
            this.btChartTitleClear.Click += new System.EventHandler(this.btChartTitleClear_Click);
            // 
            // tbChartTitle
            // 
            this.tbChartTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbChartTitle.Location = new System.Drawing.Point(3, 45);
            this.tbChartTitle.Name = "tbChartTitle";
            this.tbChartTitle.Size = new System.Drawing.Size(235, 25);
            this.tbChartTitle.TabIndex = 1;
            // 
            // lbChartErrorLog
            // 
            this.lbChartErrorLog.AutoSize = true;
            this.lbChartErrorLog.Location = new System.Drawing.Point(10, 257);
            this.lbChartErrorLog.Name = "lbChartErrorLog";
            this.lbChartErrorLog.Size = new System.Drawing.Size(109, 17);
            this.lbChartErrorLog.TabIndex = 0;
            this.lbChartErrorLog.Text = "Chart Error Log";
            // 
            // lbChartTitle
            // 
            this.lbChartTitle.AutoSize = true;
            this.lbChartTitle.Location = new System.Drawing.Point(10, 22);
            this.lbChartTitle.Name = "lbChartTitle";
            this.lbChartTitle.Size = new System.Drawing.Size(74, 17);
            this.lbChartTitle.TabIndex = 0;
            this.lbChartTitle.Text = "Chart Title";
            // 
            // tpCalibrationTR2
            // 
            this.tpCalibrationTR2.BackColor = System.Drawing.Color.Silver;
            this.tpCalibrationTR2.Controls.Add(this.lbGravCompChange_TR2);
            this.tpCalibrationTR2.Controls.Add(this.ckbEGDG_TR2);
            this.tpCalibrationTR2.Controls.Add(this.lbValueChangedTR2);
            this.tpCalibrationTR2.Controls.Add(this.lbValueChangedSymbolTR2);
            this.tpCalibrationTR2.Controls.Add(this.groupBox21);
            this.tpCalibrationTR2.Controls.Add(this.gbGravitySettingsTR2);
            this.tpCalibrationTR2.Controls.Add(this.gbXYZ_TR2);
            this.tpCalibrationTR2.Controls.Add(this.gbFilterMotionTR2);
            this.tpCalibrationTR2.Controls.Add(this.gbCalDataTR2);
            this.tpCalibrationTR2.Controls.Add(this.cbEnableCalibrationTR2);
            this.tpCalibrationTR2.Controls.Add(this.gbCalScaleTR2);
            this.tpCalibrationTR2.Controls.Add(this.gbCalZeroingOptionsTR2);
            this.tpCalibrationTR2.Controls.Add(this.pnCalSaveTR2);
            this.tpCalibrationTR2.Controls.Add(this.gbCalScaleStatusTR2);
            this.tpCalibrationTR2.Location = new System.Drawing.Point(4, 26);
            this.tpCalibrationTR2.Name = "tpCalibrationTR2";
            this.tpCalibrationTR2.Size = new System.Drawing.Size(1130, 640);
            this.tpCalibrationTR2.TabIndex = 11;
            this.tpCalibrationTR2.Text = "TR2 Set-up";
            this.tpCalibrationTR2.Enter += new System.EventHandler(this.tpCalibrationTR2_Enter);
            this.tpCalibrationTR2.Leave += new System.EventHandler(this.tpCalibrationTR2_Leave);
            // 
            // lbGravCompChange_TR2
            // 
            this.lbGravCompChange_TR2.AutoSize = true;
            this.lbGravCompChange_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbGravCompChange_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbGravCompChange_TR2.Location = new System.Drawing.Point(173, 294);
            this.lbGravCompChange_TR2.Name = "lbGravCompChange_TR2";
            this.lbGravCompChange_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbGravCompChange_TR2.TabIndex = 52;
            this.lbGravCompChange_TR2.Text = "*";
            this.lbGravCompChange_TR2.Visible = false;
            // 
            // ckbEGDG_TR2
            // 
            this.ckbEGDG_TR2.AutoSize = true;
            this.ckbEGDG_TR2.Location = new System.Drawing.Point(11, 298);
            this.ckbEGDG_TR2.Name = "ckbEGDG_TR2";
            this.ckbEGDG_TR2.Size = new System.Drawing.Size(171, 21);
            this.ckbEGDG_TR2.TabIndex = 51;
            this.ckbEGDG_TR2.Text = "Gravity Compensation";
            this.ckbEGDG_TR2.UseVisualStyleBackColor = true;
            this.ckbEGDG_TR2.CheckedChanged += new System.EventHandler(this.TR2_Cal_Control_Changed);
            // 
            // lbValueChangedTR2
            // 
            this.lbValueChangedTR2.AutoSize = true;
            this.lbValueChangedTR2.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lbValueChangedTR2.Location = new System.Drawing.Point(1027, 564);
            this.lbValueChangedTR2.Name = "lbValueChangedTR2";
            this.lbValueChangedTR2.Size = new System.Drawing.Size(93, 16);
            this.lbValueChangedTR2.TabIndex = 50;
            this.lbValueChangedTR2.Text = "Value changed";
            this.lbValueChangedTR2.Visible = false;
            // 
            // lbValueChangedSymbolTR2
            // 
            this.lbValueChangedSymbolTR2.AutoSize = true;
            this.lbValueChangedSymbolTR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbValueChangedSymbolTR2.ForeColor = System.Drawing.Color.Red;
            this.lbValueChangedSymbolTR2.Location = new System.Drawing.Point(1007, 556);
            this.lbValueChangedSymbolTR2.Name = "lbValueChangedSymbolTR2";
            this.lbValueChangedSymbolTR2.Size = new System.Drawing.Size(28, 33);
            this.lbValueChangedSymbolTR2.TabIndex = 49;
            this.lbValueChangedSymbolTR2.Text = "*";
            this.lbValueChangedSymbolTR2.Visible = false;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.mtbUD_TR2);
            this.groupBox21.Controls.Add(this.cmbNS2_TR2);
            this.groupBox21.Controls.Add(this.tbLC_TR2);
            this.groupBox21.Controls.Add(this.LbUD_TR2);
            this.groupBox21.Controls.Add(this.lbUDchange_TR2);
            this.groupBox21.Controls.Add(this.lbNS2change_TR2);
            this.groupBox21.Controls.Add(this.lbLCchange_TR2);
            this.groupBox21.Controls.Add(this.lbNS2_TR2);
            this.groupBox21.Controls.Add(this.lbLC_TR2);
            this.groupBox21.Controls.Add(this.lbUD3change_TR2);
            this.groupBox21.Controls.Add(this.lbUD2change_TR2);
            this.groupBox21.Controls.Add(this.lbUD1change_TR2);
            this.groupBox21.Location = new System.Drawing.Point(11, 420);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(468, 152);
            this.groupBox21.TabIndex = 48;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "General";
            // 
            // mtbUD_TR2
            // 
            this.mtbUD_TR2.AsciiOnly = true;
            this.mtbUD_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mtbUD_TR2.Location = new System.Drawing.Point(113, 116);
            this.mtbUD_TR2.Mask = "CCCCCCCCCCCCCCCCCCCCCCCCCCCCCCCC";
            this.mtbUD_TR2.Name = "mtbUD_TR2";
            this.mtbUD_TR2.PromptChar = ' ';
            this.mtbUD_TR2.Size = new System.Drawing.Size(342, 25);
            this.mtbUD_TR2.TabIndex = 53;
            this.mtbUD_TR2.TextChanged += new System.EventHandler(this.mtbUD_TR2_TextChanged);
            // 
            // cmbNS2_TR2
            // 
            this.cmbNS2_TR2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNS2_TR2.FormattingEnabled = true;
            this.cmbNS2_TR2.Items.AddRange(new object[] {
            "20 kbits/sec",
            "50 kbits/sec",
            "125 kbits/sec",
            "250 kbits/sec",
            "500 kbits/sec",
            "800 kbits/sec",
            "1000 kbits/sec",
            "Unknown"});
            this.cmbNS2_TR2.Location = new System.Drawing.Point(267, 60);
            this.cmbNS2_TR2.Name = "cmbNS2_TR2";
            this.cmbNS2_TR2.Size = new System.Drawing.Size(121, 25);
            this.cmbNS2_TR2.TabIndex = 40;
            this.cmbNS2_TR2.SelectedIndexChanged += new System.EventHandler(this.TR2_Cal_Control_Changed);
            // 
            // tbLC_TR2
            // 
            this.tbLC_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbLC_TR2.Location = new System.Drawing.Point(267, 25);
            this.tbLC_TR2.MaxLength = 5;
            this.tbLC_TR2.Name = "tbLC_TR2";
            this.tbLC_TR2.Size = new System.Drawing.Size(121, 25);
            this.tbLC_TR2.TabIndex = 39;
            this.tbLC_TR2.TextChanged += new System.EventHandler(this.TR2_Cal_Control_Changed);
            // 
            // LbUD_TR2
            // 
            this.LbUD_TR2.AutoSize = true;
            this.LbUD_TR2.Location = new System.Drawing.Point(8, 119);
            this.LbUD_TR2.Name = "LbUD_TR2";
            this.LbUD_TR2.Size = new System.Drawing.Size(103, 17);
            this.LbUD_TR2.TabIndex = 38;
            this.LbUD_TR2.Text = "User Data UD:";
            // 
            // lbUDchange_TR2
            // 
            this.lbUDchange_TR2.AutoSize = true;
            this.lbUDchange_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbUDchange_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbUDchange_TR2.Location = new System.Drawing.Point(435, 95);
            this.lbUDchange_TR2.Name = "lbUDchange_TR2";
            this.lbUDchange_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbUDchange_TR2.TabIndex = 25;
            this.lbUDchange_TR2.Text = "*";
            this.lbUDchange_TR2.Visible = false;
            // 
            // lbNS2change_TR2
            // 
            this.lbNS2change_TR2.AutoSize = true;
            this.lbNS2change_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbNS2change_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbNS2change_TR2.Location = new System.Drawing.Point(387, 62);
            this.lbNS2change_TR2.Name = "lbNS2change_TR2";
            this.lbNS2change_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbNS2change_TR2.TabIndex = 25;
            this.lbNS2change_TR2.Text = "*";
            this.lbNS2change_TR2.Visible = false;
            // 
            // lbLCchange_TR2
            // 
            this.lbLCchange_TR2.AutoSize = true;
            this.lbLCchange_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbLCchange_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbLCchange_TR2.Location = new System.Drawing.Point(387, 25);
            this.lbLCchange_TR2.Name = "lbLCchange_TR2";
            this.lbLCchange_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbLCchange_TR2.TabIndex = 25;
            this.lbLCchange_TR2.Text = "*";
            this.lbLCchange_TR2.Visible = false;
            // 
            // lbNS2_TR2
            // 
            this.lbNS2_TR2.AutoSize = true;
            this.lbNS2_TR2.Location = new System.Drawing.Point(116, 64);
            this.lbNS2_TR2.Name = "lbNS2_TR2";
            this.lbNS2_TR2.Size = new System.Drawing.Size(148, 17);
            this.lbNS2_TR2.TabIndex = 38;
            this.lbNS2_TR2.Text = "CANbus Speed NS2 :";
            // 
            // lbLC_TR2
            // 
            this.lbLC_TR2.AutoSize = true;
            this.lbLC_TR2.Location = new System.Drawing.Point(65, 28);
            this.lbLC_TR2.Name = "lbLC_TR2";
            this.lbLC_TR2.Size = new System.Drawing.Size(198, 17);
            this.lbLC_TR2.TabIndex = 38;
            this.lbLC_TR2.Text = "Min Loadcell Current uA (LC):";
            // 
            // lbUD3change_TR2
            // 
            this.lbUD3change_TR2.AutoSize = true;
            this.lbUD3change_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbUD3change_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbUD3change_TR2.Location = new System.Drawing.Point(410, 95);
            this.lbUD3change_TR2.Name = "lbUD3change_TR2";
            this.lbUD3change_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbUD3change_TR2.TabIndex = 54;
            this.lbUD3change_TR2.Text = "*";
            this.lbUD3change_TR2.Visible = false;
            // 
            // lbUD2change_TR2
            // 
            this.lbUD2change_TR2.AutoSize = true;
            this.lbUD2change_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbUD2change_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbUD2change_TR2.Location = new System.Drawing.Point(387, 95);
            this.lbUD2change_TR2.Name = "lbUD2change_TR2";
            this.lbUD2change_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbUD2change_TR2.TabIndex = 54;
            this.lbUD2change_TR2.Text = "*";
            this.lbUD2change_TR2.Visible = false;
            // 
            // lbUD1change_TR2
            // 
            this.lbUD1change_TR2.AutoSize = true;
            this.lbUD1change_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbUD1change_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbUD1change_TR2.Location = new System.Drawing.Point(361, 95);
            this.lbUD1change_TR2.Name = "lbUD1change_TR2";
            this.lbUD1change_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbUD1change_TR2.TabIndex = 54;
            this.lbUD1change_TR2.Text = "*";
            this.lbUD1change_TR2.Visible = false;
            // 
            // gbGravitySettingsTR2
            // 
            this.gbGravitySettingsTR2.Controls.Add(this.tbGV_TR2);
            this.gbGravitySettingsTR2.Controls.Add(this.tbGF_TR2);
            this.gbGravitySettingsTR2.Controls.Add(this.lbGV_TR2);
            this.gbGravitySettingsTR2.Controls.Add(this.lbGF_TR2);
            this.gbGravitySettingsTR2.Controls.Add(this.lbGVchange_TR2);
            this.gbGravitySettingsTR2.Controls.Add(this.lbGFchange_TR2);
            this.gbGravitySettingsTR2.Enabled = false;
            this.gbGravitySettingsTR2.Location = new System.Drawing.Point(11, 325);
            this.gbGravitySettingsTR2.Name = "gbGravitySettingsTR2";
            this.gbGravitySettingsTR2.Size = new System.Drawing.Size(468, 93);
            this.gbGravitySettingsTR2.TabIndex = 47;
            this.gbGravitySettingsTR2.TabStop = false;
            this.gbGravitySettingsTR2.Text = "Gravity Settings (g)";
            // 
            // tbGV_TR2
            // 
            this.tbGV_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbGV_TR2.Font = new System.Drawing.Font("Arial", 12F);
            this.tbGV_TR2.Location = new System.Drawing.Point(268, 52);
            this.tbGV_TR2.MaxLength = 8;
            this.tbGV_TR2.Name = "tbGV_TR2";
            this.tbGV_TR2.Size = new System.Drawing.Size(120, 26);
            this.tbGV_TR2.TabIndex = 33;
            this.tbGV_TR2.TextChanged += new System.EventHandler(this.TR2_Cal_Control_Changed);
            // 
            // tbGF_TR2
            // 
            this.tbGF_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbGF_TR2.Font = new System.Drawing.Font("Arial", 12F);
            this.tbGF_TR2.Location = new System.Drawing.Point(21, 52);
            this.tbGF_TR2.MaxLength = 8;
            this.tbGF_TR2.Name = "tbGF_TR2";
            this.tbGF_TR2.Size = new System.Drawing.Size(120, 26);
            this.tbGF_TR2.TabIndex = 33;
            this.tbGF_TR2.TextChanged += new System.EventHandler(this.TR2_Cal_Control_Changed);
            // 
            // lbGV_TR2
            // 
            this.lbGV_TR2.AutoSize = true;
            this.lbGV_TR2.Location = new System.Drawing.Point(267, 27);
            this.lbGV_TR2.Name = "lbGV_TR2";
            this.lbGV_TR2.Size = new System.Drawing.Size(118, 17);
            this.lbGV_TR2.TabIndex = 20;
            this.lbGV_TR2.Text = "User Site g (GV):";
            // 
            // lbGF_TR2
            // 
            this.lbGF_TR2.AutoSize = true;
            this.lbGF_TR2.Location = new System.Drawing.Point(18, 27);
            this.lbGF_TR2.Name = "lbGF_TR2";
            this.lbGF_TR2.Size = new System.Drawing.Size(197, 17);
            this.lbGF_TR2.TabIndex = 20;
            this.lbGF_TR2.Text = "Scale Calibration Site g (GF):";
            // 
            // lbGVchange_TR2
            // 
            this.lbGVchange_TR2.AutoSize = true;
            this.lbGVchange_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbGVchange_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbGVchange_TR2.Location = new System.Drawing.Point(388, 53);
            this.lbGVchange_TR2.Name = "lbGVchange_TR2";
            this.lbGVchange_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbGVchange_TR2.TabIndex = 25;
            this.lbGVchange_TR2.Text = "*";
            this.lbGVchange_TR2.Visible = false;
            // 
            // lbGFchange_TR2
            // 
            this.lbGFchange_TR2.AutoSize = true;
            this.lbGFchange_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbGFchange_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbGFchange_TR2.Location = new System.Drawing.Point(138, 53);
            this.lbGFchange_TR2.Name = "lbGFchange_TR2";
            this.lbGFchange_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbGFchange_TR2.TabIndex = 25;
            this.lbGFchange_TR2.Text = "*";
            this.lbGFchange_TR2.Visible = false;
            // 
            // gbXYZ_TR2
            // 
            this.gbXYZ_TR2.Controls.Add(this.tbTC_TR2);
            this.gbXYZ_TR2.Controls.Add(this.lbTC_TR2);
            this.gbXYZ_TR2.Controls.Add(this.tbTV_TR2);
            this.gbXYZ_TR2.Controls.Add(this.lbTV_TR2);
            this.gbXYZ_TR2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.gbXYZ_TR2.Location = new System.Drawing.Point(489, 433);
            this.gbXYZ_TR2.Name = "gbXYZ_TR2";
            this.gbXYZ_TR2.Size = new System.Drawing.Size(286, 84);
            this.gbXYZ_TR2.TabIndex = 46;
            this.gbXYZ_TR2.TabStop = false;
            this.gbXYZ_TR2.Text = "Tilt Sensor XYZ";
            // 
            // tbTC_TR2
            // 
            this.tbTC_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTC_TR2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.tbTC_TR2.Location = new System.Drawing.Point(123, 22);
            this.tbTC_TR2.Name = "tbTC_TR2";
            this.tbTC_TR2.ReadOnly = true;
            this.tbTC_TR2.Size = new System.Drawing.Size(130, 25);
            this.tbTC_TR2.TabIndex = 21;
            this.tbTC_TR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbTC_TR2
            // 
            this.lbTC_TR2.AutoSize = true;
            this.lbTC_TR2.Location = new System.Drawing.Point(21, 25);
            this.lbTC_TR2.Name = "lbTC_TR2";
            this.lbTC_TR2.Size = new System.Drawing.Size(98, 17);
            this.lbTC_TR2.TabIndex = 20;
            this.lbTC_TR2.Text = "Baseline XYZ:";
            // 
            // tbTV_TR2
            // 
            this.tbTV_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbTV_TR2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.tbTV_TR2.Location = new System.Drawing.Point(123, 50);
            this.tbTV_TR2.Name = "tbTV_TR2";
            this.tbTV_TR2.ReadOnly = true;
            this.tbTV_TR2.Size = new System.Drawing.Size(130, 25);
            this.tbTV_TR2.TabIndex = 19;
            this.tbTV_TR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbTV_TR2
            // 
            this.lbTV_TR2.AutoSize = true;
            this.lbTV_TR2.Location = new System.Drawing.Point(28, 52);
            this.lbTV_TR2.Name = "lbTV_TR2";
            this.lbTV_TR2.Size = new System.Drawing.Size(91, 17);
            this.lbTV_TR2.TabIndex = 18;
            this.lbTV_TR2.Text = "Current XYZ:";
            // 
            // gbFilterMotionTR2
            // 
            this.gbFilterMotionTR2.Controls.Add(this.tbNT_TR2);
            this.gbFilterMotionTR2.Controls.Add(this.tbNR_TR2);
            this.gbFilterMotionTR2.Controls.Add(this.tbUR_TR2);
            this.gbFilterMotionTR2.Controls.Add(this.cmbFL_TR2);
            this.gbFilterMotionTR2.Controls.Add(this.lbFLchange_TR2);
            this.gbFilterMotionTR2.Controls.Add(this.lbUR_TR2);
            this.gbFilterMotionTR2.Controls.Add(this.lbFL_TR2);
            this.gbFilterMotionTR2.Controls.Add(this.lbURchange_TR2);
            this.gbFilterMotionTR2.Controls.Add(this.lbNR_TR2);
            this.gbFilterMotionTR2.Controls.Add(this.lbNRchange_TR2);
            this.gbFilterMotionTR2.Controls.Add(this.lbNT_TR2);
            this.gbFilterMotionTR2.Controls.Add(this.lbNTchange_TR2);
            this.gbFilterMotionTR2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.gbFilterMotionTR2.Location = new System.Drawing.Point(11, 10);
            this.gbFilterMotionTR2.Name = "gbFilterMotionTR2";
            this.gbFilterMotionTR2.Size = new System.Drawing.Size(468, 136);
            this.gbFilterMotionTR2.TabIndex = 45;
            this.gbFilterMotionTR2.TabStop = false;
            this.gbFilterMotionTR2.Text = "Filtering and Motion Detection  ";
            // 
            // tbNT_TR2
            // 
            this.tbNT_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbNT_TR2.Font = new System.Drawing.Font("Arial", 12F);
            this.tbNT_TR2.Location = new System.Drawing.Point(266, 97);
            this.tbNT_TR2.Name = "tbNT_TR2";
            this.tbNT_TR2.Size = new System.Drawing.Size(120, 26);
            this.tbNT_TR2.TabIndex = 33;
            this.tbNT_TR2.TextChanged += new System.EventHandler(this.TR2_Cal_Control_Changed);
            // 
            // tbNR_TR2
            // 
            this.tbNR_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbNR_TR2.Font = new System.Drawing.Font("Arial", 12F);
            this.tbNR_TR2.Location = new System.Drawing.Point(19, 98);
            this.tbNR_TR2.Name = "tbNR_TR2";
            this.tbNR_TR2.Size = new System.Drawing.Size(120, 26);
            this.tbNR_TR2.TabIndex = 33;
            this.tbNR_TR2.TextChanged += new System.EventHandler(this.TR2_Cal_Control_Changed);
            // 
            // tbUR_TR2
            // 
            this.tbUR_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbUR_TR2.Font = new System.Drawing.Font("Arial", 12F);
            this.tbUR_TR2.Location = new System.Drawing.Point(269, 46);
            this.tbUR_TR2.Name = "tbUR_TR2";
            this.tbUR_TR2.Size = new System.Drawing.Size(120, 26);
            this.tbUR_TR2.TabIndex = 33;
            this.tbUR_TR2.TextChanged += new System.EventHandler(this.TR2_Cal_Control_Changed);
            // 
            // cmbFL_TR2
            // 
            this.cmbFL_TR2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFL_TR2.Font = new System.Drawing.Font("Arial", 9F);
            this.cmbFL_TR2.FormattingEnabled = true;
            this.cmbFL_TR2.Items.AddRange(new object[] {
            "FL 0:  No Filtering",
            "FL 1:  8-Sample Moving Average",
            "FL 2:  32-Sample Moving Average",
            "FL 3:  Fensaren \'Baby\' algorithm"});
            this.cmbFL_TR2.Location = new System.Drawing.Point(15, 46);
            this.cmbFL_TR2.Name = "cmbFL_TR2";
            this.cmbFL_TR2.Size = new System.Drawing.Size(208, 23);
            this.cmbFL_TR2.TabIndex = 49;
            this.cmbFL_TR2.SelectedIndexChanged += new System.EventHandler(this.TR2_Cal_Control_Changed);
            // 
            // lbFLchange_TR2
            // 
            this.lbFLchange_TR2.AutoSize = true;
            this.lbFLchange_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbFLchange_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbFLchange_TR2.Location = new System.Drawing.Point(219, 45);
            this.lbFLchange_TR2.Name = "lbFLchange_TR2";
            this.lbFLchange_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbFLchange_TR2.TabIndex = 51;
            this.lbFLchange_TR2.Text = "*";
            this.lbFLchange_TR2.Visible = false;
            // 
            // lbUR_TR2
            // 
            this.lbUR_TR2.AutoSize = true;
            this.lbUR_TR2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lbUR_TR2.Location = new System.Drawing.Point(263, 23);
            this.lbUR_TR2.Name = "lbUR_TR2";
            this.lbUR_TR2.Size = new System.Drawing.Size(198, 17);
            this.lbUR_TR2.TabIndex = 46;
            this.lbUR_TR2.Text = "Sample Rate UR (5 to 50Hz):";
            // 
            // lbFL_TR2
            // 
            this.lbFL_TR2.AutoSize = true;
            this.lbFL_TR2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lbFL_TR2.Location = new System.Drawing.Point(15, 26);
            this.lbFL_TR2.Name = "lbFL_TR2";
            this.lbFL_TR2.Size = new System.Drawing.Size(100, 17);
            this.lbFL_TR2.TabIndex = 48;
            this.lbFL_TR2.Text = "Filter Type FL:";
            // 
            // lbURchange_TR2
            // 
            this.lbURchange_TR2.AutoSize = true;
            this.lbURchange_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbURchange_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbURchange_TR2.Location = new System.Drawing.Point(385, 46);
            this.lbURchange_TR2.Name = "lbURchange_TR2";
            this.lbURchange_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbURchange_TR2.TabIndex = 52;
            this.lbURchange_TR2.Text = "*";
            this.lbURchange_TR2.Visible = false;
            // 
            // lbNR_TR2
            // 
            this.lbNR_TR2.AutoSize = true;
            this.lbNR_TR2.Location = new System.Drawing.Point(18, 79);
            this.lbNR_TR2.Name = "lbNR_TR2";
            this.lbNR_TR2.Size = new System.Drawing.Size(149, 17);
            this.lbNR_TR2.TabIndex = 38;
            this.lbNR_TR2.Text = "No-Motion Range NR:";
            // 
            // lbNRchange_TR2
            // 
            this.lbNRchange_TR2.AutoSize = true;
            this.lbNRchange_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbNRchange_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbNRchange_TR2.Location = new System.Drawing.Point(137, 97);
            this.lbNRchange_TR2.Name = "lbNRchange_TR2";
            this.lbNRchange_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbNRchange_TR2.TabIndex = 41;
            this.lbNRchange_TR2.Text = "*";
            this.lbNRchange_TR2.Visible = false;
            // 
            // lbNT_TR2
            // 
            this.lbNT_TR2.AutoSize = true;
            this.lbNT_TR2.Location = new System.Drawing.Point(261, 79);
            this.lbNT_TR2.Name = "lbNT_TR2";
            this.lbNT_TR2.Size = new System.Drawing.Size(169, 17);
            this.lbNT_TR2.TabIndex = 37;
            this.lbNT_TR2.Text = "No-Motion Time (ms) NT:";
            // 
            // lbNTchange_TR2
            // 
            this.lbNTchange_TR2.AutoSize = true;
            this.lbNTchange_TR2.Font = new System.Drawing.Font("Arial Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.lbNTchange_TR2.ForeColor = System.Drawing.Color.Red;
            this.lbNTchange_TR2.Location = new System.Drawing.Point(385, 98);
            this.lbNTchange_TR2.Name = "lbNTchange_TR2";
            this.lbNTchange_TR2.Size = new System.Drawing.Size(28, 33);
            this.lbNTchange_TR2.TabIndex = 42;
            this.lbNTchange_TR2.Text = "*";
            this.lbNTchange_TR2.Visible = false;
            // 
            // gbCalDataTR2
            // 
            this.gbCalDataTR2.Controls.Add(this.tbZC_TR2);
            this.gbCalDataTR2.Controls.Add(this.tbGC_TR2);
            this.gbCalDataTR2.Controls.Add(this.lbZC_TR2);
            this.gbCalDataTR2.Controls.Add(this.lbGC_TR2);
            this.gbCalDataTR2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.gbCalDataTR2.Location = new System.Drawing.Point(489, 330);
            this.gbCalDataTR2.Name = "gbCalDataTR2";
            this.gbCalDataTR2.Size = new System.Drawing.Size(286, 97);
            this.gbCalDataTR2.TabIndex = 35;
            this.gbCalDataTR2.TabStop = false;
            this.gbCalDataTR2.Text = "Current ADC Calibration Counts";
            // 
            // tbZC_TR2
            // 
            this.tbZC_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbZC_TR2.Font = new System.Drawing.Font("Arial", 12F);
            this.tbZC_TR2.Location = new System.Drawing.Point(141, 24);
            this.tbZC_TR2.Name = "tbZC_TR2";
            this.tbZC_TR2.ReadOnly = true;
            this.tbZC_TR2.Size = new System.Drawing.Size(112, 26);
            this.tbZC_TR2.TabIndex = 25;
            this.tbZC_TR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbGC_TR2
            // 
            this.tbGC_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbGC_TR2.Font = new System.Drawing.Font("Arial", 12F);
            this.tbGC_TR2.Location = new System.Drawing.Point(140, 56);
            this.tbGC_TR2.Name = "tbGC_TR2";
            this.tbGC_TR2.ReadOnly = true;
            this.tbGC_TR2.Size = new System.Drawing.Size(112, 26);
            this.tbGC_TR2.TabIndex = 23;
            this.tbGC_TR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbZC_TR2
            // 
            this.lbZC_TR2.AutoSize = true;
            this.lbZC_TR2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lbZC_TR2.Location = new System.Drawing.Point(35, 29);
            this.lbZC_TR2.Name = "lbZC_TR2";
            this.lbZC_TR2.Size = new System.Drawing.Size(104, 17);
            this.lbZC_TR2.TabIndex = 24;
            this.lbZC_TR2.Text = "Zero Cal Point \r\n";
            // 
            // lbGC_TR2
            // 
            this.lbGC_TR2.AutoSize = true;
            this.lbGC_TR2.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lbGC_TR2.Location = new System.Drawing.Point(4, 61);
            this.lbGC_TR2.Name = "lbGC_TR2";
            this.lbGC_TR2.Size = new System.Drawing.Size(138, 16);
            this.lbGC_TR2.TabIndex = 22;
            this.lbGC_TR2.Text = "Gain / Span Cal Point:";
            // 
            // cbEnableCalibrationTR2
            // 
            this.cbEnableCalibrationTR2.AutoSize = true;
            this.cbEnableCalibrationTR2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbEnableCalibrationTR2.Location = new System.Drawing.Point(969, 527);
            this.cbEnableCalibrationTR2.Name = "cbEnableCalibrationTR2";
            this.cbEnableCalibrationTR2.Size = new System.Drawing.Size(145, 21);
            this.cbEnableCalibrationTR2.TabIndex = 37;
            this.cbEnableCalibrationTR2.Text = "Enable Calibration";
            this.cbEnableCalibrationTR2.UseVisualStyleBackColor = true;
            this.cbEnableCalibrationTR2.CheckedChanged += new System.EventHandler(this.cbEnableCalibrationTR2_CheckedChanged);
            // 
            // gbCalScaleTR2
            // 
            this.gbCalScaleTR2.BackColor = System.Drawing.Color.Silver;
            this.gbCalScaleTR2.Controls.Add(this.lbTAC_TR2);
            this.gbCalScaleTR2.Controls.Add(this.lbCalGainTR2);
            this.gbCalScaleTR2.Controls.Add(this.tbCE_TR2);
            this.gbCalScaleTR2.Controls.Add(this.lbSaveCal_TR2);
            this.gbCalScaleTR2.Controls.Add(this.lbCW_TR2);
            this.gbCalScaleTR2.Controls.Add(this.lbCalZeroTR2);
            this.gbCalScaleTR2.Controls.Add(this.btnSaveCal_TR2);
            this.gbCalScaleTR2.Controls.Add(this.btnCalGainTR2);
            this.gbCalScaleTR2.Controls.Add(this.btnCalZeroTR2);
            this.gbCalScaleTR2.Controls.Add(this.tbCW_TR2);
            this.gbCalScaleTR2.Enabled = false;
            this.gbCalScaleTR2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.gbCalScaleTR2.Location = new System.Drawing.Point(781, 15);
            this.gbCalScaleTR2.Name = "gbCalScaleTR2";
            this.gbCalScaleTR2.Size = new System.Drawing.Size(333, 503);
            this.gbCalScaleTR2.TabIndex = 36;
            this.gbCalScaleTR2.TabStop = false;
            this.gbCalScaleTR2.Text = "  Calibrate Scale  ";
            // 
            // lbTAC_TR2
            // 
            this.lbTAC_TR2.AutoSize = true;
            this.lbTAC_TR2.Location = new System.Drawing.Point(54, 461);
            this.lbTAC_TR2.Name = "lbTAC_TR2";
            this.lbTAC_TR2.Size = new System.Drawing.Size(134, 17);
            this.lbTAC_TR2.TabIndex = 29;
            this.lbTAC_TR2.Text = "Calibration counter:";
            // 
            // lbCalGainTR2
            // 
            this.lbCalGainTR2.AutoSize = true;
            this.lbCalGainTR2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.lbCalGainTR2.ForeColor = System.Drawing.Color.DarkGreen;
            this.lbCalGainTR2.Location = new System.Drawing.Point(9, 200);
            this.lbCalGainTR2.Name = "lbCalGainTR2";
            this.lbCalGainTR2.Size = new System.Drawing.Size(302, 85);
            this.lbCalGainTR2.TabIndex = 28;
            this.lbCalGainTR2.Text = "3. Span Calibration.\r\n\r\nEnsure loadcell has Span weight applied and \r\nis stable.\r\n" +
    "Press button when ready.";
            // 
            // tbCE_TR2
            // 
            this.tbCE_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCE_TR2.Font = new System.Drawing.Font("Arial", 12F);
            this.tbCE_TR2.Location = new System.Drawing.Point(192, 457);
            this.tbCE_TR2.Name = "tbCE_TR2";
            this.tbCE_TR2.ReadOnly = true;
            this.tbCE_TR2.Size = new System.Drawing.Size(112, 26);
            this.tbCE_TR2.TabIndex = 30;
            this.tbCE_TR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbSaveCal_TR2
            // 
            this.lbSaveCal_TR2.AutoSize = true;
            this.lbSaveCal_TR2.ForeColor = System.Drawing.Color.DarkRed;
            this.lbSaveCal_TR2.Location = new System.Drawing.Point(15, 333);
            this.lbSaveCal_TR2.Name = "lbSaveCal_TR2";
            this.lbSaveCal_TR2.Size = new System.Drawing.Size(285, 51);
            this.lbSaveCal_TR2.TabIndex = 28;
            this.lbSaveCal_TR2.Text = "4. Satisfied with new calibration?\r\n\r\nPress button below to save this calibration" +
    ".";
            // 
            // lbCW_TR2
            // 
            this.lbCW_TR2.AutoSize = true;
            this.lbCW_TR2.ForeColor = System.Drawing.Color.DarkMagenta;
            this.lbCW_TR2.Location = new System.Drawing.Point(14, 138);
            this.lbCW_TR2.Name = "lbCW_TR2";
            this.lbCW_TR2.Size = new System.Drawing.Size(304, 17);
            this.lbCW_TR2.TabIndex = 28;
            this.lbCW_TR2.Text = "2. Enter the Span / Gain weight for calibration.";
            // 
            // lbCalZeroTR2
            // 
            this.lbCalZeroTR2.AutoSize = true;
            this.lbCalZeroTR2.ForeColor = System.Drawing.Color.Blue;
            this.lbCalZeroTR2.Location = new System.Drawing.Point(14, 25);
            this.lbCalZeroTR2.Name = "lbCalZeroTR2";
            this.lbCalZeroTR2.Size = new System.Drawing.Size(290, 68);
            this.lbCalZeroTR2.TabIndex = 27;
            this.lbCalZeroTR2.Text = "1. Zero Calibration\r\n\r\nEnsure loadcell has zero load and is stable.\r\nPress button w" +
    "hen ready.";
            // 
            // btnSaveCal_TR2
            // 
            this.btnSaveCal_TR2.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.btnSaveCal_TR2.Enabled = false;
            this.btnSaveCal_TR2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveCal_TR2.Location = new System.Drawing.Point(17, 396);
            this.btnSaveCal_TR2.Name = "btnSaveCal_TR2";
            this.btnSaveCal_TR2.Size = new System.Drawing.Size(287, 32);
            this.btnSaveCal_TR2.TabIndex = 26;
            this.btnSaveCal_TR2.Text = "4. Save calibration data";
            this.btnSaveCal_TR2.UseVisualStyleBackColor = false;
            this.btnSaveCal_TR2.Click += new System.EventHandler(this.btnSaveCal_TR2_Click);
            // 
            // btnCalGainTR2
            // 
            this.btnCalGainTR2.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnCalGainTR2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCalGainTR2.Location = new System.Drawing.Point(17, 294);
            this.btnCalGainTR2.Name = "btnCalGainTR2";
            this.btnCalGainTR2.Size = new System.Drawing.Size(287, 32);
            this.btnCalGainTR2.TabIndex = 9;
            this.btnCalGainTR2.Text = "3. Calibrate Gain / Span Point";
            this.btnCalGainTR2.UseVisualStyleBackColor = false;
            this.btnCalGainTR2.Click += new System.EventHandler(this.btnCalGainTR2_Click);
            // 
            // btnCalZeroTR2
            // 
            this.btnCalZeroTR2.BackColor = System.Drawing.Color.FromArgb(128, 255, 255);
            this.btnCalZeroTR2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCalZeroTR2.Location = new System.Drawing.Point(17, 97);
            this.btnCalZeroTR2.Name = "btnCalZeroTR2";
            this.btnCalZeroTR2.Size = new System.Drawing.Size(287, 32);
            this.btnCalZeroTR2.TabIndex = 8;
            this.btnCalZeroTR2.Text = "1. Calibrate Zero Point";
            this.btnCalZeroTR2.UseVisualStyleBackColor = false;
            this.btnCalZeroTR2.Click += new System.EventHandler(this.btnCalZeroTR2_Click);
            // 
            // tbCW_TR2
            // 
            this.tbCW_TR2.BackColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.tbCW_TR2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbCW_TR2.Font = new System.Drawing.Font("Arial", 14.25F);
            this.tbCW_TR2.Location = new System.Drawing.Point(17, 162);
            this.tbCW_TR2.Name = "tbCW_TR2";
            this.tbCW_TR2.Size = new System.Drawing.Size(287, 29);
            this.tbCW_TR2.TabIndex = 7;
            this.tbCW_TR2.TextChanged += new System.EventHandler(this.TR2_Cal_Control_Changed);
            // 
            // gbCalZeroingOptionsTR2
            // 
            this.gbCalZeroingOptionsTR2.Controls.Add(this.tbZT_TR2);
            this.gbCalZeroingOptionsTR2.Controls.Add(this.tbZR_TR2);
            this.gbCalZeroingOptionsTR2.Controls.Add(this.tbZI_TR2);
            this.gbCalZeroingOptionsTR2.Controls.Add(this.lbZR_TR2);
            this.gbCalZeroingOptionsTR2.Controls.Add(this.lbZT_TR2);
            this.gbCalZeroingOptionsTR2.Controls.Add(this.lbZI_TR2);
        }
    }
}
