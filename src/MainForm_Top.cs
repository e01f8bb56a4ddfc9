/*
 * Saves and restores the main form's settings under the current user's registry key. These cover
 * window position and size, the connection selection, the list of known connections, and the
 * per-family terminal options with eight shortcut slots. Readers fall back to built-in defaults
 * when a key or value is missing, and they check stored values against screen bounds, control
 * ranges and field formats before using them. Terminal data is kept under one key for TR2_CATALOG
 * and another for every other family, and within that key it is split by serial or CAN. Writers
 * wrap registry errors in an Exception with a fixed message, and WriteRegistryData also writes the
 * terminal data for the first listed connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Win32;

using static ZENRIVEX.Strings;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        public void Init_Control_Ranges()
        {
        }

        private void ReadRegistryAppData()
        {
            // Defaults are used when the key or a value is missing, and again when a stored
            // position falls outside the screen.
            int reg_top = 100;
            int reg_left = 100;
            int reg_width = 1100;
            int reg_height = 760;
            bool reg_maximised = false;
            RegistryKey REG_KEY = Registry.CurrentUser.OpenSubKey(REG_KEY_ZENRIVEX);
            if (REG_KEY != null)
            {
                using (REG_KEY)
                {
                    // The unboxing casts need DWORD values, as WriteRegistryData stores them; a
                    // value of another type would throw InvalidCastException.
                    reg_top = (int)REG_KEY.GetValue(REG_KEY_TOP, (int)reg_top);
                    reg_left = (int)REG_KEY.GetValue(REG_KEY_LEFT, (int)reg_left);
                    reg_width = (int)REG_KEY.GetValue(REG_KEY_WIDTH, (int)reg_width);
                    reg_height = (int)REG_KEY.GetValue(REG_KEY_HEIGHT, (int)reg_height);
                    // A bool passed to SetValue is stored as its string form, so it is read back
                    // as a string and parsed; the default "False" gives false.
                    reg_maximised = Convert.ToBoolean(REG_KEY.GetValue(REG_KEY_MAXIMISED, "False"));
                }
            }
            // Check if the window top and left are within the bounds of the virtual screen
            int virt_scr_left = SystemInformation.VirtualScreen.X;
            int virt_scr_right = (int)(SystemInformation.VirtualScreen.Width + SystemInformation.VirtualScreen.X);
            int virt_scr_top = SystemInformation.VirtualScreen.Y;
            int virt_scr_bottom = (int)(SystemInformation.VirtualScreen.Height + SystemInformation.VirtualScreen.Y);
            // The virtual screen spans all monitors. Horizontal and vertical values are checked
            // and reset as pairs: with a virtual screen from X 0 to 1920, a stored left of 1000
            // and width of 1100 give a right edge of 2100, so left and width go back to 100 and
            // 1100 while top and height are kept.
            if ((reg_width < this.MinimumSize.Width) || (reg_left < virt_scr_left) || ((reg_left + reg_width) > virt_scr_right))
            {
                // Reset these back to the default
                reg_left = 100;
                reg_width = 1100;
            }
            if ((reg_height < this.MinimumSize.Height) || (reg_top < virt_scr_top) || ((reg_top + reg_height) > virt_scr_bottom))
            {
                // Reset these back to the default
                reg_top = 100;
                reg_height = 760;
            }
            // Bounds are set before maximising, so they become the window's normal-state bounds.
            this.Top = reg_top;
            this.Left = reg_left;
            this.Width = reg_width;
            this.Height = reg_height;
            if (reg_maximised)
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        private void ReadRegistryTerminalData(DeviceFamily df, ConnectionType connectionType)
        {
            decimal reg_period;
            string[] ShortcutNames;
            RegistryKey key;

            // Terminal messages
            // Get to the correct subkey depending on what device type we are reading
            // Device type is TR2 for catalog mode TR2, otherwise use value for EM100 (A and B)
            if (df == DeviceFamily.TR2_CATALOG)
                key = Registry.CurrentUser.OpenSubKey(REG_KEY_ZENRIVEX_TR2_TERMINAL);
            else
                key = Registry.CurrentUser.OpenSubKey(REG_KEY_ZENRIVEX_EM100_TERMINAL);

            if (key != null)
            {
                using (key)
                {
                    // Serial and CAN read different controls from the same family key; the log
                    // name, line-number, timestamp and show-command values share value names but
                    // fill separate controls.
                    if (connectionType == ConnectionType.SERIAL)
                    {
                        // Stored as a DWORD and converted through int to decimal for the
                        // NumericUpDown.
                        reg_period = (decimal)(int)key.GetValue(REG_KEY_TERMINAL_MSG_PERIOD, (int)500);
                        // Setting Value outside Minimum..Maximum would throw
                        // ArgumentOutOfRangeException, so an out-of-range stored period falls back
                        // to 500, which must itself lie inside the range.
                        if ((reg_period < udTerminalMsgPeriod.Minimum) || (reg_period > udTerminalMsgPeriod.Maximum))
                        {
                            // Defaults back to its own default.
                            reg_period = 500;
                        }
                        udTerminalMsgPeriod.Value = reg_period;
                        cbClearSend.Checked = Convert.ToBoolean(key.GetValue(REG_KEY_TERMINAL_CLEAR_CMD_BOX, "False"));
                        cbLineNumbers.Checked = Convert.ToBoolean(key.GetValue(REG_KEY_TERMINAL_SHOW_LINE_NUMBERS, "False"));
                        cbTimestamp.Checked = Convert.ToBoolean(key.GetValue(REG_KEY_TERMINAL_TIMESTAMP, "False"));
                        cbShowRequest.Checked = Convert.ToBoolean(key.GetValue(REG_KEY_TERMINAL_SHOW_CMD, "False"));
                        tbLogFileName.Text = key.GetValue(REG_KEY_TERMINAL_LOG_NAME, "").ToString();
                        tbTxMsg.Text = key.GetValue(REG_KEY_TERMINAL_TX_MSG, "").ToString();
                    }
                    else
                    {
                        cbCanTermLineNums.Checked = Convert.ToBoolean(key.GetValue(REG_KEY_TERMINAL_SHOW_LINE_NUMBERS, "False"));
                        cbCanTermTimestamp.Checked = Convert.ToBoolean(key.GetValue(REG_KEY_TERMINAL_TIMESTAMP, "False"));
                        cbCanTermShowCmd.Checked = Convert.ToBoolean(key.GetValue(REG_KEY_TERMINAL_SHOW_CMD, "False"));
                        tbCanTermFileName.Text = key.GetValue(REG_KEY_TERMINAL_LOG_NAME, "").ToString();
                        tbCanManualId.Text = key.GetValue(REG_KEY_TERMINAL_CAN_MANUAL_MSG_ID, "").ToString();
                        tbCanManualData.Text = key.GetValue(REG_KEY_TERMINAL_CAN_MANUAL_MSG_DATA, "").ToString();
                        ckbCanManualRTR.Checked = Convert.ToBoolean(key.GetValue(REG_KEY_TERMINAL_CAN_MANUAL_RTR, "False"));
                    }

                    if (connectionType == ConnectionType.SERIAL)
                    {
                        // Shortcuts
                        using (RegistryKey sub_key = key.OpenSubKey(REG_SERIAL_SHORTCUTS_SUBKEY))
                        {
                            if (sub_key != null)
                            {
                                // See which shortcuts are saved in the file (based on the description only)
                                ShortcutNames = sub_key.GetValueNames();

                                // Slot names are a prefix, an underscore and the slot index 0 to
                                // 7, so serialShortcuts must hold at least eight entries. A slot
                                // missing either its description or its message name keeps its
                                // in-memory value.
                                for (int i = 0; i < 8; i++)
                                {
                                    string desc_key = String.Format("{0}_{1}", REG_KEY_SHORTCUT_DESC, i);
                                    string msg_key = String.Format("{0}_{1}", REG_KEY_SHORTCUT_MSG, i);
                                    if (ShortcutNames.Contains(desc_key) && ShortcutNames.Contains(msg_key))
                                    {
                                        // They exist, get them and populate the array
                                        Button b = serialShortcuts[i].Item1;
                                        // Tuples are immutable, so the slot is replaced by
                                        // removing it and inserting a new tuple at the same index
                                        // with the same button.
                                        serialShortcuts.RemoveAt(i);
                                        serialShortcuts.Insert(i, Tuple.Create(b, sub_key.GetValue(desc_key).ToString(), sub_key.GetValue(msg_key).ToString()));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Shortcuts
                        using (RegistryKey sub_key = key.OpenSubKey(REG_CAN_SHORTCUTS_SUBKEY))
                        {
                            if (sub_key != null)
                            {
                                // See which shortcuts are saved in the file (based on the description only)
                                ShortcutNames = sub_key.GetValueNames();

                                for (int i = 0; i < 8; i++)
                                {
                                    string desc_key = String.Format("{0}_{1}", REG_KEY_SHORTCUT_DESC, i);
                                    string msg_key = String.Format("{0}_{1}", REG_KEY_SHORTCUT_MSG, i);
                                    if (ShortcutNames.Contains(desc_key) && ShortcutNames.Contains(msg_key))
                                    {
                                        // They exist, get them and populate the array
                                        Button b = canShortcuts[i].Item1; // Button does not change
                                        canShortcuts.RemoveAt(i);
                                        // The message is unboxed straight to MsgIndex, so it must
                                        // be stored as a DWORD, as
                                        // WriteRegistryTerminalShortCutData does with its int
                                        // cast.
                                        canShortcuts.Insert(i, Tuple.Create(b, sub_key.GetValue(desc_key).ToString(), (MsgIndex)(sub_key.GetValue(msg_key))));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Open the already found Connections for connection setup tab
        // 1) Clear any existing list items
        // 2) Reset any data in device structures
        // 3) There should be 8 connection values from the registry
        //    They are defaulted to empty strings from the REG
        //    They could also have bad values (corrupted or something like that
        //    so all of these need to be validated (printable ASCII and right format)
        private void ReadRegistryConnectionsData()
        {
            // Collect valid connection info.
            List<string> conn_names = new List<string>();
            RegistryKey key;
            key = Registry.CurrentUser.OpenSubKey(REG_KEY_ZENRIVEX_CONNECTIONS);
            if (key != null)
            {
                using (key)
                {
                    // Sorting by length first gives numeric order only while the names share one
                    // prefix and differ just in their number.
                    foreach ( string name in key.GetValueNames().OrderBy(n => n.Length).ThenBy(n => n) )   // by number: _2 before _10
                        conn_names.Add( key.GetValue(name).ToString() );
                }
            }

            // The pending list is rebuilt from scratch, so entries that fail validation simply
            // don't appear in it.
            connectionManager.pendingConnectionsInfoList.Clear();
            // Validate each connection info read from registry.
            foreach (string name in conn_names)
            {
                bool isReadCorrect = false;
                Connection_Info connectionInfoFromReg;
                string[] fields = name.Split(';');
                InterfaceType int_type = InterfaceType.UNKNOWN;
                string port = "";
                int can_net = 0;
                int speed = 0;
                byte addr = 0;
                string fpn = "";

                // Strings with any other field count are skipped; seven is the count
                // WriteRegistryData writes, in the order interface name, port, speed, address,
                // part number and then the two trailing fields.
                if (fields.Length == 7)
                {
                    string int_type_str = fields[0];
                    port = fields[1];
                    // Speed must parse as int and the address as byte, so an address of 256 or -1
                    // rejects the entry; && stops at the first failure, leaving later outputs at
                    // their defaults.
                    isReadCorrect = int.TryParse(fields[2], out speed) && byte.TryParse(fields[3], out addr);
                    int_type = Connection.Get_InterfaceType_By_InterfaceName(int_type_str);
                    isReadCorrect &= (int_type != InterfaceType.UNKNOWN);

                    if (int_type == InterfaceType.CAN)
                    {
                        // For CAN the port field is a network number and must be numeric; other
                        // interfaces keep it as a port name, and can_net stays 0.
                        isReadCorrect &= int.TryParse(port, out can_net);
                    }

                    fpn = fields[4];
                    // The fifth field, written from the connection's deviceType, is checked with
                    // FPN_Is_Valid and must pass for the entry to be kept.
                    isReadCorrect &= Connection.FPN_Is_Valid(fpn);

                    // If valid connection info was read, create new object and put into pending list.
                    // Validity of FPN does not guarantee validity of FW.
                    // Fields 5,6 should be Serial number and FwVersion
                    if ( isReadCorrect )
                    {
                        connectionInfoFromReg = new Connection_Info(int_type, port, can_net, speed, addr, fpn);
                        connectionManager.pendingConnectionsInfoList.Add(connectionInfoFromReg);
                    }
                }
            }
        }

        // Write all save-able data back to the file
        private void WriteRegistryData(bool save_connections_list)
        {
            Connection con = null;

            RegistryKey key;
            RegistryKey key2;
            // CreateSubKey opens the key if it already exists, so the writes below overwrite
            // existing values.
            key = Registry.CurrentUser.CreateSubKey(REG_KEY_ZENRIVEX);
            if (key != null)
            {
                try
                {
                    int reg_top = this.Top;
                    int reg_left = this.Left;
                    int reg_height = this.Height;
                    int reg_width = this.Width;
                    bool reg_maximised = false;
                    key.SetValue(REG_KEY_TOP, (int)reg_top);
                    key.SetValue(REG_KEY_LEFT, (int)reg_left);
                    key.SetValue(REG_KEY_WIDTH, (int)reg_width);
                    key.SetValue(REG_KEY_HEIGHT, (int)reg_height);
                    // A bool is stored by SetValue as its string form, which ReadRegistryAppData
                    // parses with Convert.ToBoolean.
                    key.SetValue(REG_KEY_MAXIMISED, reg_maximised);

                    // Selected indices are saved for type, speed and address, and the text is
                    // saved for the port.
                    key.SetValue(REG_KEY_CNX_TYPE, cbConnectionType.SelectedIndex);
                    key.SetValue(REG_KEY_CNX_PORT, cbPort.Text);
                    key.SetValue(REG_KEY_CNX_SPEED, cbSpeed.SelectedIndex);
                    key.SetValue(REG_KEY_CNX_ADDR, cbAddress.SelectedIndex);
                    if (save_connections_list)
                    {
                        // Deleting the subtree before recreating it drops entries left from a
                        // longer earlier list; passing false avoids an exception when the subtree
                        // doesn't exist yet.
                        key.DeleteSubKeyTree(REG_CONNECTIONS_SUBKEY, false);
                        key2 = key.CreateSubKey(REG_CONNECTIONS_SUBKEY);

                        if (key2 != null)
                        {
                            try
                            {
                                // Names are numbered from 1 in list order; an item with no
                                // Connection tag still uses up a number, leaving a gap, and the
                                // reader simply reads whatever names exist.
                                int index = 1;
                                foreach (ListViewItem lvi in lvConnections.Items)
                                {
                                    string dev_string;
                                    string key_name = String.Format("{0}_{1}", REG_KEY_CNX_DEVICE_INFO, index++);
                                    con = (Connection)lvi.Tag;
                                    if (con != null)
                                    {
                                        ConnectionType conType = con.GetConnectionType();

                                        string interfaceString = Connection.Get_InterfaceName_By_InterfaceType(con.interfaceType);
                                        // Serial connections save the port name and others the
                                        // port number, which the reader parses back as the network
                                        // number for CAN.
                                        string connectionString = conType == ConnectionType.SERIAL ? con.portName : con.portNum.ToString();

                                        // Seven semicolon-separated fields, the exact count
                                        // ReadRegistryConnectionsData requires.
                                        dev_string = String.Format("{0};{1};{2};{3};{4};{5};{6}", interfaceString, connectionString, con.GetConnectionSpeed(),
                                                        con.netAddress, con.deviceType, con.Get_serialNumber_as_String(),con.fwVersion);
                                        key2.SetValue(key_name, dev_string);
                                    }
                                }
                                key2.Close();
                            }
                            catch
                            {
                                // This throw is inside the outer try, so the outer catch replaces
                                // it with "Error writing registry" before it reaches the caller.
                                throw new Exception("Error writing connections to registry");
                            }
                        }
                    }
                    key.Close();
                }
                catch
                {
                    throw new Exception("Error writing registry");
                }
            }
            // Terminal settings are saved only for the first listed connection's family and type,
            // and outside the try, so they are written whether or not save_connections_list is
            // set.
            if (lvConnections.Items.Count > 0)
            {
                con = (Connection)lvConnections.Items[0].Tag;
                WriteRegistryTerminalData(con.deviceFamily, con.GetConnectionType());
            }
        }

        private void RegistryClearConnectionsList()
        {
            RegistryKey key;
            key = Registry.CurrentUser.CreateSubKey(REG_KEY_ZENRIVEX);
            // The same delete-and-recreate step as in WriteRegistryData, leaving an empty
            // connections key.
            key.DeleteSubKeyTree(REG_CONNECTIONS_SUBKEY, false);
            key.CreateSubKey(REG_CONNECTIONS_SUBKEY);
        }

        private void WriteRegistryTerminalData(DeviceFamily df, ConnectionType connectionType)
        {
            RegistryKey key;

            // Terminal messages
            // Get to the correct subkey depending on what device type we are writing
            // Device type is TR2 for catalog mode TR2, otherwise use value for EM100 (A and B)
            if (df == DeviceFamily.TR2_CATALOG)
                key = Registry.CurrentUser.CreateSubKey(REG_KEY_ZENRIVEX_TR2_TERMINAL);
            else
                key = Registry.CurrentUser.CreateSubKey(REG_KEY_ZENRIVEX_EM100_TERMINAL);
            if (key != null)
            {
                try
                {
                    // Different values depending on serial or CAN
                    if (connectionType == ConnectionType.SERIAL)
                    {
                        // The NumericUpDown holds a decimal; it is saved as an int DWORD, which
                        // ReadRegistryTerminalData unboxes.
                        key.SetValue(REG_KEY_TERMINAL_MSG_PERIOD, (int)udTerminalMsgPeriod.Value);
                        key.SetValue(REG_KEY_TERMINAL_CLEAR_CMD_BOX, cbClearSend.Checked);
                        key.SetValue(REG_KEY_TERMINAL_SHOW_LINE_NUMBERS, cbLineNumbers.Checked);
                        key.SetValue(REG_KEY_TERMINAL_TIMESTAMP, cbTimestamp.Checked);
                        key.SetValue(REG_KEY_TERMINAL_SHOW_CMD, cbShowRequest.Checked);
                        // Text is trimmed before saving, so leading and trailing spaces are not
                        // restored.
                        key.SetValue(REG_KEY_TERMINAL_LOG_NAME, tbLogFileName.Text.Trim());
                        key.SetValue(REG_KEY_TERMINAL_TX_MSG, tbTxMsg.Text.Trim());
                    }
                    else
                    {
                        key.SetValue(REG_KEY_TERMINAL_SHOW_LINE_NUMBERS, cbCanTermLineNums.Checked);
                        key.SetValue(REG_KEY_TERMINAL_TIMESTAMP, cbCanTermTimestamp.Checked);
                        key.SetValue(REG_KEY_TERMINAL_SHOW_CMD, cbCanTermShowCmd.Checked);
                        key.SetValue(REG_KEY_TERMINAL_LOG_NAME, tbCanTermFileName.Text.Trim());
                        key.SetValue(REG_KEY_TERMINAL_CAN_MANUAL_MSG_ID, tbCanManualId.Text.Trim());
                        key.SetValue(REG_KEY_TERMINAL_CAN_MANUAL_MSG_DATA, tbCanManualData.Text.Trim());
                        key.SetValue(REG_KEY_TERMINAL_CAN_MANUAL_RTR, ckbCanManualRTR.Checked);
                    }

                    key.Close();
                }
                catch
                {
                    throw new Exception("Error writing registry");
                }
            }
        }

        private void WriteRegistryTerminalShortCutData(DeviceFamily df, ConnectionType connectionType)
        {
            RegistryKey key;

            // Get to the correct terminal subkey depending on what device type we are writing
            // Device type is TR2 for catalog mode TR2, otherwise use value for EM100 (A and B)
            if (df == DeviceFamily.TR2_CATALOG)
                key = Registry.CurrentUser.CreateSubKey(REG_KEY_ZENRIVEX_TR2_TERMINAL);
            else
                key = Registry.CurrentUser.CreateSubKey(REG_KEY_ZENRIVEX_EM100_TERMINAL);

            if (key != null)
            {
                try
                {
                    // Different values depending on serial or CAN
                    if(connectionType == ConnectionType.SERIAL)
                    {
                        // The shortcut subkey is deleted and recreated, so slots emptied since the
                        // last save leave no stale values.
                        key.DeleteSubKeyTree(REG_SERIAL_SHORTCUTS_SUBKEY, false);
                        RegistryKey key2 = key.CreateSubKey(REG_SERIAL_SHORTCUTS_SUBKEY);
                        if (key2 != null)
                        {
                            try
                            {
                                for (int i = 0; i < 8; i++)
                                {
                                    Tuple<Button, String, String> tuple = serialShortcuts[i];
                                    // Only slots with a message are saved; an empty slot is left
                                    // out, and on reading it keeps its in-memory value.
                                    if ( !String.IsNullOrEmpty(tuple.Item3) )
                                    {
                                        string desc_key = String.Format("{0}_{1}", REG_KEY_SHORTCUT_DESC, i);
                                        string msg_key = String.Format("{0}_{1}", REG_KEY_SHORTCUT_MSG, i);
                                        key2.SetValue(desc_key, tuple.Item2);
                                        key2.SetValue(msg_key, tuple.Item3);
                                    }
                                }
                                key2.Close();
                            }
                            catch
                            {
                                throw new Exception("Error writing serial shortcuts to registry");
                            }
                        }
                    }
                    else
                    {
                        key.DeleteSubKeyTree(REG_CAN_SHORTCUTS_SUBKEY, false);
                        RegistryKey key2 = key.CreateSubKey(REG_CAN_SHORTCUTS_SUBKEY);
                        if (key2 != null)
                        {
                            try
                            {
                                for (int i = 0; i < 8; i++)
                                {
                                    Tuple<Button, String, MsgIndex> tuple = canShortcuts[i];
                                    // INVALID_MSG_INDEX marks an unused CAN slot, which is left
                                    // out.
                                    if ( tuple.Item3 != MsgIndex.INVALID_MSG_INDEX )
                                    {
                                        string desc_key = String.Format("{0}_{1}", REG_KEY_SHORTCUT_DESC, i);
                                        string msg_key = String.Format("{0}_{1}", REG_KEY_SHORTCUT_MSG, i);
                                        key2.SetValue(desc_key, tuple.Item2);
                                        // Stored as an int so ReadRegistryTerminalData can unbox
                                        // it back to MsgIndex.
                                        key2.SetValue(msg_key, (int)tuple.Item3);
                                    }
                                }
                                key2.Close();
                            }
                            catch
                            {
                                // As in WriteRegistryData, the outer catch replaces this message
                                // with "Error writing registry".
                                throw new Exception("Error writing can shortcuts to the registry");
                            }
                        }
                        key.Close();
                    }
                }
                catch
                {
                    throw new Exception("Error writing registry");
                }
            }
        }
    }
}
