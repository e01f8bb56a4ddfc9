using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;

namespace ZENRIVEX
{
	public class CommSettings
	{
		private bool reading_params;
		private bool AD_changed;
		private int AD_Address;

		private int messageIdx;
		private MainForm owner;
		private Button btSend;
		private CheckBox cbSaveToNVM;
		private DeviceAccessState state;
		private readonly List<DeviceDataValue> paramsList;
		private bool postWriteReadInProgress;
		public Connection connectedDevice;

		public CommSettings(MainForm mf, Connection c, Button btSend, CheckBox cbSaveToNVM)
		{
			owner = mf;

			this.btSend = btSend;
			this.cbSaveToNVM = cbSaveToNVM;

			connectedDevice = c;
			// Stops any timeout and drops replies left from an earlier user of this connection
			// before the handlers are swapped.
			connectedDevice.CancelTimeoutTimer();
			connectedDevice.FlushMessageBuffer();

			connectedDevice.SetHandlers(ReceivedMessageHandler, MessageTimeoutHandler);

			messageIdx = -1;
			state = DeviceAccessState.IDLE;

			postWriteReadInProgress = false;

			paramsList = new List<DeviceDataValue>();

			// The list order is the order values are read and written; the address entry stays
			// last so the reopen at the new address happens after every other value is sent.
			if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
			{
				paramsList.Add(item: new DeviceDataValue(MsgIndex.BR_GET_SET_BAUDRATE, owner.cbBaudRate, owner.lbBaudRateChange, Write_BR_ToGui, Read_BR_FromGui));
				paramsList.Add(item: new DeviceDataValue(MsgIndex.DX_GET_SET_DUPLEX, owner.cbDuplex, owner.lbDuplexChange, null, Read_DX_FromGui));
				paramsList.Add(item : new DeviceDataValue(MsgIndex.TD_GET_SET_TX_DELAY, owner.udTxDelay, owner.lbTxDelayChange));
				paramsList.Add(item : new DeviceDataValue(MsgIndex.STR_GET_SET_RS485_TERM_RES, owner.cbRS485TermResistor, owner.lbRS485TermResistorChange, null, Read_STR_FromGui));
				paramsList.Add(item: new DeviceDataValue(MsgIndex.SBR_GET_SET_RS485_BIAS_RES, owner.cbRS485BiasResistor, owner.lbRS485BiasResistorChange, null, Read_SBR_FromGui));
				paramsList.Add(item : new DeviceDataValue(MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED, owner.cbCANbusSpeed, owner.lbCANbusSpeedChange, Write_NS_2_ToGui, Read_NS_2_FromGui));
				paramsList.Add(item : new DeviceDataValue(MsgIndex.NA_GET_SET_CAN_ADDRESS, owner.udCANbusAddress, owner.lbCANbusAddressChange));
				paramsList.Add(item : new DeviceDataValue(MsgIndex.CTR_GET_SET_CAN_TERM_RES, owner.cbCANbusTermResistor, owner.lbCANbusTermResistorChange, null, Read_CTR_FromGui));
			}

			if (connectedDevice.Is_Connected_To_EM100_A())
			{
				paramsList.Add(item: new DeviceDataValue(MsgIndex.SYNC_GET_SET_SYNC_MODE, owner.cbSyncMode, owner.lbSyncModeChange, null, Read_SYNC_FromGui));
				paramsList.Add(item: new DeviceDataValue(MsgIndex.SFQ_GET_SET_MASTER_SYNC_FREQ, owner.udSyncFreq, owner.lbSyncFreqChange));
			}

			if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
			{
				paramsList.Add(item : new DeviceDataValue(MsgIndex.AD_GET_ADDRESS, owner.udAddress, owner.lbAddressChange));
			}

			// A CAN link with a device that is not an EM100-A gets an empty list and no read is
			// started.
			if (paramsList.Count > 0)
			{
				StartRead();
			}

			// This test looks at the "-A" suffix only, so it is wider than
			// Is_Connected_To_EM100_A, which needs an exact match.
			owner.gbEM100A_Sync.Visible = connectedDevice.deviceType.EndsWith("-A");
		}

		public void StartRead()
		{
			messageIdx = -1;
			Check_Connection_For_Reading_Params();
		}

		private void Check_Connection_For_Reading_Params()
		{
			Check_Connection(true);
		}

		private void Check_Connection_For_Writing_Params()
		{
			Check_Connection(false);
		}

		private void Check_Connection(bool reading_params)
		{
			this.reading_params = reading_params;

			state = DeviceAccessState.CHECK_CONNECTION;

			if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
			{
				// On serial the open command carries the device's network address.
				int sn = (int)connectedDevice.netAddress;
				// 100 ms timeout with one retry; the same values are used for every message in
				// this class.
				connectedDevice.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, sn, CallBackIndex.NONE, 100, 1);
			}
			else
			{
				connectedDevice.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE, 100, 1);
			}
		}

		private void ReadNextValue()
		{
			do
			{
				messageIdx++;
			} while ((messageIdx < paramsList.Count) && (messageIdx > 0) && (!paramsList[messageIdx].displayComponent.Visible));

			if (messageIdx < paramsList.Count)
			{
				connectedDevice.SendMessage(paramsList[messageIdx].msgIndex, CallBackIndex.NONE, 100, 1);
				state = DeviceAccessState.READING_PARAMS;
				return;
			}

			if (!postWriteReadInProgress)
			{
				owner.StatusStripNeutral("Comm settings successfully read.");
			}
			(postWriteReadInProgress) = false;
			owner.CheckForComSettingsChanges();
			state = DeviceAccessState.IDLE;
		}

		public bool ValidateValues()
		{
			//Is the read completed
			if (state == DeviceAccessState.READING_PARAMS)
			{
				return false;
			}

			bool changed = false;

			foreach (DeviceDataValue pl in paramsList)
			{
				// Entries whose control holds no valid value keep their previous hasChanged flag.
				if (pl.GuiValueIsValid())
				{
					// A value counts as changed when the control differs from what the device last
					// reported.
					pl.hasChanged = (pl.currentValue != pl.deviceValue);

					changed |= pl.hasChanged;

					if (pl.changeComponent != null)
					{
						pl.changeComponent.Visible = pl.hasChanged;
					}
				}
			}
			return changed;
		}

		public void StartWrite()
		{
			messageIdx = -1;
			AD_changed = false;
			Check_Connection_For_Writing_Params();
		}

		private void WriteNextValue()
		{
			do
			{
				messageIdx++;
			} while ((messageIdx < paramsList.Count) && (!paramsList[messageIdx].hasChanged));

			if (messageIdx < paramsList.Count)
			{
				var ddv = paramsList[messageIdx];
				connectedDevice.SendMessage(ddv.msgIndex,ddv.currentValue,CallBackIndex.NONE,100,1);
				if (ddv.msgIndex == MsgIndex.AD_GET_ADDRESS)
				{
					AD_changed = true;
					AD_Address = ddv.currentValue;
				}
				state = DeviceAccessState.WRITING_PARAMS;
				return;
			}

			// After the device address changes, the serial link is reopened at the new address
			// before anything else is sent; otherwise the NVM store would go to the old address.
			if (AD_changed)
			{
				state = DeviceAccessState.WRITING_SERIAL_OP_CMD;
				connectedDevice.netAddress = (byte)AD_Address;
				connectedDevice.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, AD_Address, CallBackIndex.NONE, 100, 1);
				// Cleared before the ack arrives so the WriteNextValue call from the ack falls
				// through to the NVM store instead of reopening again.
				AD_changed = false;
				return;
			}

			if (cbSaveToNVM.Checked)
			{
				connectedDevice.SendMessage(MsgIndex.WP_WRITE_PARAMS,CallBackIndex.NONE,100,1);
				state = DeviceAccessState.STORING_PARAMS_NVM;
				btSend.Enabled = false;
				cbSaveToNVM.Enabled = false;
				return;
			}

			Settings_WriteComplete();
		}

		private void Settings_WriteComplete()
		{
			btSend.Enabled = false;
			if (cbSaveToNVM.Checked)
			{
				owner.StatusStripNeutral("Comms settings successfully written to NVM.");
			}
			else
			{
				owner.StatusStripNeutral("Comms settings successfully written.");
			}
			// Unchecked only after the status text is chosen, since that text depends on the
			// checkbox.
			cbSaveToNVM.Checked = false;
			cbSaveToNVM.Enabled = false;
			(postWriteReadInProgress) = true;
			StartRead();
		}

		private delegate void MsgRxHandler(string data);
		private delegate string MsgTxHandler();

		/// <summary>
		/// Selects the combo item whose leading number matches the device baud rate, e.g. 9600
		/// selects "9600 baud". Returns false if the reply is not an int or no item matches,
		/// leaving the selection as it was.
		/// </summary>
		private bool Write_BR_ToGui(Connection c, out int br)
		{
			bool respOK = false;
			br = 0;
			if (c.extractedMsgData is int)
			{
				br = (int)c.extractedMsgData;
				int idx = 0;
				foreach (string s in owner.cbBaudRate.Items.Cast<string>())
				{
					// Items that do not start with a number are skipped but still counted, so idx
					// stays aligned with the item list.
					if (Int32.TryParse(s.Split(' ')[0], out var dev_br))
					{
						if (br == dev_br)
						{
							owner.cbBaudRate.SelectedIndex = idx;
							respOK = true;
							break;
						}
					}
					idx++;
				}
			}
			return (respOK);
		}

		private bool Read_BR_FromGui(out int br)
		{
			// Uses only the text before the first space, so "19200 baud" gives 19200.
			return (Int32.TryParse(owner.cbBaudRate.Text.Split(' ')[0], out br));
		}

		private bool Write_AD_ToGui(string resp, out int ad)
		{
			var ret = (int.TryParse(resp.Substring(2), out ad));
			if (ret)
			{
				owner.udAddress.Value = ad;
			}
			return (ret);
		}

		private bool Read_AD_FromGui(out int ad)
		{
			ad = (int)owner.udAddress.Value;
			return true;
		}

		private bool Write_DX_ToGui(string resp, out int dx)
		{
			var ret = (int.TryParse(resp.Substring(2), out dx));
			if (ret)
			{
				// The device value is used directly as the combo index, so the item order must
				// match the device's numbering.
				owner.cbDuplex.SelectedIndex = dx;
			}
			return (ret);
		}

		private bool Read_DX_FromGui(out int dx)
		{
			dx = owner.cbDuplex.SelectedIndex;
			return true;
		}

		private bool Write_STR_ToGui(string resp, out int str)
		{
			var ret = (int.TryParse(resp.Substring(2), out str));
			if (ret)
			{
				owner.cbRS485TermResistor.SelectedIndex = str;
			}
			return (ret);
		}

		private bool Read_STR_FromGui(out int str)
		{
			str = owner.cbRS485TermResistor.SelectedIndex;
			return true;
		}

		private bool Write_SBR_ToGui(string resp, out int sbr)
		{
			var ret = (int.TryParse(resp.Substring(2), out sbr));
			if (ret)
			{
				owner.cbRS485BiasResistor.SelectedIndex = sbr;
			}
			return (ret);
		}

		private bool Read_SBR_FromGui(out int sbr)
		{
			sbr = owner.cbRS485BiasResistor.SelectedIndex;
			return true;
		}

		private bool Write_NS_2_ToGui(Connection c, out int ns2)
		{
			bool respOK = false;
			ns2 = 0;
			if (c.extractedMsgData is int)
			{
				ns2 = (int)c.extractedMsgData;
				int idx = 0;
				foreach (string s in owner.cbCANbusSpeed.Items.Cast<string>())
				{
					if (Int32.TryParse(s.Split(' ')[0], out var dev_ns2))
					{
						if (ns2 == dev_ns2)
						{
							owner.cbCANbusSpeed.SelectedIndex = idx;
							respOK = true;
							break;
						}
					}
					idx++;
				}
			}
			return (respOK);
		}

		private bool Read_NS_2_FromGui(out int ns2)
		{
			return (Int32.TryParse(owner.cbCANbusSpeed.Text.Split(' ')[0], out ns2));
		}

		private bool Write_CTR_ToGui(string resp, out int ctr)
		{
			var ret = (int.TryParse(resp.Substring(2), out ctr));
			if (ret)
			{
				owner.cbCANbusTermResistor.SelectedIndex = ctr;
			}
			return (ret);
		}

		private bool Read_CTR_FromGui(out int ctr)
		{
			ctr = owner.cbCANbusTermResistor.SelectedIndex;
			return true;
		}

		private bool Write_SYNC_ToGui(string resp, out int sync)
		{
			bool ret;
			// This reply may carry a 5-character prefix instead of the usual 2, so the number is
			// taken after whichever prefix is present.
			if (resp.StartsWith("!£$%^"))
			{
				ret = int.TryParse(resp.Substring(5), out sync);
			}
			else
			{
				ret = int.TryParse(resp.Substring(2), out sync);
			}
			if (ret)
			{
				owner.cbSyncMode.SelectedIndex = sync;
			}
			return (ret);
		}

		private bool Read_SYNC_FromGui(out int sync)
		{
			sync = owner.cbSyncMode.SelectedIndex;
			return true;
		}

		public void MessageTimeoutHandler(Connection c)
		{
			// The timer fires on a thread-pool thread, so the work is posted to the UI thread
			// before touching controls or state.
			owner.BeginInvoke(new MethodInvoker(()=>MessageTimeout()));
		}

		public void MessageTimeout()
		{
			// WRITING_SERIAL_OP_CMD has no message here; the form is still reset below.
			switch (state)
			{
				case DeviceAccessState.CHECK_CONNECTION:
					owner.StatusStripFail("Error connecting to device!");
					break;
				case DeviceAccessState.READING_PARAMS:
					owner.StatusStripFail("Error reading comms settings!");
					break;
				case DeviceAccessState.WRITING_PARAMS:
					owner.StatusStripFail("Error writing comms settings!");
					break;
				case DeviceAccessState.STORING_PARAMS_NVM:
					owner.StatusStripFail("Error saving comms settings (WP)!");
					break;
			}

			// Every timeout, whatever the state, resets the settings form.
			owner.Comms_Settings_GUI_Init();
		}

		public void ReceivedMessageHandler(Connection c)
		{
			// Messages are queued by the link's receive side; handling is marshalled to the UI
			// thread so state and controls change on one thread only.
			owner.BeginInvoke(new MethodInvoker(() => MessageHandler()));
		}

		public void MessageHandler()
		{
			object rx_data;
			// Drains every queued message in one call; each one is judged against the state that
			// is current when it is taken.
			while ((rx_data = connectedDevice.GetMessage()) != null)
			{
				switch (state)
				{
					case DeviceAccessState.CHECK_CONNECTION:
						{
							if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
							{
								rx_data = connectedDevice.ExtractMessageData(MsgIndex.OP_SERIAL_OPEN_DEVICE, rx_data);
							}
							else if (connectedDevice.GetConnectionType() == ConnectionType.CAN)
							{
								// On CAN the part-number reply is turned into a bool so both link
								// types feed the same connect_ok test below.
								rx_data = Globals.IsValidEm100Model(Convert.ToInt32(connectedDevice.ExtractMessageData(MsgIndex.FPN_GET_OK, rx_data)));
							}

							var connect_ok = false;
							if (rx_data != null)
							{
								// Anything other than a bool counts as not connected; the timeout
								// then reports the failure.
								if (rx_data.GetType() == typeof(bool))
								{
									connect_ok = (bool)rx_data;
								}
							}

							if (connect_ok)
							{
								// The timer is cancelled only on a good reply so a bad or partial
								// reply still ends in a retry or timeout.
								connectedDevice.CancelTimeoutTimer();
								GUI_Enable(connectedDevice.GetConnectionType(), connectedDevice.Is_Connected_To_EM100_A());

								if (reading_params)
								{
									state = DeviceAccessState.READING_PARAMS;
									ReadNextValue();
								}
								else
								{
									state = DeviceAccessState.WRITING_PARAMS;
									WriteNextValue();
								}
							}
							break;
						}
					case DeviceAccessState.READING_PARAMS:
						{
							// A reply that does not parse leaves the timer running, so the retry
							// or timeout path handles it; only replies past the first entry raise
							// a failure message here.
							if (paramsList[messageIdx].ProcessReceivedData(rx_data, connectedDevice))
							{
								connectedDevice.CancelTimeoutTimer();
								ReadNextValue();
							}
							else if (messageIdx > 0)
							{
								owner.StatusStripFail("Error reading comms settings!");
							}

							break;
						}
					case DeviceAccessState.WRITING_PARAMS:
						{
							var accepted = connectedDevice.IsWriteAck(paramsList[messageIdx].msgIndex, rx_data);
							if (accepted)
							{
								connectedDevice.CancelTimeoutTimer();
								WriteNextValue();
							}
							break;
						}
					case DeviceAccessState.WRITING_SERIAL_OP_CMD:
						var accepted_AD = connectedDevice.IsWriteAck(MsgIndex.OP_SERIAL_OPEN_DEVICE, rx_data);
						if (accepted_AD)
						{
							connectedDevice.CancelTimeoutTimer();
							WriteNextValue();
						}
						break;
					case DeviceAccessState.STORING_PARAMS_NVM:
						{
							var accepted = connectedDevice.IsWriteAck(MsgIndex.WP_WRITE_PARAMS, rx_data);
							if (accepted)
							{
								connectedDevice.CancelTimeoutTimer();
								Settings_WriteComplete();
							}
							break;
						}
					default:
						{
							break;
						}
				}
			} //Finished reading messages
		}

		public void GUI_Enable(ConnectionType conn_type, bool Is_EM100A)
		{
			if (conn_type == ConnectionType.SERIAL)
			{
				owner.gbSerialComs.Enabled = true;
				owner.gbRS485Resistors.Enabled = true;
				owner.gbCANbus.Enabled = true;
			}
			if (Is_EM100A)
			{
				owner.gbEM100A_Sync.Enabled = true;
			}
		}
	}

	public class Connection_Info
	{
		public InterfaceType interfaceType { get; set; }
		public string portName { get; set; }
		public int portNum { get; set; }
		public int speed { get; set; }
		public byte netAddress { get; set; }
		public string device_fpn { get; set; }

		public Connection_Info(InterfaceType interfaceType, string portName, int portNum, int speed, byte netAddress, string device_fpn)
		{
			this.interfaceType = interfaceType;
			this.portName = portName;
			this.portNum = portNum;
			this.speed = speed;
			this.netAddress = netAddress;
			this.device_fpn = device_fpn;
		}
	}

	public abstract class Connection : IDisposable
	{
		//Names of interfaces (legacy names)
		public const String RS232_INTERFACE_NAME = "RS232";
		public const String RS485_INTERFACE_NAME = "RS485";
		public const String USB_CDC_INTERFACE_NAME = "USB-CDC";
		public const String CAN_INTERFACE_NAME = "CAN";

		public const String UNKNOWN_INTERFACE_NAME = "Unknown";

		//Device FPNs
		public const String DEVICE_FPN_EM100 = "EM100-";
		public const String DEVICE_FPN_EM100_A = "EM100-A";
		public const String DEVICE_FPN_EM100_C = "EM100-C";
		public const String DEVICE_FPN_EM100_F = "EM100-F";
		public const String DEVICE_FPN_EM100_G = "EM100-G";
		public const String DEVICE_FPN_EM100_L = "EM100-L";
		public const String DEVICE_FPN_TR2 = "TR2-";
		public const String DEVICE_FPN_TR2_A = "TR2-A";
		public const String DEVICE_FPN_TR2_B = "TR2-B";

		//Means message does NOT timeout
		public const int NO_TIMEOUT = 0;

		//Standard delay for most messages
		public const int STANDARD_DELAY = 50;

		//Largest valid timeout for a normal message is by address discovery - approx 300mS
		public const int MAX_VALID_TIMEOUT = 305;

		//Standard delay for most CAN messages - required for responses to be reliable
		public const int CAN_STD_TIMEOUT = 50;

		//Number of retries for most messages
		public const int STD_RETRY_COUNT = 1;

		protected int connectionSpeed;
		protected System.Timers.Timer timeoutTimer;
		protected MessageHandlerDelegate rxMessageHandler;
		protected TimeoutDelegate timeoutHandler;
		protected int lastMsgTimeout;
		protected int msgRetryCounter;
		protected List<object> rxMessageBuffer;
		public object rxMsgData;
		public object extractedMsgData;
		private ConnectionInteraction connectionInter;
		public object lastSentMessage;

		// OBJECT FUNCTIONS
		public Connection()
		{
			rxMessageBuffer = new List<Object>();

			rxMessageHandler = null;
			timeoutHandler = null;

			timeoutTimer = new System.Timers.Timer();
			timeoutTimer.Elapsed += timeoutTimer_Elapsed;
			timeoutTimer.Enabled = false;
			timeoutTimer.AutoReset = false;
			deviceFamily = DeviceFamily.EM100;
			portName = "";
			portNum = -1;
			connectionSpeedStr = "";
			connectionSpeed = -1;
			connectionInteraction = ConnectionInteraction.NON_BLOCKING;
			isConnected = false;
			isOpen = false;
		}

		// VIRTUAL FUNCTIONS
		public abstract ConnectionType GetConnectionType();
		public abstract ConnectionPhysical GetConnectionPhysical();
		public abstract int GetConnectionSpeed();
		public abstract bool Open();
		public abstract void Close();
		public abstract bool SendMessage(MsgIndex i, CallBackIndex cbi, int timeoutMs = 0, int maxRetryCount = 0);
		public abstract bool SendMessage(MsgIndex i, object data, CallBackIndex cbi, int timeoutMs = 0, int maxRetryCount = 0);
		public abstract bool SendMessage(object msg, int timeoutMs = 0, int maxRetryCount = 0);
		public abstract object ExtractMessageData(MsgIndex i, object msg);
		public abstract bool IsWriteAck(MsgIndex i, object msg);
		public abstract bool IsWriteNAck(MsgIndex i, object msg);
		public abstract int EstimateResponseTime();
		public abstract bool Read_Message_Blocking(MsgIndex i, out object rxdata_int_float, int timeoutMs = 0, int maxRetryCount = 0);

		#region Properties
		public DeviceFamily deviceFamily { get; set; }
		public string deviceType { get; set; }
		public InterfaceType interfaceType { get; set; }
		public Boolean isOpen { get; protected set; }
		public Boolean isConnected { get; set; }
		public Byte netAddress { get; set; }
		public string portName { get; set; }
		public int portNum { get; set; }
		public string connectionSpeedStr { get; set; }
		public MsgIndex msgIndex { get; protected set; }
		public CallBackIndex callBackIndex { get; protected set; }
		public int list_index { get; set; }
		public string fwVersion { get; set; }
		public Object serialNumber { get; set; }
		public int nof_dps { get; set; }
		public Boolean isFullDuplex { get; set; }
		public int txDelay { get; set; }
		public ConnectionState connectionState { get; set; }
		public ConnectionInteraction connectionInteraction { get { return connectionInter; } set { connectionInter = value; } }
		#endregion Properties

		#region Methods

		protected virtual void Dispose(Boolean disp)
		{
			if (disp)
			{
				timeoutTimer.Enabled = false;
				timeoutTimer.Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public virtual Boolean Read_Serial_Blocking(string txcmd, out string rxdata, int timeoutMs = 0)
		{
			rxdata = "";
			return false;
		}

		public virtual Boolean Open_Comms_Channel_Blocking()
		{
			return false;
		}

		public void CancelTimeoutTimer()
		{
			timeoutTimer.Enabled = false;
		}

		public void CallBackCleanUp()
		{
			CancelTimeoutTimer();
			FlushMessageBuffer();
		}


		/// <summary>
		/// AutoReset is off and the timer is disabled here, so each send arms exactly one timeout.
		/// </summary>
		private void timeoutTimer_Elapsed(object sender, EventArgs e)
		{

			timeoutTimer.Enabled = false;

			// In blocking mode an expiry does nothing here.
			if (connectionInteraction == ConnectionInteraction.NON_BLOCKING)
			{
				// Each expiry resends the last message with one fewer retry; with a count of 1 the
				// message goes out twice before the timeout handler runs.
				if (msgRetryCounter > 0)
				{
					msgRetryCounter--;
					SendMessage(lastSentMessage, lastMsgTimeout, msgRetryCounter);
				}
				else
				{
					timeoutHandler?.Invoke(this);
				}
			}
		}

		public String Get_serialNumber_as_String()
		{
			string serialnum = "";

			if (serialNumber is String)
			{
				serialnum = (String)serialNumber;
			}
			else if (serialNumber is UInt32)
			{
				serialnum = ((UInt32)serialNumber).ToString();
			}
			return serialnum;
		}

		public String Get_Device_Connection_Description()
		{
			String s;

			if (GetConnectionType() == ConnectionType.SERIAL)
			{
				if (GetConnectionPhysical() == ConnectionPhysical.P2P)
				{
					if (Is_Connected_To_TR2())
					{
						s = String.Format("{0} SerNo {1} on {2}", this.deviceType, Get_serialNumber_as_String(), this.portName);
					}
					else
					{
						s = String.Format("{0} SerNo {1} AD{2} on {3}", deviceType, Get_serialNumber_as_String(), netAddress.ToString(), portName);
					}
				}
				else
				{
					s = String.Format("{0} SerNo {1} AD{2}", deviceType, Get_serialNumber_as_String(), netAddress.ToString());
				}
			}
			else
			{
				if (Is_Connected_To_TR2())
				{
					// The CAN channel name comes from the port number, which must fit in 16 bits.
					s = String.Format("{0} SerNo {1} on {2}", deviceType, Get_serialNumber_as_String(), PCANBus.GetShortChannelName((UInt16)this.portNum));
				}
				else
				{
					s = String.Format("{0} SerNo {1} Address {2}", deviceType, Get_serialNumber_as_String(), netAddress.ToString());
				}
			}
			return (s);
		}

		public static ConnectionType Get_ConnectionType_By_InterfaceType(InterfaceType interface_type, string device_fpn)
		{
			var conn_type = ConnectionType.SERIAL;

			if (interface_type == InterfaceType.CAN)
			{
				// CAN splits into two connection types by part number; every other interface
				// counts as serial.
				conn_type = FPN_Is_TR2(device_fpn) ? ConnectionType.CAN_TR2 : ConnectionType.CAN;
			}
			return conn_type;
		}

		public static InterfaceType Get_InterfaceType_By_InterfaceName(string interface_name)
		{
			var interfType = InterfaceType.UNKNOWN;

			// Matching is exact and case-sensitive; any other name gives UNKNOWN.
			if (interface_name.Equals(RS232_INTERFACE_NAME))
			{
				interfType = InterfaceType.RS232;
			}
			else if(interface_name.Equals(RS485_INTERFACE_NAME))
			{
				interfType = InterfaceType.RS485;
			}
			else if (interface_name.Equals(USB_CDC_INTERFACE_NAME))
			{
				interfType = InterfaceType.USB_CDC;
			}
			else if (interface_name.Equals(CAN_INTERFACE_NAME))
			{
				interfType = InterfaceType.CAN;
			}
			return interfType;
		}

		public static string Get_InterfaceName_By_InterfaceType(InterfaceType interfacetype)
		{
			string interf;
			switch (interfacetype)
			{
				case InterfaceType.RS232:
					interf = RS232_INTERFACE_NAME;
					break;
				case InterfaceType.RS485:
					interf = RS485_INTERFACE_NAME;
					break;
				case InterfaceType.USB_CDC:
					interf = USB_CDC_INTERFACE_NAME;
					break;
				case InterfaceType.CAN:
					interf = CAN_INTERFACE_NAME;
					break;
				default:
					interf = UNKNOWN_INTERFACE_NAME;
					break;
			}
			return interf;
		}

		public static Boolean IsBus(InterfaceType interfType)
		{
			// RS485 and CAN are multi-drop, so devices on them are told apart by address.
			return interfType == InterfaceType.RS485 || interfType == InterfaceType.CAN;
		}

		//EM100-A specific functions
		public Boolean Is_Connected_To_EM100_A()
		{
			// Exact match, so "EM100-A" matches but longer part numbers that start with it do not.
			return deviceType == DEVICE_FPN_EM100_A;
		}

		public Boolean Is_Connected_To_EM100_C()
		{
			return deviceType == DEVICE_FPN_EM100_C;
		}

		public Boolean Is_Connected_To_EM100_F()
		{
			return deviceType == DEVICE_FPN_EM100_F;
		}

		public Boolean Is_Connected_To_EM100_G()
		{
			return deviceType == DEVICE_FPN_EM100_G;
		}

		public Boolean Is_Connected_To_EM100_A_or_G()
		{
			return Is_Connected_To_EM100_A() || Is_Connected_To_EM100_G();
		}

		public Boolean Is_Connected_To_EM100_L()
		{
			return deviceType == DEVICE_FPN_EM100_L;
		}

		public static Boolean FPN_Is_EM100(string fpn)
		{
			// Only the five listed variants count; the bare "EM100-" prefix does not.
			if (fpn.Equals(DEVICE_FPN_EM100_A) ||
				fpn.Equals(DEVICE_FPN_EM100_C) ||
				fpn.Equals(DEVICE_FPN_EM100_F) ||
				fpn.Equals(DEVICE_FPN_EM100_G) ||
				fpn.Equals(DEVICE_FPN_EM100_L)
			   )
			{
				return true;
			}
			return false;
		}

		//TR2 specific functions
		public bool Is_Connected_To_TR2()
		{
			return deviceFamily == DeviceFamily.TR2_CATALOG;
		}

		public static Boolean FPN_Is_TR2(string fpn)
		{
			if (fpn.Equals(DEVICE_FPN_TR2_A) ||
				fpn.Equals(DEVICE_FPN_TR2_B)
			   )
			{
				return true;
			}
			return false;
		}

		public static Boolean FPN_Is_Valid(string fpn)
		{
			//Is this FPN on list of valid FPNs
			if ((Connection.FPN_Is_EM100(fpn)) || (Connection.FPN_Is_TR2(fpn)))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public virtual void FlushMessageBuffer()
		{
			lock (rxMessageBuffer)
			{
				rxMessageBuffer.Clear();
				rxMsgData = null;
			}
		}

		public void AddMessage(Object o)
		{
			lock (rxMessageBuffer)
			{
				rxMessageBuffer.Add(o);
			}
		}

		public int Get_rxMessageBuffer_Count()
		{
			return rxMessageBuffer.Count;
		}

		public Object GetMessage()
		{
			rxMsgData = null;

			// Count is read outside the lock; the removal itself is locked against AddMessage.
			if (rxMessageBuffer.Count > 0)
			{
				lock (rxMessageBuffer)
				{
					rxMsgData = rxMessageBuffer[0];
					rxMessageBuffer.RemoveAt(0);
				}
			}

			return rxMsgData;
		}

		public Object GetLatestMessage() //Used for reading PVac etc
		{
			lock (rxMessageBuffer)
			{
				// Keeps only the newest message so a reader of live values gets the latest one and
				// drops stale ones.
				while (rxMessageBuffer.Count > 1)
				{
					rxMessageBuffer.RemoveAt(0);
				}
			}
			return GetMessage();
		}

		public void SetMessageHandler(MessageHandlerDelegate h)
		{
			rxMessageHandler = h;
		}

		public void SetTimeoutHandler(TimeoutDelegate h)
		{
			timeoutHandler = h;
		}

		public void SetHandlers(MessageHandlerDelegate mh, TimeoutDelegate th)
		{
			rxMessageHandler = mh;
			timeoutHandler = th;
		}

		public void Execute_rxMessageHandler()
		{
			// The handler runs only when something is queued.
			if (rxMessageBuffer?.Count > 0)
			{
				rxMessageHandler?.Invoke(this);
			}
		}

		public void Execute_timeoutHandler()
		{
			timeoutHandler?.Invoke(this);
		}

		#endregion Methods

	}

}
