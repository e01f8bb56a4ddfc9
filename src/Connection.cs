/*
 * Supplies the shared base for device links, plus a plain record of link settings. Received frames
 * wait in a queue that the receive side fills with AddMessage and readers drain with GetMessage or
 * GetLatestMessage, always under a lock on the list. The one-shot timeout timer resends
 * lastSentMessage while msgRetryCounter is above zero and then calls the timeout handler, but only
 * in non-blocking mode. Static helpers map interface names to types and test full device FPN
 * strings. Subclasses supply the opening, closing and sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;

namespace ZENRIVEX
{
	/// <summary>
	/// Holds the settings of one link; the constructor copies each argument into its property with
	/// no checks.
	/// </summary>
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

		/// <summary>
		/// Get_InterfaceName_By_InterfaceType returns this for any type without a name, while an
		/// unknown name maps to InterfaceType.UNKNOWN instead.
		/// </summary>
		public const String UNKNOWN_INTERFACE_NAME = "Unknown";

		//Device FPNs
		public const String DEVICE_FPN_EM100 = "EM100-";
		public const String DEVICE_FPN_EM100_A = "EM100-A";
		public const String DEVICE_FPN_EM100_C = "EM100-C";
		public const String DEVICE_FPN_EM100_F = "EM100-F";
		public const String DEVICE_FPN_EM100_G = "EM100-G";
		public const String DEVICE_FPN_EM100_L = "EM100-L";
		/// <summary>
		/// FPN_Is_TR2 matches only the two full FPNs below, so this bare prefix alone is not a
		/// valid FPN.
		/// </summary>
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
		/// <summary>
		/// Timeout passed again to SendMessage on each retry resend.
		/// </summary>
		protected int lastMsgTimeout;
		/// <summary>
		/// Lowered by one at each timeout; while above zero the last message is resent, and at zero
		/// the timeout handler runs.
		/// </summary>
		protected int msgRetryCounter;
		/// <summary>
		/// Oldest frame first; every add, remove and clear locks on this list.
		/// </summary>
		protected List<object> rxMessageBuffer;
		/// <summary>
		/// The message last taken by GetMessage, or null once the queue was empty or flushed.
		/// </summary>
		public object rxMsgData;
		public object extractedMsgData;
		private ConnectionInteraction connectionInter;
		/// <summary>
		/// What the timeout retry resends; the TR2 terminal also reads it right after a successful
		/// send to learn which frame awaits an answer.
		/// </summary>
		public object lastSentMessage;

		// OBJECT FUNCTIONS
		public Connection()
		{
			rxMessageBuffer = new List<Object>();

			rxMessageHandler = null;
			timeoutHandler = null;

			// AutoReset is false, so each start gives at most one Elapsed, raised on a thread-pool
			// thread rather than the UI thread.
			timeoutTimer = new System.Timers.Timer();
			timeoutTimer.Elapsed += timeoutTimer_Elapsed;
			timeoutTimer.Enabled = false;
			timeoutTimer.AutoReset = false;
			deviceFamily = DeviceFamily.EM100;
			portName = "";
			// portNum and connectionSpeed start at -1 to mark them as not yet set.
			portNum = -1;
			connectionSpeedStr = "";
			connectionSpeed = -1;
			// Non-blocking is what lets a timeout retry or call the timeout handler.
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
		/// <summary>
		/// The retry in timeoutTimer_Elapsed uses the object overload so the exact frame last sent
		/// goes out again.
		/// </summary>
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
				// Stopping the timer before disposing it keeps a pending Elapsed from starting a
				// retry.
				timeoutTimer.Enabled = false;
				timeoutTimer.Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Links without a blocking serial path report failure with empty reply text.
		/// </summary>
		public virtual Boolean Read_Serial_Blocking(string txcmd, out string rxdata, int timeoutMs = 0)
		{
			rxdata = "";
			return false;
		}

		public virtual Boolean Open_Comms_Channel_Blocking()
		{
			return false;
		}

		/// <summary>
		/// Stopping before the timer elapses means neither a retry nor the timeout handler happens.
		/// </summary>
		public void CancelTimeoutTimer()
		{
			timeoutTimer.Enabled = false;
		}

		/// <summary>
		/// Stops the timer first, then drops queued replies so stale frames don't reach the next
		/// reader.
		/// </summary>
		public void CallBackCleanUp()
		{
			CancelTimeoutTimer();
			FlushMessageBuffer();
		}


		/// <summary>
		/// Example: with msgRetryCounter at 1, the first timeout lowers it to 0 and resends; if
		/// that also times out, the handler runs, so the frame went out twice in all. In blocking
		/// mode an elapse only stops the timer.
		/// </summary>
		private void timeoutTimer_Elapsed(object sender, EventArgs e)
		{

			timeoutTimer.Enabled = false;

			if (connectionInteraction == ConnectionInteraction.NON_BLOCKING)
			{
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

		/// <summary>
		/// A string is returned as it is and a UInt32 in decimal; null or any other type gives an
		/// empty string.
		/// </summary>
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

		/// <summary>
		/// Example: a serial point-to-point EM100-A with serial 1234, address 5 on COM3 gives
		/// "EM100-A SerNo 1234 AD5 on COM3"; a TR2 leaves out the address, and a serial bus leaves
		/// out the port.
		/// </summary>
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
					// portNum is cast to UInt16 for the PCAN channel name, so the default -1 would
					// become 65535.
					s = String.Format("{0} SerNo {1} on {2}", deviceType, Get_serialNumber_as_String(), PCANBus.GetShortChannelName((UInt16)this.portNum));
				}
				else
				{
					s = String.Format("{0} SerNo {1} Address {2}", deviceType, Get_serialNumber_as_String(), netAddress.ToString());
				}
			}
			return (s);
		}

		/// <summary>
		/// Only CAN changes the result: a TR2-A or TR2-B FPN gives CAN_TR2, any other FPN plain
		/// CAN; all other interfaces give SERIAL.
		/// </summary>
		public static ConnectionType Get_ConnectionType_By_InterfaceType(InterfaceType interface_type, string device_fpn)
		{
			var conn_type = ConnectionType.SERIAL;

			if (interface_type == InterfaceType.CAN)
			{
				conn_type = FPN_Is_TR2(device_fpn) ? ConnectionType.CAN_TR2 : ConnectionType.CAN;
			}
			return conn_type;
		}

		/// <summary>
		/// Matches are exact and case-sensitive; a null name throws on the first Equals call.
		/// </summary>
		public static InterfaceType Get_InterfaceType_By_InterfaceName(string interface_name)
		{
			var interfType = InterfaceType.UNKNOWN;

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

		/// <summary>
		/// RS485 and CAN count as buses; RS232 and USB-CDC are point-to-point.
		/// </summary>
		public static Boolean IsBus(InterfaceType interfType)
		{
			return interfType == InterfaceType.RS485 || interfType == InterfaceType.CAN;
		}

		//EM100-A specific functions
		public Boolean Is_Connected_To_EM100_A()
		{
			// The EM100 checks compare deviceType with the full FPN, so a bare prefix never
			// matches.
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

		/// <summary>
		/// Only these five full FPNs count as EM100.
		/// </summary>
		public static Boolean FPN_Is_EM100(string fpn)
		{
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
			// Unlike the EM100 checks, this tests deviceFamily rather than deviceType.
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

		/// <summary>
		/// Clears rxMsgData too, so readers see no leftover message after a flush.
		/// </summary>
		public virtual void FlushMessageBuffer()
		{
			lock (rxMessageBuffer)
			{
				rxMessageBuffer.Clear();
				rxMsgData = null;
			}
		}

		/// <summary>
		/// Called by the receiving side; the lock pairs with GetMessage on the reading side.
		/// </summary>
		public void AddMessage(Object o)
		{
			lock (rxMessageBuffer)
			{
				rxMessageBuffer.Add(o);
			}
		}

		public int Get_rxMessageBuffer_Count()
		{
			// Read without the lock, so this is only a snapshot that can change straight away.
			return rxMessageBuffer.Count;
		}

		/// <summary>
		/// Takes the oldest queued message and also leaves it in rxMsgData; returns null when the
		/// queue is empty.
		/// </summary>
		public Object GetMessage()
		{
			rxMsgData = null;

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

		/// <summary>
		/// Example: with A, B and C queued, A and B are dropped and C is returned, leaving the
		/// queue empty.
		/// </summary>
		public Object GetLatestMessage() //Used for reading PVac etc
		{
			lock (rxMessageBuffer)
			{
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

		/// <summary>
		/// Sets both handlers at once; either may be null, which the invoke sites treat as nothing
		/// to call.
		/// </summary>
		public void SetHandlers(MessageHandlerDelegate mh, TimeoutDelegate th)
		{
			rxMessageHandler = mh;
			timeoutHandler = th;
		}

		/// <summary>
		/// Runs the receive handler only when something is queued, passing this connection so the
		/// handler can drain it.
		/// </summary>
		public void Execute_rxMessageHandler()
		{
			if (rxMessageBuffer?.Count > 0)
			{
				rxMessageHandler?.Invoke(this);
			}
		}

		/// <summary>
		/// Unlike the receive side, this calls the handler whether or not anything is queued.
		/// </summary>
		public void Execute_timeoutHandler()
		{
			timeoutHandler?.Invoke(this);
		}

		#endregion Methods

	}

}
