/*
 * Tests a connection to a device described by the first entry of a pending list and reports the
 * outcome through a callback. Deduce_Pending_List_Interface_Configuration copies that entry into
 * the pending_* fields. Execute_Pending_Connection_List then starts the matching serial or CAN
 * test for an EM100 or TR2 device. Each Start method opens a fresh testConnection and sends one
 * request. Its receive handler then sends the next query as each reply arrives, storing results on
 * the connection. Only the last reply, a failed open or a timeout reaches ConnectionTestComplete,
 * which sets isConnected and invokes the callback with testConnection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;

namespace ZENRIVEX {
	public class ConnectionManager : IDisposable {

		#region Public delegates and enumerate types

		// Provide a place to hang a callback handler for the instance of this form
		public delegate void CnxTestComplete(Connection c, CnxTestResult result);

		/// <summary>
		/// PORT_ERROR comes from a failed open, TIMEOUT_ERROR from the timeout handler, and SUCCESS
		/// from the last reply of a query chain. RESPONSE_ERROR is raised only by the EM100 CANopen
		/// handler when the part number is not a valid model.
		/// </summary>
		public enum CnxTestResult { // Required for callback outcome from connection test threads
			PORT_ERROR = 0,
			SUCCESS,
			TIMEOUT_ERROR,
			RESPONSE_ERROR,
		}

		#endregion Public delegates and enumerate types

		#region Public Vars

		public const int MAX_CONNECTIONS = 4;
		public List<Connection_Info> pendingConnectionsInfoList;

		#endregion Public Vars

		/// <summary>
		/// May stay null when the parameterless constructor is used; ConnectionTestComplete invokes
		/// it with ?. so a test can still run without a listener.
		/// </summary>
		private CnxTestComplete CnxTestDoneCallback = null;
		/// <summary>
		/// The one connection under test; every Start method replaces it, so only one test is
		/// tracked at a time, and it is the object handed to the callback.
		/// </summary>
		private Connection testConnection;

		#region Queued port enum vars

		/// <summary>
		/// These pending_* fields describe only the first list entry and are filled by
		/// Deduce_Pending_List_Interface_Configuration; they keep old values when the list is
		/// empty.
		/// </summary>
		public InterfaceType pending_interface_type;
		public int pending_port_num;
		public string pending_port_name;
		public int pending_speed;
		public int pending_address;
		public string pending_device_fpn;
		public DeviceFamily pending_deviceFamily;

		#endregion Queued port enum vars

		#region Constructors

		public ConnectionManager() {

			pendingConnectionsInfoList = new List<Connection_Info>();
		}

		public ConnectionManager(CnxTestComplete cb) : this() {

			this.CnxTestDoneCallback = cb;
		}

		#endregion Constructors

		#region IDisposable interface

		/// <summary>
		/// Only the managed path does work; a call with false releases nothing.
		/// </summary>
		protected virtual void Dispose( bool disp) {

			if (disp) {
				Dispose_Connections();
			}
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);  // included to prevent C# compiler warnings
		}

		/// <summary>
		/// Closes the current test connection if one was ever started; the field is not cleared, so
		/// a later Start call still creates a new one.
		/// </summary>
		public void Dispose_Connections() {

			if (testConnection!=null) {
				testConnection.Close();
			}
		}

		#endregion IDisposable interface

		#region Port enum list handling

		public void Clear_Pending_List() {

			pendingConnectionsInfoList.Clear();
		}

		/// <summary>
		/// Returns the list count. When the list is empty, only the interface type is reset (to
		/// RS232) and every other pending field keeps its previous value.
		/// </summary>
		public int Deduce_Pending_List_Interface_Configuration() {
			int pendingCount = pendingConnectionsInfoList.Count ;

			// Assume Serial connect if list is empty...
			pending_interface_type = InterfaceType.RS232;

			if (pendingConnectionsInfoList.Count<=0)
				return pendingCount;

			pending_interface_type = pendingConnectionsInfoList[0].interfaceType;
			pending_device_fpn = pendingConnectionsInfoList[0].device_fpn;
			// CAN entries supply port number, name and speed, and RS485 entries supply name and
			// speed. Other types, such as RS232, copy none of these, so the earlier values stay.
			if (pending_interface_type == InterfaceType.CAN) {
				pending_port_num  = pendingConnectionsInfoList[0].portNum;
				pending_port_name = pendingConnectionsInfoList[0].portName;
				pending_speed     = pendingConnectionsInfoList[0].speed;
			} else if (pending_interface_type == InterfaceType.RS485) {
				pending_port_name = pendingConnectionsInfoList[0].portName;
				pending_speed     = pendingConnectionsInfoList[0].speed;
			}
			// Any part number that FPN_Is_TR2 rejects is treated as EM100, including a null or
			// unknown one.
			pending_deviceFamily = (Connection.FPN_Is_TR2(pending_device_fpn)) ? DeviceFamily.TR2_CATALOG : DeviceFamily.EM100;
			return pendingCount;
		}

		#endregion Port enum list handling

		#region Single Connection helpers

		
		/// <summary>
		/// Reflects the interface type of the last deduction, not the list as it is now.
		/// </summary>
		public bool PendingList_IsBus() {
			return Connection.IsBus(pending_interface_type);
		}

		public ConnectionType Get_Pending_ConnectionType() {

			// Uses both the deduced interface type and part number, so
			// Deduce_Pending_List_Interface_Configuration must run first or a stale configuration
			// is used.
			return Connection.Get_ConnectionType_By_InterfaceType(pending_interface_type, pending_device_fpn);
		}

		#endregion Single Connection helpers

		#region Multiple connection helpers


		public bool IsPendingListCANopen() {
			// Both conditions are needed because pending_interface_type keeps its last value even
			// after the list is cleared.
			return ( pendingConnectionsInfoList.Count!=0 && pending_interface_type == InterfaceType.CAN );
		}

		/// <summary>
		/// Returns true only when the list is empty. Otherwise it starts an asynchronous test for
		/// entry 0 without removing it and returns false; the result arrives later through the
		/// callback.
		/// </summary>
		public bool Execute_Pending_Connection_List() {
			bool retBool = false;

			if (pendingConnectionsInfoList.Count <= 0) {						// All connections have been completed
				return true;
			}

			Connection_Info ci = pendingConnectionsInfoList[0];
			string devFPN = pendingConnectionsInfoList[0].device_fpn;

			// The branch follows the deduced pending configuration, while the arguments come
			// straight from entry 0, so the two should describe the same entry. Any connection
			// type other than SERIAL takes the CAN branch.
			if (Get_Pending_ConnectionType()==ConnectionType.SERIAL) {			// Serial ASCII connection

				if (Connection.FPN_Is_TR2(devFPN)) {
					StartTR2SerialConnectionTest(ci.portName, ci.speed);
				} else {
					StartEM100SerialConnectionTest(ci.interfaceType, ci.portName, ci.speed, ci.netAddress, false);
				}

			} else {															// CANopen connection

                if (Connection.FPN_Is_TR2(devFPN))
                {
                    StartTR2CanConnectionTest((ushort)ci.portNum, ci.speed);
                }
                else
                {
                    // The stored speed is the numeric value of the PCAN baud-rate enumeration and
                    // is narrowed to ushort before being converted to it.
                    StartEM100CanOpenConnectionTest((ushort)ci.portNum, (Peak.Can.Basic.TPCANBaudrate)(ushort)ci.speed, ci.netAddress);
                }
			}

			return retBool;

		}

		#endregion Multiple connection helpers

		#region EM100 Connection Tests

		public void StartEM100SerialConnectionTest(string comPort, int baudRate, byte address, bool findSingleDevice) {

			// Finding a single device implies a point-to-point RS232 link; otherwise the address
			// is already known and the link is treated as an RS485 bus.
			InterfaceType ifType = findSingleDevice ? InterfaceType.RS232 : InterfaceType.RS485;
			StartEM100SerialConnectionTest(ifType, comPort, baudRate, address, findSingleDevice);
		}

		public void StartEM100SerialConnectionTest(InterfaceType ifacetype, string comPort, int baudRate, byte address, bool findSingleDevice) {
			testConnection = new SerialConnection(DeviceFamily.EM100, ifacetype, comPort, baudRate);
			testConnection.netAddress = address;
			// On success the first request depends on the mode. A single-device search asks the
			// device to announce its address first, while a known address goes straight to opening
			// the channel. Either way the replies move through the serial handlers below.
			if (testConnection.Open()) {
				testConnection.SetTimeoutHandler(TestConnectionTimeoutHandler);
				if (findSingleDevice) {
					testConnection.SetHandlers(EM100_SERIAL_AnnounceAddress_RxMsgHandler, TestConnectionTimeoutHandler);
					testConnection.SendMessage(MsgIndex.AA_ANNOUNCE_ADDRESS_MSG, CallBackIndex.NONE, 305, 0);
				} else {
					testConnection.SetHandlers(EM100_SERIAL_OpenChannel_RxMsgHandler, TestConnectionTimeoutHandler);
					testConnection.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, (int)testConnection.netAddress, CallBackIndex.NONE, 305, 0);
				}
			} else {
				ConnectionTestComplete(CnxTestResult.PORT_ERROR);
			}
		}

		public void StartEM100CanOpenConnectionTest(ushort handle, Peak.Can.Basic.TPCANBaudrate baudrate, byte address) {

			// Readiness is read from isOpen after construction; no Open call is made here, unlike
			// the other tests.
			testConnection = new CANOpenConnection(handle, baudrate, address);
			if (testConnection.isOpen) {
				testConnection.SetHandlers(EM100_CANopen_RxMsgHandler, TestConnectionTimeoutHandler);
				testConnection.SendMessage(MsgIndex.FPN_GET_FENSAREN_PART_NUM, CallBackIndex.NONE, 50, 0);
			} else {
				ConnectionTestComplete(CnxTestResult.PORT_ERROR);
			}
		}

		#endregion EM100 Connection Tests

		#region TR2 Connection Tests

		public void StartTR2SerialConnectionTest(string comPort, int baudRate) {
			testConnection = new SerialConnection(DeviceFamily.TR2_CATALOG, InterfaceType.RS232, comPort, baudRate);
			// TR2 serial tests always use address 0, and the request chain starts directly with
			// the part number.
			testConnection.netAddress = 0;
			if (testConnection.Open()) {
				testConnection.SetHandlers(TR2_SERIAL_RxMsgHandler, TestConnectionTimeoutHandler);
				testConnection.SendMessage(MsgIndex.FPN_GET_FENSAREN_PART_NUM, CallBackIndex.NONE, 305, 0);
			} else {
				ConnectionTestComplete(CnxTestResult.PORT_ERROR);
			}
		}

		public void StartTR2CanConnectionTest(int handle, int baudrate) {

			testConnection = new CANConnectionTR2(handle, baudrate);
			if (testConnection.Open()) {
				testConnection.SetHandlers(TR2_CAN_RxMsgHandler, TestConnectionTimeoutHandler);
				testConnection.SendMessage(MsgIndex.FPN_GET_FENSAREN_PART_NUM, CallBackIndex.NONE, 50, 0);
			} else {
				ConnectionTestComplete(CnxTestResult.PORT_ERROR);
			}
		}


		#endregion TR2 Connection Tests

		#region Generic handlers

		public void ConnectionTestComplete(CnxTestResult r) {

			// Any result other than SUCCESS leaves the connection marked not connected, even if
			// the port itself opened.
			testConnection.isConnected = (r == CnxTestResult.SUCCESS) ? true : false;
			CnxTestDoneCallback?.Invoke(testConnection, r);
		}

		/// <summary>
		/// The connection passed in is ignored; the result is always reported against
		/// testConnection.
		/// </summary>
		public void TestConnectionTimeoutHandler(Connection c) {

			ConnectionTestComplete(CnxTestResult.TIMEOUT_ERROR);
		}

		#endregion Generic handlers

		#region Specific handlers

		#region EM100 Callback Functions


		#region EM100 Serial Handlers

		private void EM100_SERIAL_AnnounceAddress_RxMsgHandler(Connection c) {
			// Drains queued messages until GetMessage returns null. A message that does not decode
			// as the expected reply is skipped, and the loop keeps waiting for one that does.
			while (true) {
				var response = c.GetMessage();
				if (response == null)
					return;
				response = c.ExtractMessageData( MsgIndex.AA_ANNOUNCE_ADDRESS_MSG, response);
				if (response != null) {
					c.CallBackCleanUp();
					// The announced address replaces the one given at start, and the handler
					// switch makes the next reply go to the open-channel step.
					c.netAddress = (byte)response;
					c.SetMessageHandler(EM100_SERIAL_OpenChannel_RxMsgHandler);
					c.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, (int)c.netAddress, CallBackIndex.NONE, 305, 0);
					return;
				}
			}
		}

		private void EM100_SERIAL_OpenChannel_RxMsgHandler(Connection c) {
			while (true) {
				var response = c.GetMessage();
				if (response == null)
					return;
				response = c.ExtractMessageData( MsgIndex.OP_SERIAL_OPEN_DEVICE, response);
				// A reply that decodes as false is skipped, so the chain moves on only once the
				// device confirms the channel is open.
				if ((bool)response) {
					c.CallBackCleanUp();
					c.SetMessageHandler(EM100_SERIAL_RxMsgHandler);
					c.SendMessage(MsgIndex.DX_GET_SET_DUPLEX, CallBackIndex.NONE, 305, 0);
					return;
				}
			}
		}

		/// <summary>
		/// Walks a fixed chain: duplex, then tx delay for half duplex only, then part number,
		/// interface type, serial number, decimal points and firmware version. Each case stores one
		/// result and sends the next request; only the firmware reply ends the test with SUCCESS.
		/// </summary>
		public void EM100_SERIAL_RxMsgHandler(Connection c) {
			while (true) {
				var response = c.GetMessage();
				if (response == null)
					return;
				response = c.ExtractMessageData( c.msgIndex, response);
				if (response != null) {
					switch (c.msgIndex) {
						case MsgIndex.DX_GET_SET_DUPLEX:
							c.CallBackCleanUp();
							c.isFullDuplex = ((int)response == 1) ? true : false;
							// Later timeouts are 50 plus txDelay. Full duplex forces txDelay to 0,
							// so it uses 50; a half-duplex device reporting a delay of 20 gets 70.
							if (c.isFullDuplex) {
								c.txDelay = 0;
								c.SendMessage(MsgIndex.FPN_GET_FENSAREN_PART_NUM, CallBackIndex.NONE, 50 + c.txDelay, 0);
							} else {
								c.SendMessage(MsgIndex.TD_GET_SET_TX_DELAY, CallBackIndex.NONE, 305, 0);
							}
						break;
						case MsgIndex.TD_GET_SET_TX_DELAY:
							c.CallBackCleanUp();
							c.txDelay = (int)response;
							c.SendMessage(MsgIndex.FPN_GET_FENSAREN_PART_NUM, CallBackIndex.NONE, 50 + c.txDelay, 0);
						break;
						case MsgIndex.FPN_GET_FENSAREN_PART_NUM:
							c.CallBackCleanUp();
							char suffix = (char)response;
							// Only suffixes A, C, F and G name a known model, for example 'C'
							// becomes "EM100-C". Any other suffix is stored as "???", but the
							// chain still continues rather than failing.
							switch (suffix) {
								case 'A':
								case 'C':
								case 'F':
								case 'G':
									c.deviceType = String.Format("EM100-{0}", ((char)response));
									break;
								default:
									c.deviceType = "???";
									break;
							}
							c.SendMessage(MsgIndex.IF_GET_INTERFACE_TYPE, CallBackIndex.NONE, 50 + c.txDelay, 0);
							break;
						case MsgIndex.IF_GET_INTERFACE_TYPE:
							c.CallBackCleanUp();
							c.interfaceType = (InterfaceType)response;
							c.SendMessage(MsgIndex.RS_GET_SERIAL_NUMBER, CallBackIndex.NONE, 50 + c.txDelay, 0);
							break;
						case MsgIndex.RS_GET_SERIAL_NUMBER:
							c.CallBackCleanUp();
							c.serialNumber = (UInt32)response;
							c.SendMessage(MsgIndex.DP_GET_SET_DECIMAL_POINT_POS, CallBackIndex.NONE, 50 + c.txDelay, 0);
							break;
						case MsgIndex.DP_GET_SET_DECIMAL_POINT_POS:
							c.CallBackCleanUp();
							c.nof_dps = (int)response;
							c.SendMessage(MsgIndex.FFV_GET_FENSAREN_FW_VERSION, CallBackIndex.NONE, 50 + c.txDelay, 0);
							break;
						case MsgIndex.FFV_GET_FENSAREN_FW_VERSION:
							c.CallBackCleanUp();
							// The returned version text gets a "V" prefix, so "1.2" is stored as
							// "V1.2".
							c.fwVersion = ("V" + (string)response);
							ConnectionTestComplete(CnxTestResult.SUCCESS);
							break;
					}
				}
			}
		}

		#endregion EM100 Serial Handlers

		#region EM100 CANopen Handler

		public void EM100_CANopen_RxMsgHandler(Connection c) {
			while (true) {
				var response = c.GetMessage();
				if (response == null)
					return;
				response = c.ExtractMessageData( c.msgIndex, response);
				if (response != null) {
					switch (c.msgIndex) {
						case MsgIndex.FPN_GET_FENSAREN_PART_NUM:
							c.CallBackCleanUp();
							int fpn = (int)response;
							string devStr = "";
							// An invalid model stops the chain here with RESPONSE_ERROR; no
							// further request is sent.
							if (Globals.IsValidEm100Model( fpn, out devStr )) {
								c.deviceType = devStr;
								c.SendMessage(MsgIndex.RS_GET_SERIAL_NUMBER, CallBackIndex.NONE, 50, 0);
							} else {
								ConnectionTestComplete( CnxTestResult.RESPONSE_ERROR);
							}
							break;
						case MsgIndex.RS_GET_SERIAL_NUMBER:
							c.CallBackCleanUp();
							c.serialNumber = (UInt32)response;
							c.SendMessage(MsgIndex.DP_GET_SET_DECIMAL_POINT_POS, CallBackIndex.NONE, 50, 0);
							break;
						case MsgIndex.DP_GET_SET_DECIMAL_POINT_POS:
							c.CallBackCleanUp();
							c.nof_dps = (int)response;
							c.SendMessage(MsgIndex.FFV_GET_FENSAREN_FW_VERSION, CallBackIndex.NONE, 50, 0);
							break;
						case MsgIndex.FFV_GET_FENSAREN_FW_VERSION:
							c.CallBackCleanUp();
							// Unlike the serial path, the firmware version arrives as a 32-bit
							// number and is converted to text by the Globals helper.
							uint ffv_u32 = (uint)response;
							c.fwVersion = Globals.EM100_CANopen_Get_FFV_From_U32(ffv_u32);
							ConnectionTestComplete(CnxTestResult.SUCCESS);
							break;
					}
				}
			}
		}

		#endregion EM100 CANopen Handler
		#endregion EM100 Callback Functions

		#region TR2 Callback Functions

		#region TR2 Serial Handler

		public void TR2_SERIAL_RxMsgHandler(Connection c) {
			while (true) {
				var response = c.GetMessage();
				if (response == null)
					return;
				response = c.ExtractMessageData( c.msgIndex, response);
				if (response != null) {
					switch (c.msgIndex) {
						case MsgIndex.FPN_GET_FENSAREN_PART_NUM:
							c.CallBackCleanUp();
							// A part number that is not TR2 is stored as "???", but the serial
							// number and firmware queries still follow.
							if (Connection.FPN_Is_TR2((string)response)) {
								c.deviceType = (string)response;
							} else {
								c.deviceType = "???";
							}
							c.SendMessage(MsgIndex.RS_GET_SERIAL_NUMBER, CallBackIndex.NONE, 50, 0);
							break;
						case MsgIndex.RS_GET_SERIAL_NUMBER:
							c.CallBackCleanUp();
							// The serial number is stored as the decoded object without a cast, so
							// its runtime type is whatever ExtractMessageData returned.
							c.serialNumber = response;
							c.SendMessage(MsgIndex.FFV_GET_FENSAREN_FW_VERSION, CallBackIndex.NONE, 50, 0);
							break;
						case MsgIndex.FFV_GET_FENSAREN_FW_VERSION:
							c.CallBackCleanUp();
							string ver_str = (string)response;
							c.fwVersion = Globals.TR2_Serial_Get_FFV_From_String(ver_str);
							ConnectionTestComplete(CnxTestResult.SUCCESS);
							break;
					}
				}
			}
		}
		#endregion TR2 Serial Handler

		#region TR2 CAN Handler

		public void TR2_CAN_RxMsgHandler(Connection c) {
			while (true) {
				var response = c.GetMessage();
				if (response == null)
					return;
				response = c.ExtractMessageData( c.msgIndex, response);
				if (response != null) {
					switch (c.msgIndex) {
						case MsgIndex.FPN_GET_FENSAREN_PART_NUM:
							c.CallBackCleanUp();
							// Each case checks the decoded type. A reply of the wrong type is
							// cleaned up but sends no next request, so the chain stops there and
							// cannot report SUCCESS.
							if (response is string) {
								if (Connection.FPN_Is_TR2((string)response)) {
									c.deviceType = (string)response;
								} else {
									c.deviceType = "???";
								}
								c.SendMessage(MsgIndex.RS_GET_SERIAL_NUMBER, CallBackIndex.NONE, 50, 0);
							}
							break;
						case MsgIndex.RS_GET_SERIAL_NUMBER:
							c.CallBackCleanUp();
							if (response is string) {
								c.serialNumber = response;
								c.SendMessage(MsgIndex.RS_GET_SERIAL_NUMBER2, CallBackIndex.NONE, 50, 0);
							}
							break;
						case MsgIndex.RS_GET_SERIAL_NUMBER2:
							c.CallBackCleanUp();
							if (response is string) {
								// The serial number is read in three parts and concatenated in
								// order, for example "AB", "CD" and "EF" give "ABCDEF".
								c.serialNumber = ((string)c.serialNumber) + ((string)response);
								c.SendMessage(MsgIndex.RS_GET_SERIAL_NUMBER3, CallBackIndex.NONE, 50, 0);
							}
							break;
						case MsgIndex.RS_GET_SERIAL_NUMBER3:
							c.CallBackCleanUp();
							if (response is string) {
								c.serialNumber = ((string)c.serialNumber) + ((string)response);
								c.SendMessage(MsgIndex.FFV_GET_FENSAREN_FW_VERSION, CallBackIndex.NONE, 50, 0);
							}
							break;
						case MsgIndex.FFV_GET_FENSAREN_FW_VERSION:
							c.CallBackCleanUp();
							if (response is uint) {
								uint ffv_u32 = (uint)response;
								c.fwVersion = Globals.TR2_CAN_Get_FFV_From_U32(ffv_u32);
								ConnectionTestComplete(CnxTestResult.SUCCESS);
							}
							break;
					}
				}
			}
		}

		#endregion TR2 CAN Handler
		#endregion TR2 Callback Functions

		#endregion Specific handlers
	}
}
