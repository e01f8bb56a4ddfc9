/*
 * Handles the main form's window-level behaviour: menu commands, a guard on leaving the
 * calibration tab, Enter-key beep suppression, a text-size check and disposal. The tab guard reads
 * the shared someCalsChanged flag so unsaved calibration edits can block a tab switch. Dispose
 * releases the form's owned helpers before the designer components and the base form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        // When deselecting the calibration page (config), warn the user about unsaved changes.
        private void tabControl_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // The prompt appears only when leaving the calibration tab with pending edits; any
            // other tab switch goes ahead without asking.
            if ((tabControl.SelectedTab == tpCalibration) && (someCalsChanged))
            {
                DialogResult dialogResult = MessageBox.Show("Unsaved calibration changes will be lost!\nAre you sure?", "Caution!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Answering Yes leaves e.Cancel false, so the switch proceeds.
                if (dialogResult == DialogResult.No)
                {
                    // Cancel the Deselecting event
                    e.Cancel = true;
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void helpAboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutDialog aboutDlg = new AboutDialog();
            aboutDlg.ShowDialog();
        }


        private void DingSuppression_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives as a carriage return; other keys pass through unhandled.
            if (e.KeyChar == '\r')
            {
                //Supress Ding noises
                e.Handled = true;
            }
        }

        private float GetWindowsDPISetting()
        {
            Graphics g = this.CreateGraphics();
            // Only the horizontal DPI is returned; the vertical value is read but not used.
            float dpiX = g.DpiX;
            float dpiY = g.DpiY;
            return dpiX;
        }

        private bool Windows_Font_Check()
        {
            // A tolerance comparison is used because DPI values are floats; any mismatch shows the
            // advice once and returns false.
            bool result = Utils.FloatsNearlyEqual(GetWindowsDPISetting(), DPI_100pc);
            if (!result)
            {
                MessageBox.Show("User experience maybe improved by setting Windows text size to 100%", "Windows text size not set to 100%", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return result;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned objects are released only on explicit disposal and only when components
            // exists.
            if ((disposing) && (components != null))
            {
                if (connectionManager != null)
                {
                    connectionManager.Dispose();
                }
                if (cals != null)
                {
                    cals.Dispose();
                }
                if (canOpenTerminal != null)
                {
                    canOpenTerminal.Dispose();
                }
                if (weighingScreen != null)
                {
                    weighingScreen.Dispose();
                }
                if (filters != null)
                {
                    filters.Dispose();
                }
                RealTime_Chart_Dispose();
                components.Dispose();
            }
            // The base call runs on every path, including finalization.
            base.Dispose(disposing);
        }
    }
}
