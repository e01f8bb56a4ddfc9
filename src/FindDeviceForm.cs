/*
 * Lets the user pick serial ports and speeds or PCAN buses and bitrates, then probes each
 * combination one at a time through a ConnectionManager and lists every device that answers. The
 * search is a chain of calls, not a loop. StartNextConnectionAttempt advances the
 * port/speed/address cursor and starts one test. The manager's callback is queued back onto the UI
 * thread, records the result and calls StartNextConnectionAttempt again until both the serial and
 * CAN passes are complete. Stopping or closing only sets the completion flags, so the chain ends
 * after the attempt already in flight reports back; found connections stay open in each list row's
 * Tag.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace ZENRIVEX
{
    public class FindDeviceForm : Form
    {
        /// <summary>
        /// Outcomes of Get_Connections_Status; only DEVICES_FOUND_OK lets Display_DeviceList_Status
        /// enable the Use Devices button.
        /// </summary>
        enum SearchStatus { DEVICES_FOUND_OK, NO_DEVICES_FOUND, TOO_MANY_DEVICES_FOUND,
                            DEVICES_HAVE_MIXED_PORTS, DEVICES_HAVE_MIXED_SPEED};
        
        /// <summary>
        /// The search button's caption doubles as its state: btnSearch_Click compares the text with
        /// START_SEARCH_STRING to decide between starting and stopping.
        /// </summary>
        const string START_SEARCH_STRING = "Start Device Search";
        const string STOP_SEARCH_STRING  = "Stop Device Search";
        /// <summary>
        /// Search cursor shared across the callback chain: an index into the checked port or bus
        /// list, an index into the speed list, and the address being tried.
        /// </summary>
        int  currentPortIndex;
        int  currentBaudRateIndex;
        int  currentAddress;
        /// <summary>
        /// Counts successful answers in the current search; reset when a search starts.
        /// </summary>
        int  foundDeviceCount;
        /// <summary>
        /// Receives ConnectionAttempComplete as its completion callback.
        /// </summary>
        ConnectionManager cnxMgr;

        /// <summary>
        /// Per-transport done flags; setting both true is how Stop and form closing end the chain,
        /// because StartNextConnectionAttempt then has nothing left to start.
        /// </summary>
        bool serialSearchComplete;
        bool canSearchComplete;
        /// <summary>
        /// closePending makes the end of the chain cancel the dialog instead of showing results;
        /// SearchInProgress is true from search start until StartNextConnectionAttempt finds
        /// nothing left.
        /// </summary>
        bool closePending;
        bool SearchInProgress;

        DeviceFamily deviceFamily;

        //----------------------------------------
        public FindDeviceForm(DeviceFamily df)
        {
            InitializeComponent();

            deviceFamily = df;

            btnSearch.Text = START_SEARCH_STRING;
            closePending = false;

            cnxMgr = new ConnectionManager(ConnectionAttempComplete);

            // The check below only drops a name equal to the one just before it, so a duplicate is
            // removed only when the returned order puts it next to its twin.
            string[] ports = Utils.StringNumericSort(SerialPort.GetPortNames(), 3);

            if (ports.Length > 0)
            {
                string prevEntry = "";

                foreach (string port in ports)
                {
                    if (!string.Equals(port, prevEntry))      //..........................avoid duplicates .NET SerialPort bug
                        clbPorts.Items.Add(port);

                    prevEntry = port;
                }
                
                // Serial addresses 0-255 are added in order, so a serial combo box's SelectedIndex
                // equals its address value, which StartNextConnectionAttempt relies on when it
                // compares currentAddress with cbLastAddress.SelectedIndex.
                foreach (byte addr in Enumerable.Range(0, 256))
                {
                    cbFirstAddress.Items.Add(addr.ToString());
                    cbLastAddress.Items.Add(addr.ToString());
                }

                cbFirstAddress.SelectedIndex = 0;
                cbLastAddress.SelectedIndex = 0;
            }
            else
            {
                // With no ports the address boxes stay empty with no selection; no port can then
                // be checked, so the serial pass is marked complete as soon as a search starts.
                cbFirstAddress.Enabled = false;
                cbLastAddress.Enabled = false;
                clbPortSpeeds.Enabled = false;
            }

            // Changing this from unchecked fires rbP2P_CheckedChanged, which disables the serial
            // address boxes from the start.
            rbP2P.Checked = true;

            if(PCANBus.PopulateAdaptorListControl(clbBuses) > 0)
            {
                // CAN node addresses 1-127 sit at index value minus one, so unlike the serial
                // boxes the CAN search parses SelectedItem rather than using the index.
                foreach (byte addr in Enumerable.Range(1, 127))
                {
                    cbFirstCanAddress.Items.Add(addr.ToString());
                    cbLastCanAddress.Items.Add(addr.ToString());
                }
                cbFirstCanAddress.SelectedIndex = 0;
                cbLastCanAddress.SelectedIndex = 0;
            }
            else
            {
                clbBusSpeeds.Enabled = false;
                cbFirstCanAddress.Enabled = false;
                cbLastCanAddress.Enabled = false;
            }

            PCANBus.PopulateSpeedsListControl(deviceFamily, clbBusSpeeds);

            if (deviceFamily == DeviceFamily.TR2_CATALOG)
            {
                this.Text = "Find TR2 Catalog Devices";

                gbFindDevicesList.Text = "  TR2 Catalog Devices";
                gbSerialDevices.Text = "TR2 Serial Devices (RS-232, USB CDC)";
                gbCanDevices.Text = "TR2 CAN Devices (PCAN - USB)";

                // TR2 serial devices are tried only at 115200 bps, pre-checked and locked; the
                // RS485 bus option and both address panels are hidden because the TR2 tests take
                // no address.
                clbPortSpeeds.Items.Clear();
                clbPortSpeeds.Items.Add("115200 bps", true);
                clbPortSpeeds.Enabled = false;

                rbP2P.Text = "RS232 / USB CDC";
                rbBUS.Visible = false;
                pnlSerialAddresses.Visible = false;
                pnlCANAddresses.Visible = false;

            }
            else
                this.Text = "Find EM100 Devices";
        }
        //----------------------------------------
        private void FindDeviceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing mid-search is refused for now; the flags stop the chain, and closePending
            // makes StartNextConnectionAttempt set DialogResult to Cancel once the in-flight
            // attempt reports, which closes the dialog at that point.
            if (SearchInProgress == true)
            {
                serialSearchComplete = true;                    //..........terminates all searches
                canSearchComplete = true;
                closePending = true;

                e.Cancel = true;
            }
        }
        //----------------------------------------
        private void lvFoundDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRemove.Enabled = lvFoundDevices.SelectedItems.Count > 0;
        }
        //----------------------------------------
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lvFoundDevices.SelectedItems.Count > 0)
            {
                // MultiSelect is off, so the first selected index is the only one; each row's Tag
                // holds its open Connection, which is closed before the row is dropped.
                int selectedIndex = lvFoundDevices.SelectedIndices[0];
                Connection cnx = (Connection)lvFoundDevices.Items[selectedIndex].Tag;
                cnx.Close();
                lvFoundDevices.Items.RemoveAt(selectedIndex);
                btnRemoveAll.Enabled = lvFoundDevices.Items.Count > 0;
                Display_DeviceList_Status();
            }
        }
        //----------------------------------------
        void RemoveAllConnections()
        {
            // Always removes row 0 so indices never shift under the loop; called at search start
            // so a new search begins with an empty list and every earlier connection closed.
            while (lvFoundDevices.Items.Count > 0)
            {
                Connection cnx = (Connection)lvFoundDevices.Items[0].Tag;
                cnx.Close();
                lvFoundDevices.Items.RemoveAt(0);
            }
        }
        //----------------------------------------
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            RemoveAllConnections();

            btnRemoveAll.Enabled = false;
            Display_DeviceList_Status();
        }
        //----------------------------------------
        private void rbP2P_CheckedChanged(object sender, EventArgs e)
        {
            // Point-to-point mode tries no address range (StartNextConnectionAttempt uses a
            // past-the-end address instead), so the address boxes are enabled only when the bus
            // option is chosen.
            bool busEnabled = !rbP2P.Checked;

            labelFirstAddress.Enabled = busEnabled;
            cbFirstAddress.Enabled = busEnabled;
            labelLastAddress.Enabled = busEnabled;
            cbLastAddress.Enabled = busEnabled;
        }
        //----------------------------------------
        // Everytime a port is checked/unChecked, this function will be executed
        private void clbPorts_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            CheckedListBox clb = sender as CheckedListBox;
            int newSelectedCount;

            // ItemCheck fires before the check state changes, so CheckedItems.Count is still the
            // old count for every list here; only the sender's cached count is then corrected by
            // the pending change. Example: one port checked and the user checks a second, so
            // clbPorts.Tag becomes 1 + 1 = 2.
            clbPorts.Tag = clbPorts.CheckedItems.Count;            // Cache the previous values..
            clbPortSpeeds.Tag = clbPortSpeeds.CheckedItems.Count;  // They can be used later in the method
            clbBuses.Tag = clbBuses.CheckedItems.Count;
            clbBusSpeeds.Tag = clbBusSpeeds.CheckedItems.Count;

            newSelectedCount = (int)clb.Tag + (e.NewValue == CheckState.Checked ? 1 : -1);   //... update checked items count
            clb.Tag = newSelectedCount;
            
            // Enable_Serial_or_CANopen_Search_GroupBox and DeviceSearchComplete cast these Tags to
            // int, so they depend on this handler having stored a count in all four first.
            Enable_Serial_or_CANopen_Search_GroupBox();

            // Search becomes possible once one transport has both a port and a speed checked; for
            // example two ports, no speeds and no buses leave it disabled.
            btnSearch.Enabled = (((int)clbPorts.Tag > 0) && ((int)clbPortSpeeds.Tag > 0) || 
                                 ((int)clbBuses.Tag > 0) && ((int)clbBusSpeeds.Tag > 0));  //serial or CANopen speed selection complete
        }
        //----------------------------------------
        void Enable_Serial_or_CANopen_Search_GroupBox()
        {
            // Only the port and bus counts decide this: checking a serial port locks the CAN
            // group, checking a bus locks the serial group, and checked speeds alone lock neither.
            if ((int)clbPorts.Tag <= 0 && (int)clbBuses.Tag <= 0)  // If no serial/canbus port selected re-enable both group boxes
            {
                gbSerialDevices.Enabled = true;
                gbCanDevices.Enabled = true;
            }
            else if ((int)clbPorts.Tag > 0)
            {
                gbSerialDevices.Enabled = true;
                gbCanDevices.Enabled = false;
            }
            else
            {
                gbSerialDevices.Enabled = false;
                gbCanDevices.Enabled = true;
            }
               
        }
        //----------------------------------------
        // Search all checked ports, for each port loop thru all checked speeds and loop thru all selected addresses
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (btnSearch.Text.Equals(START_SEARCH_STRING))
            {
                int tempIndex;

                RemoveAllConnections();
                
                //..If user selected last address < first use selections in opposite way
                if(cbFirstAddress.SelectedIndex > cbLastAddress.SelectedIndex) 
                {
                    // The swap is written back to the combo boxes, so StartNextConnectionAttempt
                    // can always count upward from first to last.
                    tempIndex = cbFirstAddress.SelectedIndex;
                    cbFirstAddress.SelectedIndex = cbLastAddress.SelectedIndex;
                    cbLastAddress.SelectedIndex = tempIndex;
                }

                if (cbFirstCanAddress.SelectedIndex > cbLastCanAddress.SelectedIndex)
                {
                    tempIndex = cbFirstCanAddress.SelectedIndex;
                    cbFirstCanAddress.SelectedIndex = cbLastCanAddress.SelectedIndex;
                    cbLastCanAddress.SelectedIndex = tempIndex;
                }

                // A transport counts as already complete when it lacks either a checked port or a
                // checked speed, so it is skipped without any probing.
                serialSearchComplete = (clbPorts.CheckedItems.Count == 0 || clbPortSpeeds.CheckedItems.Count == 0);
                canSearchComplete = (clbBuses.CheckedItems.Count == 0 || clbBusSpeeds.CheckedItems.Count == 0);

                if (!serialSearchComplete || !canSearchComplete)//..serial search, CANopen search, or both available..can't be none..
                {
                    btnSearch.Text = STOP_SEARCH_STRING;
                    btnClose.Enabled = false;

                    //............. restart the search from address/port/baudrate/bitrate last index for reverse counter
                    //.............  serial & canbus indices start from last index

                    if (!serialSearchComplete)
                    {
                        // Seeding the address and speed index at each list's Count puts them past
                        // the end, so the first StartNextConnectionAttempt wraps at once: the
                        // address goes back to the start, the speed scan from Count finds nothing,
                        // so the first checked speed is taken and currentPortIndex moves from -1
                        // to the first checked port.
                        currentAddress = cbLastAddress.Items.Count;
                        currentBaudRateIndex = clbPortSpeeds.Items.Count;
                    }
                    else
                    {
                        currentAddress = cbLastCanAddress.Items.Count;
                        currentBaudRateIndex = clbBusSpeeds.Items.Count;
                    }

                    currentPortIndex = -1;
                    foundDeviceCount = 0;

                    // Both groups stay locked while searching; DeviceSearchComplete re-enables
                    // them from the cached counts.
                    gbSerialDevices.Enabled = false;
                    gbCanDevices.Enabled = false;
                    SearchInProgress = true;

                    StartNextConnectionAttempt();
                }
                else
                {
                    statusStripLabel.ForeColor = Globals.TEXT_COLOR_FAIL;
                    statusStripLabel.Text = "Select ports/buses and speeds to search!";
                }
            }
            else
            {
                // Stop: the attempt already running still reports back, and its callback then
                // finds nothing left to start and ends the search.
                serialSearchComplete = true;
                canSearchComplete = true;
            }
        }
        //----------------------------------------
        void StartNextConnectionAttempt()
        {
            // True if either transport still has work; it remains the result when the cursor just
            // advances within the same port.
            bool nextPortSetReady = serialSearchComplete == false || canSearchComplete == false;      

            if (serialSearchComplete == false)
            {
                // Address varies fastest, then speed, then port. Example in bus mode with
                // addresses 1-3, checked speeds A and B and port P: P/A/1, P/A/2, P/A/3, P/B/1,
                // P/B/2, P/B/3, then the next checked port.
                currentAddress++;
                // In P2P mode currentAddress is set to cbLastAddress.Items.Count (256 when ports
                // exist), so the next call overflows straight away and each port/speed pair is
                // tried exactly once. That value reaches the EM100 test as (byte)256 = 0, and it
                // hides the address in the status text.
                if (currentAddress > cbLastAddress.SelectedIndex)
                {
                    //....................go back to first address
                    currentAddress = (rbP2P.Checked==true) ? cbLastAddress.Items.Count : int.Parse(cbFirstAddress.SelectedItem.ToString());
                    //......here we are looking through all serial ports which are checked in the listbox
                    currentBaudRateIndex = GetNextCheckedItemIndex(clbPortSpeeds, currentBaudRateIndex);

                    //........go to next com port
                    //..selections were exhausted choose the first port that is selected...GetNextSelectedItemIndex() modifies currentPortIndex
                    if (currentBaudRateIndex == -1)
                    {
                        // Speeds exhausted: restart at the first checked speed and move on to the
                        // next checked port.
                        currentBaudRateIndex = GetNextCheckedItemIndex(clbPortSpeeds, -1);
                        currentPortIndex = GetNextCheckedItemIndex(clbPorts, currentPortIndex);                       

                        // No port left, so the serial pass ends. If CAN work remains, the cursor
                        // is seeded past the end of the CAN lists, so the CAN block below, which
                        // runs in this same call, wraps at once to the first checked bus, speed
                        // and address.
                        if (currentPortIndex < 0)
                        {
                            serialSearchComplete = true;

                            nextPortSetReady = (canSearchComplete == false);
                            
                            if (nextPortSetReady == true)
                            {
                                currentPortIndex = -1;
                                currentAddress = cbLastCanAddress.Items.Count;
                                currentBaudRateIndex = clbBusSpeeds.Items.Count;
                            }
                        }
                    }
                }
            }

            // Placed after the serial block so that the hand-over from serial to CAN starts the
            // first CAN attempt in the same call.
            if (serialSearchComplete == true && canSearchComplete == false)
            {
                currentAddress++;

                // CAN addresses are compared by value, not index, because the list starts at 1;
                // the seeded value 127 + 1 = 128 is past any last address, which forces the first
                // wrap.
                if (currentAddress > int.Parse(cbLastCanAddress.SelectedItem.ToString()))
                {
                    currentAddress = int.Parse(cbFirstCanAddress.SelectedItem.ToString()); // Go back to first address                                     
                    currentBaudRateIndex = GetNextCheckedItemIndex(clbBusSpeeds, currentBaudRateIndex);// Go to next BitRate
                    
                    if (currentBaudRateIndex == -1) //..selections were exhausted so choose the first speed that is selected
                    {
                        currentBaudRateIndex = GetNextCheckedItemIndex(clbBusSpeeds, -1);
                        currentPortIndex = GetNextCheckedItemIndex(clbBuses, currentPortIndex); // Go to next CAN Port                                               
                        // nextPortSetReady becomes false only when no checked bus remains, which
                        // also ends the CAN pass.
                        nextPortSetReady = currentPortIndex > -1;
                        canSearchComplete = !nextPortSetReady;
                    }
                }
            }

            //.................perform search on next port
            if (nextPortSetReady == true)
            {
                string pName;
                string bName;
                // An address at or above cbLastAddress.Items.Count is the P2P marker, so no
                // address is shown for it.
                string sAddrText = (currentAddress >= cbLastAddress.Items.Count) ? "" : string.Format(", Address {0}", currentAddress);

                statusStripLabel.ForeColor = Globals.TEXT_COLOR_NEUTRAL;

                if (serialSearchComplete == false)
                {
                    pName = clbPorts.Items[currentPortIndex].ToString();
                    bName = clbPortSpeeds.Items[currentBaudRateIndex].ToString();

                    statusStripLabel.Text = string.Format("Searching {0}, {1} {2} ...", pName, bName, sAddrText);

                    // Speed items read like "9600 bps", and the text before the first space is
                    // parsed: "115200 bps" gives 115200.
                    int speedValue = int.Parse(bName.Substring(0, bName.IndexOf(' ')));

                    if(deviceFamily == DeviceFamily.TR2_CATALOG)
                        cnxMgr.StartTR2SerialConnectionTest(pName, speedValue);
                    else
                    {
                        cnxMgr.StartEM100SerialConnectionTest(pName, speedValue, (byte)currentAddress, rbP2P.Checked);
                    }
                }
                else
                {
                    // The CAN branch reads the selected items, not the indices.
                    // GetNextCheckedItemIndex marks its result with SetSelected, so the selection
                    // is how the current bus and speed are passed here.
                    BoxItem bus = (BoxItem)clbBuses.SelectedItem;
                    BoxItem spd = (BoxItem)clbBusSpeeds.SelectedItem;
                    
                    pName = bus.displayTxt; 
                    bName = spd.displayTxt;

                    statusStripLabel.Text = string.Format("Searching {0}, {1} {2} ...", pName, bName, sAddrText);

                    if (deviceFamily == DeviceFamily.TR2_CATALOG)
                        cnxMgr.StartTR2CanConnectionTest(bus.tagValue, spd.tagValue);
                    else
                        cnxMgr.StartEM100CanOpenConnectionTest((ushort)bus.tagValue, (Peak.Can.Basic.TPCANBaudrate)(ushort)spd.tagValue, (byte)currentAddress);
                }
            }
            //...........................no more ports to search..reset UI and display results of search
            else
            {
                // Cleared before either exit, so a later btnCancel_Click disposes the form instead
                // of waiting.
                SearchInProgress = false;
                if (closePending == true)
                    this.DialogResult = DialogResult.Cancel;
                else
                    DeviceSearchComplete();
            }

            return;//--------------------------------------
        }
        //----------------------------------------
        public void ConnectionAttempComplete(Connection c, ConnectionManager.CnxTestResult result)
        {
            // BeginInvoke queues the handling onto the form's UI thread and returns immediately,
            // so the list is updated and the next attempt is started from the UI thread whatever
            // thread reports the result.
            this.BeginInvoke(new MethodInvoker(() => _ConnectionAttemptComplete(c, result)));
        }

        void _ConnectionAttemptComplete(Connection c, ConnectionManager.CnxTestResult r)
        {
            // Success keeps the Connection open and hands it to the new row's Tag; a timeout
            // closes and disposes it; any other result is left alone. In every case the chain
            // continues with the next attempt.
            if (r == ConnectionManager.CnxTestResult.SUCCESS)
            {
                ListViewItem newDevice = lvFoundDevices.Items.Add(c.deviceType);
                newDevice.Tag = c;
                newDevice.Font = new Font("Arial", 10);
                newDevice.SubItems.Add(c.Get_serialNumber_as_String());
                newDevice.SubItems.Add(c.fwVersion);

                newDevice.SubItems.Add(c.GetConnectionType() == ConnectionType.SERIAL ? c.portName : PCANBus.GetShortChannelName((ushort)c.portNum));
                // The address is shown as three digits, for example 5 as "005".
                newDevice.SubItems.Add(string.Format("{0:000}", c.netAddress));
                newDevice.SubItems.Add(c.connectionSpeedStr);

                foundDeviceCount++;
                btnRemoveAll.Enabled = true;
            }
            else if(r == ConnectionManager.CnxTestResult.TIMEOUT_ERROR)
            {
                c.Close();
                c.Dispose();
            }
            
            StartNextConnectionAttempt();
        }
        //----------------------------------------
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The serial group box is disabled only while a search runs or CAN is selected, so
            // this check, together with SearchInProgress, decides whether Exit disposes the form
            // straight away.
            if (gbSerialDevices.Enabled == false)
            {
                // While a search runs, FormClosing also refuses the close that this result
                // triggers, so the form shuts when the chain ends; otherwise it is disposed here.
                this.DialogResult = DialogResult.Cancel;
                    //..terminate the search, leaving 'Cancel' button until all current operations completed ...
                if (SearchInProgress == false)
                    this.Dispose();
            }
        }
        //----------------------------------------
        void DeviceSearchComplete()
        {
            // Restores the Start caption so the next click starts a new search, and returns the
            // group boxes to the state that the checked counts call for.
            btnSearch.Text = START_SEARCH_STRING;

            Display_DeviceList_Status();
            Enable_Serial_or_CANopen_Search_GroupBox();
        }
        //----------------------------------------
        void Display_DeviceList_Status()
        {
            SearchStatus status;
            string errMsg="";
            int Nconnections;

            // Use Devices stays disabled unless the check below reports DEVICES_FOUND_OK.
            btnClose.Enabled = false;

            status = Get_Connections_Status(out Nconnections); 

            switch( status )
            {

                case SearchStatus.DEVICES_FOUND_OK:
                        errMsg = string.Format("{0} device(s) found.", Nconnections);
                        btnClose.Enabled = true;
                        break;

                case SearchStatus.NO_DEVICES_FOUND:
                        errMsg = "No devices found";
                        break;

                case SearchStatus.TOO_MANY_DEVICES_FOUND:
                        errMsg = "Too many devices (4 max) - remove some";
                        break;

                case SearchStatus.DEVICES_HAVE_MIXED_PORTS:
                        errMsg = "Devices have mixed port names so cannot be used on same bus.";
                        break;

                case SearchStatus.DEVICES_HAVE_MIXED_SPEED:
                        errMsg = "Devices have mixed speed and cannot be used on same bus.";
                        break;

            }

            statusStripLabel.ForeColor = (status == SearchStatus.DEVICES_FOUND_OK) ? Globals.TEXT_COLOR_SUCCESS : Globals.TEXT_COLOR_FAIL;
            statusStripLabel.Text = "Device search complete. " + errMsg;
        }
        //----------------------------------------
        SearchStatus Get_Connections_Status(out int number_of_connections)
        {
            // Rules: zero rows gives none found; one row is OK; more than 4 is too many; 2 to 4
            // rows must share speed and port name when they are on a CAN or RS485 bus, while
            // point-to-point serial rows may differ.
            SearchStatus result = SearchStatus.DEVICES_FOUND_OK;
            number_of_connections = lvFoundDevices.Items.Count;

            if (number_of_connections == 0)
                result = SearchStatus.NO_DEVICES_FOUND;
            else if (number_of_connections == 1)
                result = SearchStatus.DEVICES_FOUND_OK;
            else if (number_of_connections > 4)
                result = SearchStatus.TOO_MANY_DEVICES_FOUND;
            else
            {
                int cspeed;
                string pname;
                bool canBus;

                Connection cnx0 = (Connection)lvFoundDevices.Items[0].Tag;

                // The first row decides the mode for the whole list.
                if (cnx0.GetConnectionType() == ConnectionType.CAN)
                    canBus = true;                                                    //may be multiple types so can't check rbBUS.Checked

                else
                    canBus = rbBUS.Checked;

                if( canBus == true )
                {
                    cspeed = cnx0.GetConnectionSpeed();
                    pname = cnx0.portName;

                    // Every row, the first included, is compared with the first one. Speed is
                    // checked before port, so a row that differs in both is reported as mixed
                    // speed; for example two CAN rows at different bitrates give
                    // DEVICES_HAVE_MIXED_SPEED.
                    foreach (ListViewItem li in lvFoundDevices.Items)
                    {
                        Connection cnx = (Connection)li.Tag;

                        if ( cnx.GetConnectionSpeed() != cspeed )
                        {
                            result = SearchStatus.DEVICES_HAVE_MIXED_SPEED;
                            break;
                        }

                        if ( cnx.portName != pname)
                        {
                            result = SearchStatus.DEVICES_HAVE_MIXED_PORTS;
                            break;
                        }
                    }
                }
            }

            return result;//------------------------
        }
        //----------------------------------------
        /// <summary>
        /// Starting after function parameter startIndex, this function finds the next checked item
        /// in the item list (checkBoxList). Also sets that position as selected using SetSelected
        /// </summary>
        /// <param name="clb"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        int GetNextCheckedItemIndex(CheckedListBox clb, int startIndex)
        {
            //................selects next checked item in checkbox list box
            //............ returns -1 if no items left in check box list box

            int selectedPortIndex = -1;

            // Scans forward only and never wraps: a startIndex of -1 begins at item 0, and a
            // startIndex equal to Count finds nothing. Example: with items 1 and 3 checked,
            // startIndex 1 gives 3 and startIndex 3 gives -1. The found item is also selected in
            // the list, which the CAN search reads back.
            for (int x = startIndex + 1; x < clb.Items.Count; x++)
            {
                if (clb.GetItemChecked(x))
                {
                    selectedPortIndex = x;
                    clb.SetSelected(x, true);
                    break;
                }
            }

            return selectedPortIndex;
        }
        //----------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                cnxMgr.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //----------------------------------------
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FindDeviceForm));
            gbSerialDevices = new GroupBox();
            rbBUS = new RadioButton();
            rbP2P = new RadioButton();
            label2 = new Label();
            clbPortSpeeds = new CheckedListBox();
            label1 = new Label();
            clbPorts = new CheckedListBox();
            pnlSerialAddresses = new Panel();
            labelFirstAddress = new Label();
            labelLastAddress = new Label();
            cbLastAddress = new ComboBox();
            cbFirstAddress = new ComboBox();
            gbCanDevices = new GroupBox();
            label3 = new Label();
            clbBusSpeeds = new CheckedListBox();
            label8 = new Label();
            clbBuses = new CheckedListBox();
            pnlCANAddresses = new Panel();
            label6 = new Label();
            cbFirstCanAddress = new ComboBox();
            cbLastCanAddress = new ComboBox();
            label5 = new Label();
            btnSearch = new Button();
            gbFindDevicesList = new GroupBox();
            btnCancel = new Button();
            btnClose = new Button();
            btnRemoveAll = new Button();
            btnRemove = new Button();
            lvFoundDevices = new ListView();
            chDeviceType = new ColumnHeader();
            chSerialNum = new ColumnHeader();
            chFirmwareVersion = new ColumnHeader();
            chPort = new ColumnHeader();
            chAddress = new ColumnHeader();
            chBusSpeed = new ColumnHeader();
            statusStrip = new StatusStrip();
            statusStripLabel = new ToolStripStatusLabel();
            gbSerialDevices.SuspendLayout();
            pnlSerialAddresses.SuspendLayout();
            gbCanDevices.SuspendLayout();
            pnlCANAddresses.SuspendLayout();
            gbFindDevicesList.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();
            // 
            // gbSerialDevices
            // 
            gbSerialDevices.Controls.Add(rbBUS);
            gbSerialDevices.Controls.Add(rbP2P);
            gbSerialDevices.Controls.Add(label2);
            gbSerialDevices.Controls.Add(clbPortSpeeds);
            gbSerialDevices.Controls.Add(label1);
            gbSerialDevices.Controls.Add(clbPorts);
            gbSerialDevices.Controls.Add(pnlSerialAddresses);
            gbSerialDevices.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbSerialDevices.Location = new Point(12, 244);
            gbSerialDevices.Name = "gbSerialDevices";
            gbSerialDevices.Size = new Size(354, 310);
            gbSerialDevices.TabIndex = 0;
            gbSerialDevices.TabStop = false;
            gbSerialDevices.Text = "EM100 Serial (RS-232, RS-485, USB CDC)  ";
            // 
            // rbBUS
            // 
            rbBUS.AutoSize = true;
            rbBUS.Location = new Point(240, 204);
            rbBUS.Name = "rbBUS";
            rbBUS.Size = new Size(101, 21);
            rbBUS.TabIndex = 16;
            rbBUS.Text = "RS485 Bus";
            rbBUS.UseVisualStyleBackColor = true;
            // 
            // rbP2P
            // 
            rbP2P.AutoSize = true;
            rbP2P.Location = new Point(8, 204);
            rbP2P.Name = "rbP2P";
            rbP2P.Size = new Size(221, 21);
            rbP2P.TabIndex = 15;
            rbP2P.Text = "RS232 / USB CDC (Auto-find)";
            rbP2P.UseVisualStyleBackColor = true;
            rbP2P.CheckedChanged += rbP2P_CheckedChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(191, 30);
            label2.Name = "label2";
            label2.Size = new Size(91, 17);
            label2.TabIndex = 4;
            label2.Text = "Port speeds:";
            // 
            // clbPortSpeeds
            // 
            clbPortSpeeds.CheckOnClick = true;
            clbPortSpeeds.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            clbPortSpeeds.FormattingEnabled = true;
            clbPortSpeeds.IntegralHeight = false;
            clbPortSpeeds.Items.AddRange(new object[] { "9600 bps", "19200 bps", "38400 bps", "57600 bps", "115200 bps", "230400 bps", "460800 bps" });
            clbPortSpeeds.Location = new Point(194, 50);
            clbPortSpeeds.Name = "clbPortSpeeds";
            clbPortSpeeds.Size = new Size(147, 140);
            clbPortSpeeds.TabIndex = 3;
            clbPortSpeeds.ItemCheck += clbPorts_ItemCheck;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(9, 30);
            label1.Name = "label1";
            label1.Size = new Size(112, 17);
            label1.TabIndex = 2;
            label1.Text = "Ports to search:";
            // 
            // clbPorts
            // 
            clbPorts.CheckOnClick = true;
            clbPorts.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            clbPorts.FormattingEnabled = true;
            clbPorts.IntegralHeight = false;
            clbPorts.Location = new Point(12, 50);
            clbPorts.Name = "clbPorts";
            clbPorts.Size = new Size(147, 140);
            clbPorts.TabIndex = 1;
            clbPorts.ItemCheck += clbPorts_ItemCheck;
            // 
            // pnlSerialAddresses
            // 
            pnlSerialAddresses.Controls.Add(labelFirstAddress);
            pnlSerialAddresses.Controls.Add(labelLastAddress);
            pnlSerialAddresses.Controls.Add(cbLastAddress);
            pnlSerialAddresses.Controls.Add(cbFirstAddress);
            pnlSerialAddresses.Location = new Point(8, 233);
            pnlSerialAddresses.Name = "pnlSerialAddresses";
            pnlSerialAddresses.Size = new Size(340, 65);
            pnlSerialAddresses.TabIndex = 17;
            // 
            // labelFirstAddress
            // 
            labelFirstAddress.AutoSize = true;
            labelFirstAddress.Location = new Point(13, 8);
            labelFirstAddress.Name = "labelFirstAddress";
            labelFirstAddress.Size = new Size(134, 17);
            labelFirstAddress.TabIndex = 11;
            labelFirstAddress.Text = "First address to try:";
            // 
            // labelLastAddress
            // 
            labelLastAddress.AutoSize = true;
            labelLastAddress.Location = new Point(185, 8);
            labelLastAddress.Name = "labelLastAddress";
            labelLastAddress.Size = new Size(133, 17);
            labelLastAddress.TabIndex = 13;
            labelLastAddress.Text = "Last address to try:";
            // 
            // cbLastAddress
            // 
            cbLastAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLastAddress.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbLastAddress.FormattingEnabled = true;
            cbLastAddress.Location = new Point(190, 30);
            cbLastAddress.Name = "cbLastAddress";
            cbLastAddress.Size = new Size(121, 24);
            cbLastAddress.TabIndex = 14;
            // 
            // cbFirstAddress
            // 
            cbFirstAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFirstAddress.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbFirstAddress.FormattingEnabled = true;
            cbFirstAddress.Location = new Point(16, 30);
            cbFirstAddress.Name = "cbFirstAddress";
            cbFirstAddress.Size = new Size(121, 24);
            cbFirstAddress.TabIndex = 12;
            // 
            // gbCanDevices
            // 
            gbCanDevices.Controls.Add(label3);
            gbCanDevices.Controls.Add(clbBusSpeeds);
            gbCanDevices.Controls.Add(label8);
            gbCanDevices.Controls.Add(clbBuses);
            gbCanDevices.Controls.Add(pnlCANAddresses);
            gbCanDevices.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbCanDevices.Location = new Point(376, 244);
            gbCanDevices.Name = "gbCanDevices";
            gbCanDevices.Size = new Size(354, 310);
            gbCanDevices.TabIndex = 1;
            gbCanDevices.TabStop = false;
            gbCanDevices.Text = "  EM100 CANopen Devices (PCAN-USB)  ";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(191, 30);
            label3.Name = "label3";
            label3.Size = new Size(90, 17);
            label3.TabIndex = 10;
            label3.Text = "Bus speeds:";
            // 
            // clbBusSpeeds
            // 
            clbBusSpeeds.CheckOnClick = true;
            clbBusSpeeds.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            clbBusSpeeds.FormattingEnabled = true;
            clbBusSpeeds.IntegralHeight = false;
            clbBusSpeeds.Location = new Point(194, 50);
            clbBusSpeeds.Name = "clbBusSpeeds";
            clbBusSpeeds.Size = new Size(147, 140);
            clbBusSpeeds.TabIndex = 9;
            clbBusSpeeds.ItemCheck += clbPorts_ItemCheck;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(9, 30);
            label8.Name = "label8";
            label8.Size = new Size(161, 17);
            label8.TabIndex = 2;
            label8.Text = "PCAN buses to search:";
            // 
            // clbBuses
            // 
            clbBuses.CheckOnClick = true;
            clbBuses.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            clbBuses.FormattingEnabled = true;
            clbBuses.IntegralHeight = false;
            clbBuses.Location = new Point(12, 50);
            clbBuses.Name = "clbBuses";
            clbBuses.Size = new Size(147, 140);
            clbBuses.TabIndex = 1;
            clbBuses.ItemCheck += clbPorts_ItemCheck;
            // 
            // pnlCANAddresses
            // 
            pnlCANAddresses.Controls.Add(label6);
            pnlCANAddresses.Controls.Add(cbFirstCanAddress);
            pnlCANAddresses.Controls.Add(cbLastCanAddress);
            pnlCANAddresses.Controls.Add(label5);
            pnlCANAddresses.Location = new Point(8, 233);
            pnlCANAddresses.Name = "pnlCANAddresses";
            pnlCANAddresses.Size = new Size(340, 65);
            pnlCANAddresses.TabIndex = 11;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(13, 8);
            label6.Name = "label6";
            label6.Size = new Size(134, 17);
            label6.TabIndex = 5;
            label6.Text = "First address to try:";
            // 
            // cbFirstCanAddress
            // 
            cbFirstCanAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFirstCanAddress.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbFirstCanAddress.FormattingEnabled = true;
            cbFirstCanAddress.Location = new Point(16, 30);
            cbFirstCanAddress.Name = "cbFirstCanAddress";
            cbFirstCanAddress.Size = new Size(121, 24);
            cbFirstCanAddress.TabIndex = 6;
            // 
            // cbLastCanAddress
            // 
            cbLastCanAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLastCanAddress.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cbLastCanAddress.FormattingEnabled = true;
            cbLastCanAddress.Location = new Point(190, 30);
            cbLastCanAddress.Name = "cbLastCanAddress";
            cbLastCanAddress.Size = new Size(121, 24);
            cbLastCanAddress.TabIndex = 8;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(185, 8);
            label5.Name = "label5";
            label5.Size = new Size(133, 17);
            label5.TabIndex = 7;
            label5.Text = "Last address to try:";
            // 
            // btnSearch
            // 
            btnSearch.Enabled = false;
            btnSearch.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnSearch.Location = new Point(258, 562);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(225, 33);
            btnSearch.TabIndex = 2;
            btnSearch.Text = "<Text>";
            btnSearch.UseVisualStyleBackColor = true;
            btnSearch.Click += btnSearch_Click;
            // 
            // gbFindDevicesList
            // 
            gbFindDevicesList.Controls.Add(btnCancel);
            gbFindDevicesList.Controls.Add(btnClose);
            gbFindDevicesList.Controls.Add(btnRemoveAll);
            gbFindDevicesList.Controls.Add(btnRemove);
            gbFindDevicesList.Controls.Add(lvFoundDevices);
            gbFindDevicesList.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            gbFindDevicesList.Location = new Point(12, 12);
            gbFindDevicesList.Name = "gbFindDevicesList";
            gbFindDevicesList.Size = new Size(718, 226);
            gbFindDevicesList.TabIndex = 4;
            gbFindDevicesList.TabStop = false;
            gbFindDevicesList.Text = "  EM100 Devices  ";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(601, 136);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(104, 27);
            btnCancel.TabIndex = 14;
            btnCancel.Text = "Exit";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnClose
            // 
            btnClose.DialogResult = DialogResult.OK;
            btnClose.Enabled = false;
            btnClose.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnClose.Location = new Point(601, 179);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(104, 33);
            btnClose.TabIndex = 13;
            btnClose.Text = "Use Devices";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // btnRemoveAll
            // 
            btnRemoveAll.Enabled = false;
            btnRemoveAll.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnRemoveAll.Location = new Point(601, 85);
            btnRemoveAll.Name = "btnRemoveAll";
            btnRemoveAll.Size = new Size(105, 23);
            btnRemoveAll.TabIndex = 6;
            btnRemoveAll.Text = "Remove All";
            btnRemoveAll.UseVisualStyleBackColor = true;
            btnRemoveAll.Click += btnRemoveAll_Click;
            // 
            // btnRemove
            // 
            btnRemove.Enabled = false;
            btnRemove.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnRemove.Location = new Point(600, 52);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(105, 23);
            btnRemove.TabIndex = 5;
            btnRemove.Text = "Remove Device";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += btnRemove_Click;
            // 
            // lvFoundDevices
            // 
            lvFoundDevices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lvFoundDevices.Columns.AddRange(new ColumnHeader[] { chDeviceType, chSerialNum, chFirmwareVersion, chPort, chAddress, chBusSpeed });
            lvFoundDevices.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lvFoundDevices.FullRowSelect = true;
            lvFoundDevices.GridLines = true;
            lvFoundDevices.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvFoundDevices.HideSelection = false;
            lvFoundDevices.Location = new Point(12, 26);
            lvFoundDevices.MultiSelect = false;
            lvFoundDevices.Name = "lvFoundDevices";
            lvFoundDevices.ShowGroups = false;
            lvFoundDevices.Size = new Size(581, 186);
            lvFoundDevices.TabIndex = 4;
            lvFoundDevices.UseCompatibleStateImageBehavior = false;
            lvFoundDevices.View = View.Details;
            lvFoundDevices.SelectedIndexChanged += lvFoundDevices_SelectedIndexChanged;
            // 
            // chDeviceType
            // 
            chDeviceType.Text = "Device";
            chDeviceType.Width = 93;
            // 
            // chSerialNum
            // 
            chSerialNum.Text = "Serial #";
            chSerialNum.Width = 93;
            // 
            // chFirmwareVersion
            // 
            chFirmwareVersion.Text = "Version";
            chFirmwareVersion.Width = 93;
            // 
            // chPort
            // 
            chPort.Text = "Port";
            chPort.Width = 93;
            // 
            // chAddress
            // 
            chAddress.Text = "Address";
            chAddress.Width = 93;
            // 
            // chBusSpeed
            // 
            chBusSpeed.Text = "Speed";
            chBusSpeed.Width = 93;
            // 
            // statusStrip
            // 
            statusStrip.Font = new Font("Arial Narrow", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusStrip.Items.AddRange(new ToolStripItem[] { statusStripLabel });
            statusStrip.Location = new Point(0, 600);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new Size(739, 22);
            statusStrip.TabIndex = 11;
            statusStrip.Text = "statusStrip1";
            // 
            // statusStripLabel
            // 
            statusStripLabel.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusStripLabel.Name = "statusStripLabel";
            statusStripLabel.Size = new Size(0, 17);
            // 
            // FindDeviceForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(739, 622);
            Controls.Add(statusStrip);
            Controls.Add(gbFindDevicesList);
            Controls.Add(btnSearch);
            Controls.Add(gbCanDevices);
            Controls.Add(gbSerialDevices);
            Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(3, 4, 3, 4);
            Name = "FindDeviceForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Find devices";
            FormClosing += FindDeviceForm_FormClosing;
            gbSerialDevices.ResumeLayout(false);
            gbSerialDevices.PerformLayout();
            pnlSerialAddresses.ResumeLayout(false);
            pnlSerialAddresses.PerformLayout();
            gbCanDevices.ResumeLayout(false);
            gbCanDevices.PerformLayout();
            pnlCANAddresses.ResumeLayout(false);
            pnlCANAddresses.PerformLayout();
            gbFindDevicesList.ResumeLayout(false);
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private IContainer components;
        private GroupBox gbSerialDevices;
        private Label label1;
        private CheckedListBox clbPorts;
        private Label label2;
        private CheckedListBox clbPortSpeeds;
        private GroupBox gbCanDevices;
        private ComboBox cbLastCanAddress;
        private Label label5;
        private ComboBox cbFirstCanAddress;
        private Label label6;
        private Label label8;
        private CheckedListBox clbBuses;
        private Button btnSearch;
        private GroupBox gbFindDevicesList;
        private ColumnHeader chDeviceType;
        private ColumnHeader chSerialNum;
        private ColumnHeader chFirmwareVersion;
        private ColumnHeader chPort;
        private ColumnHeader chAddress;
        private ColumnHeader chBusSpeed;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusStripLabel;
        private ComboBox cbLastAddress;
        private Label labelLastAddress;
        private ComboBox cbFirstAddress;
        private Label labelFirstAddress;
        private Label label3;
        private CheckedListBox clbBusSpeeds;
        private Button btnRemove;
        private Button btnRemoveAll;
        public ListView lvFoundDevices;
        private Button btnClose;
        private Button btnCancel;
        private RadioButton rbBUS;
        private RadioButton rbP2P;
        private Panel pnlSerialAddresses;
        private Panel pnlCANAddresses;
    }
}
