/*
 * Handles the Comms Settings tab. Entering the tab resets every settings group and builds a
 * CommSettings object only for a serial connection or an EM100 A device. Leaving the tab drops
 * that object and the connection and restores the null handlers. Each control's change handler
 * re-validates only while that control has focus, so values set by code do not mark the settings
 * as changed. The send and save-to-NVM controls are enabled only when validation reports a change.
 */
using System;
using System.Windows.Forms;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        private void cbBaudRate_SelectedIndexChanged( object sender, EventArgs e )
        {
            // The ContainsFocus check filters out changes made by code, such as the reset in
            // Comms_Settings_GUI_Init, so only user edits trigger the change check. The same
            // pattern is used by every handler below.
            if( cbBaudRate.ContainsFocus ) CheckForComSettingsChanges();
        }

        private void udAddress_ValueChanged( object sender, EventArgs e )
        {
            if( udAddress.ContainsFocus ) CheckForComSettingsChanges();
        }

        private void cbDuplex_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( cbDuplex.ContainsFocus ) CheckForComSettingsChanges();
        }

        private void udTxDelay_ValueChanged( object sender, EventArgs e )
        {
            if( udTxDelay.ContainsFocus ) CheckForComSettingsChanges();
        }

        private void cbRS485TermResistor_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( cbRS485TermResistor.ContainsFocus ) CheckForComSettingsChanges();
        }

        private void cbRS485BiasResistor_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( cbRS485BiasResistor.ContainsFocus ) CheckForComSettingsChanges();
        }

        private void cbCANbusSpeed_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( cbCANbusSpeed.ContainsFocus ) CheckForComSettingsChanges();
        }

        private void udCANbusAddress_ValueChanged( object sender, EventArgs e )
        {
            if( udCANbusAddress.ContainsFocus ) CheckForComSettingsChanges();
        }

        private void cbCANbusTermResistor_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( cbCANbusTermResistor.ContainsFocus ) CheckForComSettingsChanges();
        }

        private void cbSyncMode_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( cbSyncMode.ContainsFocus ) CheckForComSettingsChanges();
        }

        private void udSyncFreq_ValueChanged( object sender, EventArgs e )
        {
            if( udSyncFreq.ContainsFocus ) CheckForComSettingsChanges();
        }

        private void btnSendComSettings_Click( object sender, EventArgs e )
        {
            // The null-conditional call makes the button do nothing when no CommSettings object
            // was built on tab entry.
            commsettings?.StartWrite();
        }

        private void btnReadComSettings_Click( object sender, EventArgs e )
        {
            commsettings?.StartRead();
        }

        public void CheckForComSettingsChanges()
        {
            // This is true only with a connection and a successful ValidateValues; the send button
            // and the save-to-NVM box follow it.
            commsSettingsChanged = current_connection != null && commsettings.ValidateValues();

            btnSendComSettings.Enabled = commsSettingsChanged;
            cbComSettingsSaveToNVM.Enabled = commsSettingsChanged;
        }

        private void tpCommsSettings_Enter( object sender, EventArgs e )
        {
            // Enter can fire repeatedly within one visit; tab_entered limits the reset to the
            // first time.
            if (tab_entered == tpCommsSettings)
                return;
            tab_entered = tpCommsSettings;

            // State from an earlier visit is cleared before the GUI reset and the new selection.
            current_connection = null;
            commsettings = null;
            commsSettingsChanged = false;


            Comms_Settings_GUI_Init();
            if( lvConnections.Items.Count > 0 )
            {
                // The selected connection is used if there is one; otherwise the first list row is
                // used.
                int idx = lvConnections.SelectedItems.Count > 0 ? lvConnections.SelectedItems[0].Index : 0;
                current_connection = (Connection)lvConnections.Items[idx].Tag;

                // For other connections commsettings stays null, and the send and save controls
                // stay disabled from the reset above.
                if( current_connection.GetConnectionType()== ConnectionType.SERIAL ||
                    current_connection.Is_Connected_To_EM100_A() )
                {
                    commsettings = new CommSettings( this, current_connection, btnSendComSettings, cbComSettingsSaveToNVM );
                }
            }
        }

        private void tpCommsSettings_Leave( object sender, EventArgs e )
        {
            if (tab_entered == tpCommsSettings)
                tab_entered = null;
            // Leaving the tab always clears the connection, the settings object and the change
            // flag, even if entry never set them.
            current_connection = null;
            commsettings = null;
            commsSettingsChanged = false;

            Connection_Tab_Set_Null_Handlers();
        }

        public void Comms_Settings_GUI_Init()
        {
            // Each group's child controls go back to their defaults, then all four groups are
            // disabled and the send and save controls are turned off.
            Utils.Reset_GroupBox_Inherited_Controls_To_Default( gbSerialComs );
            Utils.Reset_GroupBox_Inherited_Controls_To_Default( gbRS485Resistors );
            Utils.Reset_GroupBox_Inherited_Controls_To_Default( gbCANbus );
            Utils.Reset_GroupBox_Inherited_Controls_To_Default( gbEM100A_Sync );

            btnSendComSettings.Enabled = false;
            cbComSettingsSaveToNVM.Enabled = false;
            cbComSettingsSaveToNVM.Checked = false;

            gbSerialComs.Enabled = false;
            gbRS485Resistors.Enabled = false;
            gbCANbus.Enabled = false;
            gbEM100A_Sync.Enabled = false;
        }
    }
}
