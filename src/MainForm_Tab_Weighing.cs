/*
 * Runs the weighing tab, where buttons send device messages through a Weighing object. Each button
 * carries the MsgIndex to send in its Tag, and ConfigForTareOrmVV switches the tare buttons' tags
 * and labels between tare mode and net mV/V mode. Entering the tab, once until the next Leave,
 * creates the Weighing object for the selected or first connection and routes that connection's
 * messages and timeouts to it. It also picks the options page and status-bit labels by device
 * family, and leaving the tab disposes the object and clears the handlers. TR2_Set_PW_EM_Controls
 * shows the device's calibration and engineering-mode state without sending anything back.
 */
using System;
using System.Windows.Forms;

using Microsoft.Win32;

using static ZENRIVEX.Strings;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        private void btnWeighing_Click(object sender, EventArgs e)
        {
            // The enum MsgIndex is the Tag in the buttons. Use it to select the correct message.
            weighingScreen?.SendMessageByIndex((MsgIndex)((Button)sender).Tag);
        }

        private void ckbCalMode_TR2_CheckedChanged(object sender, EventArgs e)
        {
            // Engineering mode can be chosen only while calibration mode is on. If the engineering
            // box was checked, unchecking calibration mode clears it first, which fires its own
            // handler and sends the engineering reset before the calibration-mode message below.
            ckbEM_TR2.Enabled = ckbCalMode_TR2.Checked;
            if (!ckbCalMode_TR2.Checked)
                ckbEM_TR2.Checked = false;
            MsgIndex msg = ckbCalMode_TR2.Checked ? MsgIndex.PW_CAL_MODE_PASSWORD_632111 : MsgIndex.PW_CAL_MODE_PASSWORD_0;
            weighingScreen?.SendMessageByIndex(msg);
        }

        private void ckbEM_TR2_CheckedChanged(object sender, EventArgs e)
        {
            MsgIndex msg = ckbEM_TR2.Checked ? MsgIndex.EM_SET_ENGINEERING_MODE : MsgIndex.EM_RESET_ENGINEERING_MODE;
            weighingScreen?.SendMessageByIndex(msg);
        }
        
        public void TR2_Set_PW_EM_Controls(bool in_cal_mode, bool in_eng_mode)
        {
            // Remove listeners to avoid messages being sent back to the TR2 as a result
            ckbCalMode_TR2.CheckedChanged -= new System.EventHandler(ckbCalMode_TR2_CheckedChanged);
            // A new delegate for the same method and form instance compares equal to the
            // subscribed one, so this removes the existing subscription.
            ckbEM_TR2.CheckedChanged -= new System.EventHandler(ckbEM_TR2_CheckedChanged);

            // With both handlers detached, these assignments raise CheckedChanged with nothing
            // subscribed, so the device's reported state is shown without being sent back.
            ckbCalMode_TR2.Checked = in_cal_mode;
            ckbEM_TR2.Enabled = in_cal_mode;
            // The engineering box is enabled from in_cal_mode, the same rule
            // ckbCalMode_TR2_CheckedChanged keeps, but its checked state is taken as reported.
            ckbEM_TR2.Checked = in_eng_mode;

            // Reassign change handlers
            ckbCalMode_TR2.CheckedChanged += new System.EventHandler(ckbCalMode_TR2_CheckedChanged);
            ckbEM_TR2.CheckedChanged += new System.EventHandler(ckbEM_TR2_CheckedChanged);
        }

        private void tpWeighing_Enter(object sender, EventArgs e)
        {
            // tab_enter_done is set here and cleared only in tpWeighing_Leave, so repeated Enter
            // events don't build a second Weighing object.
            if (tab_enter_done)
                return;
            tab_enter_done = true;

            // Set correct message indices for the Set and Reset tare buttons
            btnSetTare.Tag = MsgIndex.ST_EXEC_SET_TARE;
            // If the mV/V option is selected, ConfigForTareOrmVV, called next, replaces these tags
            // with the mV/V ones.
            btnResetTare.Tag = MsgIndex.RT_EXEC_RESET_TARE;

            // Prep the corrct tare/mVV controls
            ConfigForTareOrmVV();

            Weighing_GUI_Init();
            
            if (lvConnections.Items.Count > 0)
            {
                if (lvConnections.SelectedItems.Count == 0)
                    current_connection = (Connection)(lvConnections.Items[0].Tag);
                else
                    current_connection = (Connection)(lvConnections.SelectedItems[0].Tag);
                weighingScreen = new Weighing(this, current_connection);
                current_connection.SetHandlers(new MessageHandlerDelegate(weighingScreen.ReceivedMessageHandler),
                    new TimeoutDelegate(weighingScreen.MessageTimeoutHandler));

                // Only one options page is shown: the page list is cleared and then the page for
                // the device family is inserted.
                tabContModelWeighingOptions.TabPages.Clear();
                // Every family other than TR2_CATALOG gets the EM100 page and labels; the TR2
                // layout has no bit 7, so its label and indicator are hidden.
                if(current_connection.deviceFamily == DeviceFamily.TR2_CATALOG)
                {
                    tabContModelWeighingOptions.TabPages.Insert(0, tpTR2WeighingOptions);
                    lblStatusB3.Text = "In Cal Mode (Bit3)";
                    lblStatusB4.Text = "Gravity Comp (Bit4)";
                    lblStatusB5.Text = "Not implemented (Bit5)";
                    lblStatusB6.Text = "Warm-up in progress (Bit6)";
                    lblStatusB7.Visible = false;
                    lblSignalB7.Visible = false;
                }
                else
                {
                    tabContModelWeighingOptions.TabPages.Insert(0, tpEM100WeighingOptions);
                    lblStatusB3.Text = "Center Zero (Bit3)";
                    lblStatusB4.Text = "Digital Input 1 (Bit4)";
                    lblStatusB5.Text = "Digital Input 2 (Bit5)";
                    lblStatusB6.Text = "Digital Output 1 (Bit6)";
                    // Bit 7 is made visible again because an earlier visit with a TR2 connection
                    // may have hidden it.
                    lblStatusB7.Visible = true;
                    lblSignalB7.Visible = true;
                    lblStatusB7.Text = "Digital Output 2 (Bit7)";
                }
                StatusStripClear();
            }
        }

        private void tpWeighing_Leave(object sender, EventArgs e)
        {
            // Cleared unconditionally, so the next Enter builds a fresh Weighing object even when
            // no connection was set.
            tab_enter_done = false;
            if (current_connection != null)
            {
                weighingScreen?.Dispose();
                weighingScreen = null;
                current_connection = null;
                Connection_Tab_Set_Null_Handlers();
            }
        }

        public void Weighing_GUI_Init()
        {
            labelGross.Text = "Wait ...";
            labelNet.Text = "Wait ...";
            lbWeighTare.Text = "Wait ...";
            gbWeighing.Enabled = false;
        }

        private void btDout1_Off_Click(object sender, EventArgs e)
        {
            weighingScreen?.SendDigitalOutput(DigitalOutputCommand.OP1_OFF);
        }

        private void btDout1_On_Click(object sender, EventArgs e)
        {
            weighingScreen?.SendDigitalOutput(DigitalOutputCommand.OP1_ON);
        }

        private void btDout2_Off_Click(object sender, EventArgs e)
        {
            weighingScreen?.SendDigitalOutput(DigitalOutputCommand.OP2_OFF);
        }

        private void btDout2_On_Click(object sender, EventArgs e)
        {
            weighingScreen?.SendDigitalOutput(DigitalOutputCommand.OP2_ON);
        }

        private void rbDisplayTare_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons change together, so handling the tare button's change covers a
            // switch in either direction.
            ConfigForTareOrmVV();
        }

        private void rbDisplaymVV_CheckedChanged(object sender, EventArgs e)
        {
        }

        // Sets the Set-Tare and Reset-Tare to either the tare ones or the mV/V ones
        private void ConfigForTareOrmVV()
        {
            // These buttons are always the same
            btnSetZero.Tag = MsgIndex.SZ_EXEC_SET_SYS_ZERO;
            btnResetZero.Tag = MsgIndex.RZ_EXEC_RESET_SYS_ZERO;

            // In mV/V mode the tare buttons send the mV/V messages and the zero buttons are
            // disabled; in tare mode both pairs are active.
            if (rbDisplayTare.Checked)
            {
                lbWeighTareDesc.Text = "Tare weight:";
                btnSetTare.Text = "Set Tare";
                btnResetTare.Text = "Reset Tare";

                // Keep the current tags for the tare buttons
                btnSetTare.Tag = MsgIndex.ST_EXEC_SET_TARE;
                btnResetTare.Tag = MsgIndex.RT_EXEC_RESET_TARE;

                btnSetZero.Enabled = true;
                btnResetZero.Enabled = true;
            }
            else
            {
                lbWeighTareDesc.Text = "Net mV/V:";
                btnSetTare.Text = "Set Tare (mV/V)";
                btnResetTare.Text = "Reset Tare (mV/V)";

                // Change the tags to those of the MVV ones
                btnSetTare.Tag = MsgIndex.TMV_EXEC_SET_TARE_MVV;
                btnResetTare.Tag = MsgIndex.RMV_EXEC_RESET_TARE_MVV;

                btnSetZero.Enabled = false;
                btnResetZero.Enabled = false;
            }
        }
    }
}
