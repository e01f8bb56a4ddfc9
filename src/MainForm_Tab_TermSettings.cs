/*
 * Manages the trigger and retrigger settings tab. Each numeric or combo control reports a change
 * only while it holds focus, so values set by code, such as a reset or a read from the device,
 * don't count as edits. A user edit runs CheckForTriggerSettingsChanges, which sets the shared
 * triggerSettingsChanged flag and enables sending and the NVM option. Entering the tab clears that
 * state, resets both group boxes and creates a TriggerSettings object for the selected or first
 * connection, unless that connection is to an EM100_A. Leaving the tab clears the same state and
 * the connection handlers, and the send and read buttons pass their work to the TriggerSettings
 * object.
 */
using System;
using System.Windows.Forms;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        private void ud_Trig_SD_ValueChanged(object sender, EventArgs e)
        {
            // ContainsFocus is true only while the user is working in this control; every value
            // handler below uses the same test to ignore changes made by code.
            if (ud_Trig_SD.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void ud_Trig_MT_ValueChanged(object sender, EventArgs e)
        {
            if (ud_Trig_MT.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void ud_ReTrig_TW_ValueChanged(object sender, EventArgs e)
        {
            if (ud_ReTrig_TW.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void ud_ReTrig_TI_ValueChanged(object sender, EventArgs e)
        {
            if (ud_ReTrig_TI.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void ud_ReTrig_HT_ValueChanged(object sender, EventArgs e)
        {
            if (ud_ReTrig_HT.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void ud_ReTrig_RW_ValueChanged(object sender, EventArgs e)
        {
            if (ud_ReTrig_RW.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void ud_ReTrig_DT_ValueChanged(object sender, EventArgs e)
        {
            if (ud_ReTrig_DT.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void ud_ReTrig_TT_ValueChanged(object sender, EventArgs e)
        {
            if (ud_ReTrig_TT.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void ud_ReTrig_TS_ValueChanged(object sender, EventArgs e)
        {
            if (ud_ReTrig_TS.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }
        private void cbSetPointSourceA0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSetPointSourceA0.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void udSetPointS0_ValueChanged(object sender, EventArgs e)
        {
            if (udSetPointS0.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void udHysteresisPointH0_ValueChanged(object sender, EventArgs e)
        {
            if (udHysteresisPointH0.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }
        private void cbSetPointSourceA1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSetPointSourceA1.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void udSetPointS1_ValueChanged(object sender, EventArgs e)
        {
            if (udSetPointS1.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void udHysteresisPointH1_ValueChanged(object sender, EventArgs e)
        {
            if (udHysteresisPointH1.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }
        private void udSetPointHT_ValueChanged(object sender, EventArgs e)
        {
            if (udSetPointHT.ContainsFocus)
                CheckForTriggerSettingsChanges();
        }

        private void btnSendTriggerSettings_Click(object sender, EventArgs e)
        {
            // With triggerSettings null, as on an EM100_A connection or with no connection, both
            // buttons do nothing.
            triggerSettings?.StartWrite();
        }

        private void btnReadTriggerSettings_Click(object sender, EventArgs e)
        {
            triggerSettings?.StartRead();
        }

        public void CheckForTriggerSettingsChanges()
        {
            // Short-circuit evaluation skips ValidateValues when there is no connection, leaving
            // the flag false and both controls disabled.
            triggerSettingsChanged = ((current_connection != null) && triggerSettings.ValidateValues());
            btnSendTriggerSettings.Enabled = triggerSettingsChanged;
            cbTriggerSettingsSaveToNVM.Enabled = triggerSettingsChanged;
        }

        private void tpTriggerSettings_Enter(object sender, EventArgs e)
        {
            // Guards against repeated Enter events rebuilding the settings object while the tab is
            // already active.
            if (tab_entered == tpTriggerSettings)
                return;
            tab_entered = tpTriggerSettings;

            // State is cleared and the controls reset before a connection is chosen, so with an
            // empty connection list the tab stays disabled and has no settings object.
            current_connection = null;
            triggerSettings = null;
            triggerSettingsChanged = false;
            Trigger_GUI_Init();
            if (lvConnections.Items.Count > 0)
            {
                int selected_index = (lvConnections.SelectedItems.Count > 0) ? lvConnections.SelectedItems[0].Index : 0;
                current_connection = (Connection)lvConnections.Items[selected_index].Tag;
                // Only non-EM100_A connections get a TriggerSettings object, which is given the
                // send button and NVM checkbox it works with.
                if(!current_connection.Is_Connected_To_EM100_A())
                    triggerSettings = new TriggerSettings(this, current_connection, btnSendTriggerSettings, cbTriggerSettingsSaveToNVM);
            }
        }

        private void tpTriggerSettings_Leave(object sender, EventArgs e)
        {
            if (tab_entered == tpTriggerSettings)
                tab_entered = null;
            current_connection = null;
            triggerSettings = null;
            triggerSettingsChanged = false;
            Connection_Tab_Set_Null_Handlers();
        }

        public void Trigger_GUI_Init()
        {
            // Resetting values by code does not mark the settings as changed, because the
            // value-changed handlers require the control to have focus.
            Utils.Reset_GroupBox_Inherited_Controls_To_Default(gbTriggerSettings);
            Utils.Reset_GroupBox_Inherited_Controls_To_Default(gbRetriggerSettings);
            btnSendTriggerSettings.Enabled = false;
            cbTriggerSettingsSaveToNVM.Enabled = false;
            cbTriggerSettingsSaveToNVM.Checked = false;
            gbTriggerSettings.Enabled = false;
            gbRetriggerSettings.Enabled = false;
        }


    }
}
