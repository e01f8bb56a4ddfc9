/*
 * Builds a fixed-size About box entirely in code: a label with the assembly name and the first two
 * version fields, and an OK button that closes the dialog.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ZENRIVEX
{
    /// <summary>
    /// Shows the program's name and version as the main window's title bar does, and OK.
    /// </summary>
    public class AboutDialog : Form
    {
        public AboutDialog()
        {
            string[] versionParts = Application.ProductVersion.Split('.');
            string appName = Assembly.GetExecutingAssembly().GetName().Name;

            Label lbNameVersion = new Label();
            lbNameVersion.AutoSize = true;
            lbNameVersion.Location = new Point(20, 20);
            lbNameVersion.Text = string.Format("{0} V{1}.{2}.", appName, versionParts[0], versionParts[1]);

            Button btnOK = new Button();
            btnOK.Location = new Point(165, 60);
            btnOK.Text = "OK";
            // A button with a DialogResult closes a modal form when clicked, so no Click handler
            // is needed.
            btnOK.DialogResult = DialogResult.OK;

            this.Text = string.Format("About {0}", appName);
            this.ClientSize = new Size(260, 100);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // Makes Enter press OK as well.
            this.AcceptButton = btnOK;
            this.Controls.Add(lbNameVersion);
            this.Controls.Add(btnOK);
        }
    }
}
