/*
 * Drives the TR2 calibration tab of the main form. Entering the tab builds a Calibrations_TR2
 * object for the selected connection, or the first one when none is selected, and routes that
 * connection's received messages and timeouts to it. Leaving the tab disposes the object and
 * clears the handlers. Control events pass reads, writes, zero and gain calibration and NVM
 * storage to that object. CheckForCalChangesTR2 enables sending only while the entered values
 * validate, and Cals_GUI_Init_TR2 puts the controls back into their waiting, disabled state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        private void tpCalibrationTR2_Enter(object sender, EventArgs e)
        {
            // Enter can fire again without a Leave in between; the tab_entered guard stops a
            // second rebuild of the calibration object and its handlers.
            if (tab_entered == tpCalibrationTR2)
                return;
            tab_entered = tpCalibrationTR2;

            if (lvConnections.Items.Count > 0)
            {
                int selected_index = (lvConnections.SelectedItems.Count > 0) ? lvConnections.SelectedItems[0].Index : 0;
                // Each list item's Tag holds its Connection; with no selection the first item is
                // used.
                current_connection = (Connection)lvConnections.Items[selected_index].Tag;
                // Dispose the TR2 screen in case one exists, the connection may have changed
                cals_tr2?.Dispose();
                cals_tr2 = new Calibrations_TR2(this, current_connection);
                // Handlers are set only after the new object exists, so incoming messages and
                // timeouts reach this tab's object.
                current_connection.SetHandlers(new MessageHandlerDelegate(cals_tr2.ReceivedMessageHandler),
                    new TimeoutDelegate(cals_tr2.MessageTimeoutHandler));
            }
        }

        private void tpCalibrationTR2_Leave(object sender, EventArgs e)
        {
            if (tab_entered == tpCalibrationTR2)
                tab_entered = null;
            if (current_connection != null)
            {
                cals_tr2?.Dispose();
                current_connection = null;
                // Dispose and clearing the handlers happen only when Enter had set a connection;
                // with an empty connection list there is nothing to undo.
                Connection_Tab_Set_Null_Handlers();
            }
        }

        private void mtbUD_TR2_TextChanged(object sender, EventArgs e)
        {
            cals_tr2?.Populate_tb_udx();
            CheckForCalChangesTR2();
        }

        private void TR2_Cal_Control_Changed(object sender, EventArgs e)
        {
            CheckForCalChangesTR2();
        }

        public void CheckForCalChangesTR2()
        {
            // Short-circuit evaluation skips ValidateCalibrationValues when there is no
            // connection, so both controls stay disabled.
            bool calChanged = ((current_connection != null) && cals_tr2.ValidateCalibrationValues());
            btnSendCalsTR2.Enabled = calChanged;
            cbSaveToNVM_TR2.Enabled = calChanged;
        }

        private void btnSendCalsTR2_Click(object sender, EventArgs e)
        {
            cals_tr2?.StartCalibrationWrite();
        }

        private void btnReadCalsTR2_Click(object sender, EventArgs e)
        {
            cals_tr2?.StartCalibrationRead();
        }

        private void cbEnableCalibrationTR2_CheckedChanged(object sender, EventArgs e)
        {
            gbCalScaleTR2.Enabled = cbEnableCalibrationTR2.Checked;
        }

        private void btnCalZeroTR2_Click(object sender, EventArgs e)
        {
            cals_tr2?.CalibrateZeroPoint();
        }

        private void btnCalGainTR2_Click(object sender, EventArgs e)
        {
            cals_tr2?.CalibrateGainPoint();
        }

        private void btnSaveCal_TR2_Click(object sender, EventArgs e)
        {
            cals_tr2?.StoreCalValuesToNVM();
        }

        public void Cals_GUI_Init_TR2()
        {
            // Init the TR2 cal screen controls
            btnSendCalsTR2.Enabled = false;
            cbSaveToNVM_TR2.Enabled = false;
            cbSaveToNVM_TR2.Checked = false;
            tbNetWeightTR2.Text = "Wait ...";
            tbGrossWeightTR2.Text = "Wait ...";
            tbAdcSampleTR2.Text = "Wait ...";
            lbSignalStableTR2.ForeColor = Color.Silver;
            cbEnableCalibrationTR2.Checked = false;
            // Tied to the checkbox just set to false, so the scale group starts disabled;
            // cbEnableCalibrationTR2_CheckedChanged keeps the two in step afterwards.
            gbCalScaleTR2.Enabled = cbEnableCalibrationTR2.Checked;
            gbCalScaleStatusTR2.Enabled = false;
        }
    }
}
