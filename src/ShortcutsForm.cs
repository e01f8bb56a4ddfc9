/*
 * Builds a dialog in code with one numbered row of two text boxes per entry of the owner's
 * serialShortcuts list, each entry holding a button, its shown text and its command. Rows sit 30
 * pixels apart, starting at y = 35. Only the OK handler writes the trimmed rows back into the
 * list; Cancel leaves the list untouched. The Button in each entry is carried over as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZENRIVEX
{
    /// <summary>
    /// Assigns the serial terminal's shortcut buttons: the text shown on each button and the
    /// command it sends. The shortcuts change only when OK is pressed.
    /// </summary>
    public class ShortcutsForm : Form
    {
        MainForm owner;
        TextBox[] tbDescription;
        TextBox[] tbCommand;

        public ShortcutsForm(MainForm mf)
        {
            owner = mf;
            int count = owner.serialShortcuts.Count;
            tbDescription = new TextBox[count];
            tbCommand = new TextBox[count];

            Text = "Assign Terminal Shortcuts";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // For example, four shortcuts give a 470 by 210 client area, leaving room under the
            // last row for the buttons placed 40 pixels above the bottom.
            ClientSize = new Size(470, 90 + count * 30);
            Controls.Add(new Label { Text = "Button text", Location = new Point(40, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Command", Location = new Point(255, 12), AutoSize = true });

            for (int i = 0; i < count; i++)
            {
                Tuple<Button, string, string> shortcut = owner.serialShortcuts[i];
                int y = 35 + i * 30;
                Controls.Add(new Label { Text = $"{i + 1}:", Location = new Point(12, y + 3), AutoSize = true });
                // An unused slot (no command) shows empty boxes rather than "<Unused>".
                tbDescription[i] = new TextBox { Location = new Point(40, y), Size = new Size(205, 23), Text = String.IsNullOrEmpty(shortcut.Item3) ? "" : shortcut.Item2 };
                tbCommand[i] = new TextBox { Location = new Point(255, y), Size = new Size(205, 23), Text = shortcut.Item3 };
                Controls.Add(tbDescription[i]);
                Controls.Add(tbCommand[i]);
            }

            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(280, ClientSize.Height - 40), Size = new Size(85, 27) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(375, ClientSize.Height - 40), Size = new Size(85, 27) };
            // The Click handler runs before the OK DialogResult closes the form, so the list is
            // updated first.
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Loops over the text boxes made at construction, so it needs the list to still have
            // that many entries.
            for (int i = 0; i < tbCommand.Length; i++)
            {
                Button b = owner.serialShortcuts[i].Item1;
                string cmd = tbCommand[i].Text.Trim();
                string desc = tbDescription[i].Text.Trim();
                // A slot with no command is unused; a command with no text shows the command itself.
                if (String.IsNullOrEmpty(cmd))
                {
                    owner.serialShortcuts[i] = Tuple.Create(b, "<Unused>", "");
                }
                else
                {
                    // For example, the command "X" with blank text stores ("X", "X"); only the
                    // list entry changes here, not the button's own Text.
                    owner.serialShortcuts[i] = Tuple.Create(b, String.IsNullOrEmpty(desc) ? cmd : desc, cmd);
                }
            }
        }
    }
}
