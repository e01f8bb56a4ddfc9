/*
 * Runs the Connections tab. The user picks a device family tab (EM100 or TR2 catalog), a
 * connection type, a port, a speed and an address, and btnConnect starts a connection test through
 * connectionManager. Each row of lvConnections carries its Connection in its Tag. The first row
 * acts as master: its family, type and physical link lock the controls so later connections match,
 * and at most four connections are allowed. Any change to the list sets
 * save_connections_list_to_registry. A timer polls one row per tick and writes failures into the
 * weight column.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Linq;

using Microsoft.Win32;
using Peak.Can.Basic;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        private void btnFindDevice_Click( object sender, EventArgs e )
        {
            // Open the Find Devices popup form, then get a connection object for each device then add to the list view

            DialogResult result;

            // A confirmation is asked for only when connections would be discarded; with an empty
            // list the search goes ahead directly.
            if( Get_Number_Of_Connections_In_List() != 0 )
            {
                result = MessageBox.Show(
                       "All current connections will be lost.\nAre you sure?",
                       "Caution!",
                       MessageBoxButtons.YesNo,
                       MessageBoxIcon.Question );
            }
            else result = DialogResult.Yes;

            if( result == DialogResult.Yes )
            {
                // Polling is switched off before the existing connections are torn down.
                rbPollOff.Checked = true;
                // The family is read before RemoveAllConnections, which can rebuild the tab pages
                // and change the selected tab.
                DeviceFamily df = Get_DeviceFamily_By_Tab();

                RemoveAllConnections();

                FindDeviceForm findForm = new FindDeviceForm( df );
                result = findForm.ShowDialog();

                // Nothing is added unless the dialog returns OK with at least one found device.
                if( result == DialogResult.OK && findForm.lvFoundDevices.Items.Count > 0 )
                {
                    foreach( ListViewItem item in findForm.lvFoundDevices.Items )
                    {
                        Connection con = item.Tag as Connection;
                        Display_Connection_In_Connection_List( con );
                    }

                    // The new list is marked to be saved, and the Connections tab's message
                    // handlers are installed for it.
                    save_connections_list_to_registry = true;
                    Connection_Tab_Set_Handlers();

                    // The controls are set to match the first found connection, since it is the
                    // master for the list.
                    Connection firstCon = (Connection)lvConnections.Items[0].Tag;

                    if( firstCon.deviceFamily == DeviceFamily.TR2_CATALOG )
                    {
                        // Index 0 is serial and index 1 is CAN, the same mapping
                        // Get_TR2_ConnectionType_By_ComboBox casts back to ConnectionType.
                        if( firstCon.GetConnectionType() == ConnectionType.SERIAL ) cbConnectionTypeTR2.SelectedIndex = 0;
                        else cbConnectionTypeTR2.SelectedIndex = 1;
                        Populate_TR2_Connection_Controls();
                    }
                    else   //EM100 A or A/G
                    {
                        if( firstCon.GetConnectionType() == ConnectionType.SERIAL ) cbConnectionType.SelectedIndex = 0; // serial
                        else cbConnectionType.SelectedIndex = 1;  // CAN bus
                        Populate_EM100_Connection_Controls();

                        if( firstCon.GetConnectionType() == ConnectionType.SERIAL )
                        {
                            ConnectionPhysical phys = firstCon.GetConnectionPhysical();
                            // The physical link enum is used directly as the combo box index.
                            cbPhysicalConnection.SelectedIndex = (int)phys;

                            if( phys == ConnectionPhysical.BUS )
                            {
                                // On a shared bus, SerialBus is opened once with the first
                                // connection's port and speed, and the port and speed combos are
                                // set to match.
                                SerialBus.Open( firstCon.portName, firstCon.GetConnectionSpeed() );
                                cbPort.SelectedIndex = cbPort.Items.IndexOf( firstCon.portName );
                                int idx = SerialConnection.Get_Speed_Index( firstCon.GetConnectionSpeed() );
                                cbSpeed.SelectedIndex = idx;
                            }
                        }
                        else
                        {
                            // The connection's port number is used as the PCAN handle, and its
                            // speed is cast to a PCAN baud rate.
                            PCANBus.Open( (ushort)firstCon.portNum, (TPCANBaudrate)(ushort)firstCon.GetConnectionSpeed() );
                            cbConnectionType.SelectedIndex = 1;
                            cbPhysicalConnection.SelectedIndex = 1;
                            // The CAN adaptor and speed lists are refilled before the handle and
                            // speed indices are looked up in them.
                            Populate_EM100_Connection_Controls();
                            int port_index = PCANBus.Get_Handle_Index( (ushort)firstCon.portNum );
                            cbPort.SelectedIndex = port_index;
                            int speed_index = PCANBus.GetSpeed_Index( (TPCANBaudrate)(ushort)firstCon.GetConnectionSpeed() );
                            cbSpeed.SelectedIndex = speed_index;
                        }
                    }

                    // Controls are locked to match the first connection, and the status strip is
                    // cleared.
                    Disable_Connection_Controls();
                    StatusStripClear();
                }

                // The connection tabs are updated from the first connection even when the search
                // found nothing.
                ShowConnectionTabsByFirstConnection();
            }
        }

        private void Poll_Weight_Enable()
        {
            // Polling restarts from the first row and runs only when a poll mode is selected and
            // the list is non-empty.
            polling_index = 0;
            bool polling_enable = !rbPollOff.Checked && lvConnections.Items.Count > 0;

            // Each poll's timeout is kept 10 ms below the timer interval; for example, a 500 ms
            // interval gives a 490 ms timeout.
            max_poll_weight_timeout_ms = pollingTimer.Interval - 10;
            pollingTimer.Enabled = polling_enable;

            // The weight column is cleared whenever polling is off.
            if( !polling_enable ) Clear_Connection_List_Weight_Field();
        }

        private void rbPollOff_CheckedChanged( object sender, EventArgs e )
        {
            // Only the Off button starts or stops the timer. Switching between the other modes
            // leaves it running, and each tick reads the selected mode afresh.
            Poll_Weight_Enable();
            if( rbPollOff.Checked ) chNetWeight.Text = "Poll (Off)";
        }

        private void rbPollNet_CheckedChanged( object sender, EventArgs e )
        {
            if( rbPollNet.Checked ) chNetWeight.Text = "Net weight";
        }

        private void rbPollGross_CheckedChanged( object sender, EventArgs e )
        {
            if( rbPollGross.Checked ) chNetWeight.Text = "Gross weight";
        }

        private void rbPollADCsamples_CheckedChanged( object sender, EventArgs e )
        {
            if( rbPollADCsamples.Checked ) chNetWeight.Text = "ADC Counts";
        }

        private void rbPollmVV_CheckedChanged( object sender, EventArgs e )
        {
            if( rbPollmVV.Checked ) chNetWeight.Text = "Net mV/V";
        }

        private bool Poll_Weight( Connection con )
        {
            // Polling mode is set by the form's poll mode radio buttons

            MsgIndex msgIndex = MsgIndex.GN_GET_NET_WEIGHT;
            // Net weight is the default message, so rbPollNet needs no branch of its own.
            if( rbPollADCsamples.Checked ) msgIndex = MsgIndex.GS_GET_ADC_SAMPLE;
            else if( rbPollGross.Checked ) msgIndex = MsgIndex.GG_GET_GROSS_WEIGHT;
            else if( rbPollmVV.Checked ) msgIndex = MsgIndex.GMV_GET_NET_MVV;

            bool success = con.SendMessage( msgIndex, CallBackIndex.CONNECTION_TAB_POLL, max_poll_weight_timeout_ms );
            return success;
        }

        private void pollingTimer_Tick( object sender, EventArgs e )
        {
            if( rbPollOff.Checked || lvConnections.Items.Count == 0 ) return;

            // The index wraps to 0 at the end of the list and also when rows were removed since
            // the last tick.
            if( polling_index >= lvConnections.Items.Count ) polling_index = 0;

            string message = "";
            Connection con = (Connection)lvConnections.Items[polling_index].Tag;
            // The connection is tagged with its current row, which can change after moving or
            // removing rows.
            con.list_index = polling_index;
            bool success = false;

            if( con.isOpen )
            {
                if( con.isConnected )
                {
                    // While the shared serial bus is open, this tick sends the open-device message
                    // to the connection's address instead of a weight request.
                    if( SerialBus.IsOpen )
                    {
                        // send a dummy message to catch the serial bus's open callback
                        success = con.SendMessage( MsgIndex.OP_SERIAL_OPEN_DEVICE, (int)con.netAddress,
                                                           CallBackIndex.CONNECTION_TAB_POLL_SERIAL_BUS, max_poll_weight_timeout_ms );
                    }
                    else success = Poll_Weight( con );

                    if( !success ) message = "Tx Error!";
                }
                else message = "Not Found!";
            }
            else message = "Not open!";

            // Only failures write to column 7 here. The index advances on every tick, so the rows
            // are polled one per tick in turn.
            if( !success ) lvConnections.Items[polling_index].SubItems[7].Text = message;
            polling_index++;
        }

        // ---------------------------------------------------- EM100 connection controls  -------------------------------------------

        private void Populate_ComPorts_ComboBox( TextBox tb_Port_Or_Bus, ComboBox cb_port )
        {
            // The previous selection is remembered, with -1 treated as 0, so it can be restored
            // after the list is rebuilt.
            int idx = Math.Max( cb_port.SelectedIndex, 0 );
            tb_Port_Or_Bus.Text = "COM Port:";
            cb_port.DataSource = null;
            cb_port.Items.Clear();

            string[] serialports = Utils.StringNumericSort( SerialPort.GetPortNames(), 3 );  // 3 is location of com number

            if( serialports.Length > 0 )
            {
                string prevPort = "";
                // Only consecutive equal names are dropped, so a sorted list with COM3 twice ends
                // up with one COM3.
                foreach( string item in serialports )
                {
                    if( !String.Equals( item, prevPort ) )
                        cb_port.Items.Add( item );
                    prevPort = item;
                }
            }
            else
            {
                // This exact placeholder text is what the speed and address populators test for,
                // so the texts must stay identical.
                cb_port.Items.Add( "<No COM ports found>" );
            }

            // The old index is kept only if it still exists; for example, index 2 with two ports
            // falls back to 0.
            cb_port.SelectedIndex = cb_port.Items.Count > idx ? idx : 0;
        }

        private int Get_Comport_SelectedIndex( string comport_name )
        {
            return this.cbPort.Items.IndexOf( comport_name );
        }

        private void Populate_ComPort_Speeds_Combobox(
            DeviceFamily device_family, TextBox tb_bus_speed, ComboBox cb_port, ComboBox cb_speed )
        {
            tb_bus_speed.Text = "COM Port Speed:";
            cb_speed.DataSource = null;
            cb_speed.Items.Clear();

            // Speeds are offered only when a real port is listed.
            if( cb_port.Items.Count > 0 && !cb_port.Items[0].ToString().Equals( "<No COM ports found>" ) )
            {
                if( device_family == DeviceFamily.TR2_CATALOG )
                {
                    // TR2 speeds select the first entry, while EM100 speeds default to the entry
                    // for 9600.
                    cb_speed.Items.AddRange( SerialConnection.TR2_validComSpeeds );
                    cb_speed.SelectedIndex = 0;
                }
                else
                {
                    cb_speed.Items.AddRange( SerialConnection.validComSpeeds );
                    cb_speed.SelectedIndex = SerialConnection.Get_Speed_Index( 9600 );
                }
            }
        }

        private void Populate_ComPort_Addresses_Combobox()
        {
            cbAddress.Items.Clear();

            if( cbPort.Items.Count > 0 && !cbPort.Items[0].ToString().Equals( "<No COM ports found>" ) )
            {
                // Serial addresses 0 to 255 are offered, with 0 selected.
                foreach( int i in Enumerable.Range( 0, 256 ) )
                {
                    short num = (short)i;
                    cbAddress.Items.Add( num.ToString() );
                }
                cbAddress.SelectedIndex = 0;
            }
        }

        private void Populate_Pcan_Interfaces_ComboBox( TextBox tb_port_or_bus, ComboBox cb_port )
        {
            int idx = Math.Max( cb_port.SelectedIndex, 0 );
            tb_port_or_bus.Text = "PCAN Bus:";
            cb_port.DataSource = null;
            cb_port.Items.Clear();

            // PCANBus fills the combo box and returns how many adaptors it added.
            int count = PCANBus.PopulateAdaptorListControl( cb_port );
            if( count == 0 )
            {
                cb_port.Items.Add( "<No Peak PCAN-USB adaptors found>" );
            }

            // The old index is kept if it still exists; otherwise index 0 is selected.
            cb_port.SelectedIndex = cb_port.Items.Count > idx ? idx : 0;
        }

        private void Populate_Pcan_Speeds_Combobox(
            DeviceFamily df, TextBox tb_bus_speed, ComboBox cb_port, ComboBox cb_speed )
        {
            tb_bus_speed.Text = "CAN Bus Speed:";
            cb_speed.DataSource = null;
            cb_speed.Items.Clear();

            // Speeds are listed only when a real adaptor is present.
            if( cb_port.Items.Count > 0 && !cb_port.Items[0].ToString().Equals( "<No Peak PCAN-USB adaptors found>" ) )
            {
                PCANBus.PopulateSpeedsListControl( df, cb_speed );
                // The CAN speed defaults to 500K, found by value: a TR2's list has no 10K item.
                cb_speed.SelectedValue = (int)TPCANBaudrate.PCAN_BAUD_500K;
            }
        }

        private void Populate_Pcan_Addresses_Combobox()
        {
            cbAddress.Items.Clear();

            if( cbPort.Items.Count > 0 && !cbPort.Items[0].ToString().Equals( "<No Peak PCAN-USB adaptors found>" ) )
            {
                // Range(1, 127) yields the addresses 1 to 127; 1 is selected.
                foreach( int i in Enumerable.Range( 1, 127 ) )
                {
                    short num = (short)i;
                    cbAddress.Items.Add( num.ToString() );
                }

                cbAddress.SelectedIndex = 0;
            }
        }

        // ----------------------------------------------------- Main -----------------------------------------------------

        private void Populate_EM100_Connection_Controls()
        {
            // Index 1 means CAN; any other index fills the serial port, speed and address lists.
            if( cbConnectionType.SelectedIndex == 1 )  // CAN
            {
                Populate_Pcan_Interfaces_ComboBox( tbPortOrBus, cbPort );
                Populate_Pcan_Speeds_Combobox( DeviceFamily.EM100, tbBusSpeed, cbPort, cbSpeed );
                Populate_Pcan_Addresses_Combobox();
            }
            else
            {
                Populate_ComPorts_ComboBox( tbPortOrBus, cbPort );
                Populate_ComPort_Speeds_Combobox( DeviceFamily.EM100, tbBusSpeed, cbPort, cbSpeed );
                Populate_ComPort_Addresses_Combobox();
            }
        }

        private void Populate_TR2_Connection_Controls()
        {
            // TR2 has no address list, so only the port and speed are filled.
            if( cbConnectionTypeTR2.SelectedIndex == 1 )  // CAN
            {
                Populate_Pcan_Interfaces_ComboBox( tbPortOrBusTR2, cbPortTR2 );
                Populate_Pcan_Speeds_Combobox( DeviceFamily.TR2_CATALOG, tbBusSpeedTR2, cbPortTR2, cbSpeedTR2 );
            }
            else // serial
            {
                Populate_ComPorts_ComboBox( tbPortOrBusTR2, cbPortTR2 );
                Populate_ComPort_Speeds_Combobox( DeviceFamily.TR2_CATALOG, tbBusSpeedTR2, cbPortTR2, cbSpeedTR2 );
            }
        }

        private DeviceFamily Get_DeviceFamily_By_Tab()
        {
            // Each device tab page stores its DeviceFamily in its Tag.
            return (DeviceFamily)tabControlNewDevice.SelectedTab.Tag;
        }

        private void TR2_Connection_Only_Tab()
        {
            tabControlNewDevice.TabPages.Clear();
            tabControlNewDevice.TabPages.Add( tabPageDeviceTR2Catalog );
        }

        private void EM100_Connection_Only_Tab()
        {
            tabControlNewDevice.TabPages.Clear();
            tabControlNewDevice.TabPages.Add( tabPageDeviceEM100 );
        }

        private void Restore_All_Connection_Tabs()
        {
            tabControlNewDevice.Enabled = true;

            // When only one tab is shown, the other tab is appended after it. Otherwise both tabs
            // are rebuilt in the order EM100, TR2.
            if( tabControlNewDevice.TabPages.Count == 1 )
            {
                if( (DeviceFamily)tabControlNewDevice.TabPages[0].Tag == DeviceFamily.EM100 )
                {
                    tabControlNewDevice.TabPages.Add( tabPageDeviceTR2Catalog );
                }
                else
                {
                    tabControlNewDevice.TabPages.Add( tabPageDeviceEM100 );
                }
            }
            else
            {
                tabControlNewDevice.TabPages.Clear();
                tabControlNewDevice.TabPages.Add( tabPageDeviceEM100 );
                tabControlNewDevice.TabPages.Add( tabPageDeviceTR2Catalog );
            }

        }

        private void cbConnectionType_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Changes made before isLoaded is set do not touch the controls or the status strip.
            if( isLoaded )
            {
                if( cbConnectionType.SelectedIndex == 1 )  // CANbus
                {
                    // CAN forces physical index 1 and locks that combo box. Connecting needs a
                    // detected PCAN adaptor.
                    cbPhysicalConnection.SelectedIndex = 1;
                    cbPhysicalConnection.Enabled = false;
                    btnConnect.Enabled = PCANBus.adaptor_IsAvailable;
                    if( !PCANBus.adaptor_IsAvailable ) StatusStripFail( "Peak PCAN-USB adaptor not detected!" );
                }
                else // RS232 or RS485
                {
                    StatusStripClear();
                    // Serial resets the physical combo box to index 0 and leaves it editable.
                    cbPhysicalConnection.SelectedIndex = 0;
                    cbPhysicalConnection.Enabled = true;
                    btnConnect.Enabled = true;
                }
                Populate_EM100_Connection_Controls();
            }
        }

        private void cbConnectionTypeTR2_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( isLoaded )
            {
                if( cbConnectionTypeTR2.SelectedIndex == 1 )  // CAN
                {
                    btnConnect.Enabled = PCANBus.adaptor_IsAvailable;
                    if( !PCANBus.adaptor_IsAvailable ) StatusStripFail( "Peak PCAN-USB adaptor not detected!" );
                }
                else // serial
                {
                    StatusStripClear();
                    btnConnect.Enabled = true;
                }
                Populate_TR2_Connection_Controls();
            }
        }

        private void btnMoveDeviceUpList_Click( object sender, EventArgs e )
        {
            // Removing the row above and reinserting it at idx swaps it with the selected row. For
            // example, with idx 2, row 1 moves to 2 and the selection is now at 1, which keeps the
            // Up button enabled.
            int idx = lvConnections.SelectedIndices[0];
            if( idx > 0 )
            {
                ListViewItem selected = lvConnections.Items[idx - 1];
                lvConnections.Items.RemoveAt( idx - 1 );
                lvConnections.Items.Insert( idx, selected );
                btnMoveDeviceUpList.Enabled = lvConnections.SelectedIndices[0] > 0;
                btnMoveDeviceDownList.Enabled = true;
                save_connections_list_to_registry = true;
            }
        }

        private void btnMoveDeviceDownList_Click( object sender, EventArgs e )
        {
            int idx = lvConnections.SelectedIndices[0];
            // Only rows before the last can move down; with 3 rows, idx 1 moves and idx 2 does
            // not.
            if( idx <= lvConnections.Items.Count - 2 )
            {
                ListViewItem selected = lvConnections.Items[idx];
                lvConnections.Items.RemoveAt( idx );
                lvConnections.Items.Insert( idx + 1, selected );
                save_connections_list_to_registry = true;
            }
        }

        private void btnRemoveDevice_Click( object sender, EventArgs e )
        {
            if( lvConnections.SelectedItems.Count > 0 )
            {
                // Removing the only connection goes through the full reset, which also restores
                // the tabs and closes the serial bus.
                if( lvConnections.Items.Count == 1 )   // removing last item
                {
                    RemoveAllConnections();
                }
                else
                {
                    RemoveConnection( lvConnections.SelectedIndices[0] );
                    StatusStripNeutral( "Connection removed" );

                    if( lvConnections.Items.Count == 0 )    // we removed the last item
                    {
                        rbPollOff.Checked = true;
                        Renenable_Connection_Controls();
                        Display_Default_Form_Text();
                    }
                    else
                    {
                        // With connections left, the new device controls are locked again to the
                        // first row, and the form text shows the selected connection.
                        btnConnect.Enabled = true;
                        Disable_Connection_Controls();
                        Display_Selected_Connection_In_Form_Text();
                    }
                }
            }
        }

        private void btnRemoveAll_Click( object sender, EventArgs e )
        {
            rbPollOff.Checked = true;
            // Removing everything also turns off polling, disables mV/V polling and clears the
            // saved list in the registry.
            rbPollmVV.Enabled = false;
            RemoveAllConnections();
            RegistryClearConnectionsList();
        }

        private void RemoveAllConnections()
        {
            // The count is taken before removal so the status message can report it.
            int count = lvConnections.Items.Count;

            if( count > 0 )
            {
                rbPollOff.Checked = true;

                // Rows are removed from the front until the list is empty.
                while( Get_Number_Of_Connections_In_List() > 0 )
                {
                    RemoveConnection( 0 );
                }

                ShowConnectionTabs( null );

                if( count == 1 ) StatusStripNeutral( "1 connection removed" );
                else StatusStripNeutral( String.Format( "{0} connections removed", count ) );

                Display_Default_Form_Text();
                Renenable_Connection_Controls();
                btnMoveDeviceUpList.Enabled = false;
                btnMoveDeviceDownList.Enabled = false;
            }

            // The shared serial bus is closed even when the list was already empty.
            if( SerialBus.IsOpen ) SerialBus.Close();
        }

        private void RemoveConnection( int idx )
        {
            // The connection is taken from the row before the row is deleted; it is closed only
            // after a neighbouring row has been selected.
            Connection con = (Connection)lvConnections.Items[idx].Tag;
            lvConnections.Items.RemoveAt( idx );
            save_connections_list_to_registry = true;

            if( lvConnections.Items.Count > 0 )
            {
                // The row before the removed one is selected; for example, removing row 3 selects
                // row 2, and removing row 0 selects the new row 0.
                if( idx > 0 ) idx--;
                lvConnections.Items[idx].Selected = true;
            }
            con.Close();
        }

        private void Renenable_Connection_Controls()
        {
            Restore_All_Connection_Tabs();
            cbConnectionType.Enabled = true;
            // The physical link can be chosen only for serial (index 0); CAN fixes it.
            if( cbConnectionType.SelectedIndex == 0 ) cbPhysicalConnection.Enabled = true;
            else cbPhysicalConnection.Enabled = false;
            cbPort.Enabled = true;
            cbSpeed.Enabled = true;
            cbAddress.Enabled = true;
            cbConnectionTypeTR2.Enabled = true;

            btnConnect.Enabled = true;
            btnRemoveDevice.Enabled = false;
        }

        private void Disable_Connection_Controls()
        {
            // An empty list re-enables everything instead of locking controls.
            if( lvConnections.Items.Count == 0 )
            {
                Renenable_Connection_Controls();
                return;
            }
            else if( lvConnections.Items.Count >= 4 )
            {
                // Four or more connections disable adding any further devices.
                tabControlNewDevice.Enabled = false;
                btnConnect.Enabled = false;
            }
            else
            {
                tabControlNewDevice.Enabled = true;
                btnConnect.Enabled = true;

                Connection firstCon = (Connection)lvConnections.Items[0].Tag;

                if( firstCon.deviceFamily == DeviceFamily.EM100 )
                {
                    cbConnectionType.Enabled = false;
                    cbPhysicalConnection.Enabled = false;
                    // Devices on a shared bus must use the same port and speed, so those controls
                    // are locked and only the address can change.
                    if( firstCon.GetConnectionPhysical() == ConnectionPhysical.BUS )
                    {
                        cbPort.Enabled = false;
                        cbSpeed.Enabled = false;
                        EM100_Connection_Only_Tab();
                    }
                    else
                    {
                        cbPort.Enabled = true;
                        cbSpeed.Enabled = true;
                    }

                    cbAddress.Enabled = true;
                    EM100_Connection_Only_Tab();
                }
                else
                {
                    // For a TR2 master, the TR2 connection type is locked and only its tab is
                    // shown.
                    cbConnectionTypeTR2.Enabled = false;
                    TR2_Connection_Only_Tab();
                }
            }
            btnRemoveAll.Enabled = true;
        }

        private ConnectionType Get_EM100_ConnectionType_By_ComboBox()
        {
            // The combo box index is cast directly to ConnectionType, so the order of its items
            // must match the enum.
            return (ConnectionType)cbConnectionType.SelectedIndex;
        }

        private ConnectionType Get_TR2_ConnectionType_By_ComboBox()
        {
            return (ConnectionType)cbConnectionTypeTR2.SelectedIndex;
        }

        private int Get_Number_Of_Connections_In_List()
        {
            return lvConnections.Items.Count;
        }

        private bool Ok_To_Connect()
        {
            // The result stays true unless the chosen port, CAN handle or address is already used
            // by a listed connection.
            bool foundIt = true;

            bool isSerial = false, isCan = false, isRS485 = false;
            string portname = "";
            int portnum = 0, netaddress = 0;

            if( Get_Number_Of_Connections_In_List() > 0 )
            {
                // all connections from the same connection dialogue tab
                Connection existing = (Connection)lvConnections.Items[0].Tag;

                if( existing.deviceFamily == DeviceFamily.TR2_CATALOG )
                {
                    if( existing.GetConnectionType() == ConnectionType.SERIAL )
                    {
                        portname = cbPortTR2.Text;
                        isSerial = true;
                    }
                    else
                    {
                        portnum = ((BoxItem)cbPortTR2.SelectedItem).tagValue;
                        isCan = true;
                    }
                }
                else
                {
                    if( existing.GetConnectionType() == ConnectionType.SERIAL )
                    {
                        // RS485 devices share one port, so they are told apart by network address.
                        if( existing.interfaceType == InterfaceType.RS485 )  // address not port
                        {
                            isRS485 = int.TryParse( cbAddress.Text, out netaddress );
                        }
                        else
                        {
                            portname = cbPort.Text;
                            isSerial = true;
                        }
                    }
                    else
                    {
                        // EM100 CAN connections are also compared by address taken from cbAddress.
                        isRS485 = int.TryParse( cbAddress.Text, out netaddress );
                    }
                }

                // If the address does not parse, none of the flags is set and the connection is
                // allowed. For example, an RS232 row on COM3 with COM3 chosen again returns false.
                if( isSerial || isCan || isRS485 )
                {
                    foreach( ListViewItem item in lvConnections.Items )
                    {
                        existing = (Connection)item.Tag;

                        if( isSerial && existing.portName == portname )
                        {
                            foundIt = false;
                            break;
                        }
                        else if( isCan && existing.portNum == portnum )
                        {
                            foundIt = false;
                            break;
                        }
                        else if( isRS485 && existing.netAddress == netaddress )
                        {
                            foundIt = false;
                            break;
                        }
                    }
                }
            }

            return foundIt;
        }

        private void btnConnect_Click( object sender, EventArgs e )
        {
            if( !Ok_To_Connect() )
            {
                StatusStripFail( "Connection rejected - connection to device already in list" );
                return;
            }

            // Polling stops while the connection test runs.
            pollingTimer.Enabled = false;

            if( Get_DeviceFamily_By_Tab() == DeviceFamily.TR2_CATALOG )
            {
                Connect_To_TR2();
            }
            else
            {
                Connect_To_EM100();
            }

            StatusStripNeutral( "Wait ..." );
        }

        private void Connect_To_EM100()
        {
            // The address is parsed from the text of the selected item.
            byte address = byte.Parse( cbAddress.SelectedItem.ToString() );
            ConnectionType type = Get_EM100_ConnectionType_By_ComboBox();

            switch( type )
            {
                case ConnectionType.SERIAL:
                    string portname = cbPort.Text;

                    InterfaceType iface = InterfaceType.RS232;
                    // The speed is the number before the first space in the speed combo's text.
                    int speed = int.Parse( cbSpeed.Text.Split( ' ' )[0] );

                    if( cbPhysicalConnection.SelectedIndex == 1 )  // RS485 bus
                    {
                        // An RS485 connection reuses the shared bus if it is already open; RS232
                        // closes that bus before testing.
                        if( !SerialBus.IsOpen ) SerialBus.Open( portname, speed );
                        iface = InterfaceType.RS485;
                    }
                    else if( SerialBus.IsOpen )  // RS232
                    {
                        SerialBus.Close();
                    }

                    connectionManager.StartEM100SerialConnectionTest( iface, portname, speed, address, false );
                    break;

                case ConnectionType.CAN:
                    BoxItem adaptor_handle = (BoxItem)cbPort.SelectedItem;
                    BoxItem can_speed = (BoxItem)cbSpeed.SelectedItem;
                    // The BoxItem tag values are cast to the PCAN handle and the baud rate.
                    connectionManager.StartEM100CanOpenConnectionTest( (ushort)adaptor_handle.tagValue, (TPCANBaudrate)(ushort)can_speed.tagValue, address );
                    break;
            }
        }

        private void Connect_To_TR2()
        {
            ConnectionType type = Get_TR2_ConnectionType_By_ComboBox();

            switch( type )
            {
                case ConnectionType.SERIAL:
                    string portname = cbPortTR2.Text;
                    // TR2 serial tests take only a port and speed, with no address.
                    int speed = int.Parse( cbSpeedTR2.Text.Split( ' ' )[0] );
                    connectionManager.StartTR2SerialConnectionTest( portname, speed );
                    break;

                case ConnectionType.CAN:
                    BoxItem adaptor_handle = (BoxItem)cbPortTR2.SelectedItem;
                    BoxItem can_speed = (BoxItem)cbSpeedTR2.SelectedItem;
                    connectionManager.StartTR2CanConnectionTest( adaptor_handle.tagValue, can_speed.tagValue );
                    break;
            }
        }

        private void Clear_Connection_List_Weight_Field()
        {
            for( int i = 0; i < lvConnections.Items.Count; i++ )
            {
                // Column 7 is the weight column that polling writes to.
                lvConnections.Items[i].SubItems[7].Text = "";
            }
        }

        //
        // The first connection is the master whose connection settings apply to all
        // 
        private DeviceFamily Get_First_Connection_DeviceFamily()
        {
            // An empty list reports EM100.
            DeviceFamily list_df = DeviceFamily.EM100;

            if( Get_Number_Of_Connections_In_List() > 0 )
            {
                list_df = ((Connection)lvConnections.Items[0].Tag).deviceFamily;
            }

            return list_df;
        }

        private void tpConnections_Leave( object sender, EventArgs e )
        {
            // Leaving the tab stops polling and detaches this tab's message handlers.
            rbPollOff.Checked = true;
            Connection_Tab_Set_Null_Handlers();
        }

        private void tpConnections_Enter( object sender, EventArgs e )
        {
            // Because leaving set Off, Poll_Weight_Enable keeps polling stopped and clears the
            // weight column until a mode is chosen again.
            Connection_Tab_Set_Handlers();
            StatusStripClear();
            Poll_Weight_Enable();
        }
    }
}
