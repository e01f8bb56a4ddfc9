/*
 * Handles the Calibration tab. Entering the tab resets its controls, builds a new Calibrations
 * object for the selected connection and routes that connection's replies and timeouts to it.
 * Leaving the tab disposes that object and restores the null handlers. Button clicks forward to
 * the object through a null-conditional call, so they do nothing before a connection exists. The
 * text-change handlers re-validate the entered values and set the send, save-to-NVM and
 * calibrate-gain controls from the result.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        private void btnCalibrateZero_Click( object sender, EventArgs e )
                {
            cals?.CalibrateZeroPoint();
        }

        private void btnCalibrateGain_Click( object sender, EventArgs e ) 
        {
            cals?.CalibrateGainPoint();
        }
        
        private void btnInstallationZero_Click( object sender, EventArgs e )
        {
            cals?.SetInstallationZero();
        }

        public void cbDP_SelectedIndexChanged( object sender, EventArgs e )
        {
            // This handler is shared by several controls; the change check runs for every sender.
            CheckForCalChanges();

            // The gain check runs only when cals is not in its READING_PARAM state, and only when
            // the sender is one of the three CM boxes.
            if( cals != null && cals.calState != Calibrations.CalibrationState.READING_PARAM )
            {
                if( sender == tbCM1 || sender == tbCM2 || sender == tbCM3 )
                    tbCG_TextChanged( sender, e );
            }
        }

        public void CheckForCalChanges()
        {
            if( cals != null )
            {
                // This is true only when there is a connection and ValidateCalibrationValues
                // succeeds; the send button and the save-to-NVM box both follow it.
                someCalsChanged = current_connection != null && cals.ValidateCalibrationValues();

                btnSendCals.Enabled = someCalsChanged;
                cbSaveToNVM.Enabled = someCalsChanged;
            }
        }

        private void btnSendCals_Click( object sender, EventArgs e )
        {
            Cals_Display_Wait();
            cals?.StartCalParameterWrite();
        }
                
        private void btnSaveCals_Click( object sender, EventArgs e )
        {
            cals?.StoreCalValuesToNVM();
        }

        private void btnReadCals_Click( object sender, EventArgs e )
        {
            Cals_Display_Wait();
            cals?.StartCalParamRead();
        }

        private void tbCG_TextChanged( object sender, EventArgs e )
        {
            // A failed parse leaves the value at 0, so an empty or non-numeric CM box adds nothing
            // to the limit.
            uint.TryParse( tbCM1.Text.Trim(), out uint cm1 );
            uint.TryParse( tbCM2.Text.Trim(), out uint cm2 );
            uint.TryParse( tbCM3.Text.Trim(), out uint cm3 );

            // The lower limit is 1% of the largest CM value, using integer division; for example,
            // with CM values 5000, 20000 and empty, the limit is 20000 / 100 = 200.
            uint limit = Math.Max( cm1, Math.Max( cm2, cm3 ) ) / 100;
            int max = 99999;

            // Only EM100 A or G devices accept a gain value up to 999999; all others are capped at
            // 99999.
            if( current_connection != null && current_connection.Is_Connected_To_EM100_A_or_G() )
            {
                max = 999999;
            }

            // For example, with a limit of 200, a gain of 150 fails, so the button is disabled,
            // the invalid colour is shown and the hint appears.
            bool OkToProceed = uint.TryParse( tbCG.Text.Trim(), out uint cg ) && cg >= limit && cg <= max;

            btnCalibrateGain.Enabled = OkToProceed;
            tbCG.BackColor = OkToProceed ? (Color)Globals.VALID_CAL_VAL_COLOUR : (Color)Globals.INVALID_CAL_VAL_COLOUR;
            lbCGhint.Visible = !OkToProceed;
        }

        private void cbEnableCalibration_CheckedChanged( object sender, EventArgs e )
        {
            gbCalScale.Enabled = cbEnableCalibration.Checked;
        }

        private void cbEnableEcal_CheckedChanged( object sender, EventArgs e )
        {
            gbEcal.Enabled = cbEnableEcal.Checked;
        }
        
        private void tpCalibration_Enter( object sender, EventArgs e )
        {
            // Enter can fire again without an intervening Leave; tab_entered makes the setup run
            // only once per visit.
            if (tab_entered == tpCalibration)
                return;
            tab_entered = tpCalibration;

            Cals_GUI_Init();

            if( lvConnections.Items.Count > 0 )
            {
                // The selected connection is used if there is one; otherwise the first row is
                // used.
                int idx = lvConnections.SelectedItems.Count > 0 ? lvConnections.SelectedItems[0].Index : 0;

                current_connection = (Connection)lvConnections.Items[idx].Tag;

                cals?.Dispose();  // delete any previous instantiation
                cals = new Calibrations( this, current_connection );
                // Replies and timeouts from this connection now go to the new Calibrations object.
                current_connection.SetHandlers( cals.ReceivedMessageHandler, cals.MessageTimeoutHandler );
            }
        }

        private void tpCalibration_Leave( object sender, EventArgs e )
        {
            if (tab_entered == tpCalibration)
                tab_entered = null;
            // Cleanup runs only when entering the tab actually chose a connection.
            if( current_connection != null )
            {
                cals?.Dispose();
                current_connection = null;
                Connection_Tab_Set_Null_Handlers();
            }
        }

        public void Cals_GUI_Init()
        {
            btnSendCals.Enabled = false;
            cbSaveToNVM.Enabled = false;
            cbSaveToNVM.Checked = false;
            btnInstallationZero.Enabled = cbIZ.Checked;

            Cals_Display_Wait();
            labelSignalStable.ForeColor = Color.Silver;

            cbEnableCalibration.Checked = false;
            // Setting Checked to a value it already has raises no CheckedChanged, so the group's
            // enabled state is set directly here. The same applies to the Ecal group.
            gbCalScale.Enabled = cbEnableCalibration.Checked;
            cbEnableEcal.Checked = false;
            gbEcal.Enabled = cbEnableEcal.Checked;
            gbCalScaleStatus.Enabled = false;
        }

        public void Cals_Display_Wait()
        {
            // These placeholders stay until new readings are displayed; a read or write calls this
            // before it starts.
            tbNetWeight.Text = "Wait ...";
            tbGrossWeight.Text = "Wait ...";
            tbAdcSample.Text = "Wait ...";
        }

        private void cbIZ_CheckedChanged( object sender, EventArgs e )
        {
            btnInstallationZero.Enabled = cbIZ.Checked;
        }
    }
}
