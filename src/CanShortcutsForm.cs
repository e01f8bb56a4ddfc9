using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZENRIVEX
{
    /// <summary>
    /// Assigns the CAN terminal's shortcut buttons from the shortcut list of the connection type:
    /// TR2 reads and executes, or the commands of the current CANopen command list. The shortcuts
    /// change only when OK is pressed.
    /// </summary>
    public class CanShortcutsForm : Form
    {
        MainForm owner;
        ComboBox[] cbShortcut;

        public CanShortcutsForm(MainForm mf, ConnectionType ct)
        {
            owner = mf;
            List<BoxItem> choices;
            if (ct == ConnectionType.CAN_TR2)
            {
                CANConnectionTR2.PopulateCanTR2ShortcutsList();
                choices = CANConnectionTR2.shortcutList;
            }
            else
            {
                CANOpenConnection.PopulateCanopenShortcutsList();
                choices = CANOpenConnection.shortcutList;
            }
            int count = owner.canShortcuts.Count;
            cbShortcut = new ComboBox[count];

            Text = "Assign CAN Terminal Shortcuts";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(500, 60 + count * 30);

            for (int i = 0; i < count; i++)
            {
                int y = 12 + i * 30;
                Controls.Add(new Label { Text = $"{i + 1}:", Location = new Point(12, y + 3), AutoSize = true });
                // Each box gets its own copy of the items, so the eight selections stay independent.
                cbShortcut[i] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "displayTxt", Location = new Point(40, y), Size = new Size(450, 23) };
                cbShortcut[i].Items.AddRange(choices.ToArray());
                // "<Unused>" carries -1, the value of INVALID_MSG_INDEX, so an empty slot selects it.
                MsgIndex assigned = owner.canShortcuts[i].Item3;
                cbShortcut[i].SelectedIndex = Math.Max(0, choices.FindIndex(b => b.tagValue == (int)assigned));
                Controls.Add(cbShortcut[i]);
            }

            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(310, ClientSize.Height - 40), Size = new Size(85, 27) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(405, ClientSize.Height - 40), Size = new Size(85, 27) };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < cbShortcut.Length; i++)
            {
                BoxItem choice = (BoxItem)cbShortcut[i].SelectedItem;
                owner.canShortcuts[i] = Tuple.Create(owner.canShortcuts[i].Item1, choice.displayTxt, (MsgIndex)choice.tagValue);
            }
        }
    }
}
