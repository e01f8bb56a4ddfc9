using System;
using System.IO;
using System.Windows.Forms;

namespace ZENRIVEX
{
	/// <summary>
	/// Drives the CAN terminal panel: shows sent and received messages, fills in values read back,
	/// and buffers traffic for the log file.
	/// </summary>
	internal class CANOpenTerminal : IDisposable
	{
	/// <summary>
	/// Buffered log lines are appended to the file at most this often while logging is on.
	/// </summary>
	private const int LOG_WRITE_PERIOD_MS = 3000;
	
		private MainForm owner;
		private Connection device;
		private const uint SDO_RESP_UPLOAD_MASK = 0x40; //upload response service code
		public Timer logTimer;

		public CANOpenTerminal(MainForm mf, CANOpenConnection c)
		{
			owner = mf;
			device = c;
			// Drops messages queued before the terminal existed so they are not shown as new
			// traffic.
			device.FlushMessageBuffer();

			logTimer = new Timer();
			logTimer.Tick += new EventHandler(LogTimer_Tick);
			logTimer.Interval = LOG_WRITE_PERIOD_MS;
			logTimer.Enabled = false;

			EnableDisableReadWriteButton();
			// Starts each terminal with an empty log buffer.
			owner.terminalLogBuffer.Clear();
		}

		#region IDisposable Members
		protected virtual void Dispose(bool disp)
		{
			if (disp) {
				//clean up managed resources
				logTimer.Enabled = false;
				logTimer.Dispose();
			}
			//no point in setting values to null since this object is being destroyed
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		private void LogTimer_Tick(object sender, EventArgs e)
		{
			// Skips opening the file when logging is off or nothing is buffered.
			if (owner.cbCanTermLog.Checked && owner.terminalLogBuffer.Count > 0) {
				DumpCanTerminalDataToLog(owner);
			}
		}

		public void MessageTimeoutHandler(Connection c)
		{
			//nothing to do here - we don't track CANOpen commands, just set a timeout for hiding the messages.
		}

		/// <summary>
		/// Runs on the connection's thread; controls may only be touched on the UI thread, hence
		/// BeginInvoke.
		/// </summary>
		public void ReceivedMessageHandler(Connection c)
		{
			//tell the UI thread to handle this
			owner.BeginInvoke(new MethodInvoker(() => TerminalMessageHandler()));
		}

		public void TerminalMessageHandler()
		{
			//empty the device's message buffer
			CANOpenMsg msg;
			// Drains every queued message in one pass, so one UI callback handles a burst of
			// received messages.
			while ((msg = (CANOpenMsg) device.GetMessage()) != null) {
				AddMessageToTerminal(msg);

				uint specifier = msg.GetSpecifier();
				//if this is a response to an SDO upload message, then fill the Data box with this response.
				if ((specifier & 0xf0) == SDO_RESP_UPLOAD_MASK) {
			
					int bytes;
					// Bit 0 set means the size field in bits 2-3 is valid; otherwise the full 4
					// data bytes are taken.
					if ((specifier & 0x01) != 0) {
						//less than 4 bytes received
						uint n = (specifier & 0x0c) >> 2;
						// Bits 2-3 of the specifier count the unused data bytes, e.g. 0x4B gives n
						// = 2 and 2 bytes, 0x4F gives n = 3 and 1 byte.
						bytes = 4 - (int) n;
					}
					else {
						bytes = 4;
					}

					//For getting floats
					if (owner.lbCanOpenCmds.SelectedItem != null && ((CANopen_Terminal_Item) owner.lbCanOpenCmds.SelectedItem).datatype.Equals(typeof (Single))) {
						// The float is read from data bytes 4-7, whatever size the specifier
						// gives.
						float fval = BitConverter.ToSingle(msg.data, 4);
						owner.tbCanWriteData.Text = fval.ToString();
					}
					// get integer types
					else {
						int retData = (int) msg.GetData(bytes);
						owner.tbCanWriteData.Text = retData.ToString();
					}
				}
			}
		}

		private void AddMessageToTerminal(CANOpenMsg msg)
		{
			System.Text.StringBuilder msgBuilder = new System.Text.StringBuilder(msg.GetCobId().ToString("X3"));
			for (int i = 0; i<msg.data.Length; i++) {
				msgBuilder.Append(string.Format(" {0:X2}", msg.data[i]));
			}

			//Optional data goes in front...   additional optional info goes in the back.
			//Line Number
			string ln = (owner.cbCanTermLineNums.Checked) ? string.Format("{0:00000}: ", (owner.lbCanOpenTerm.Items.Count + 1)) : "";
	
			//Timestamp
			string ts = (owner.cbCanTermTimestamp.Checked) ? DateTime.Now.ToString("[HH:mm:ss.fff] ") : "";

			//Final - addeded to terminal and log buffer
			string termString = $"{ln}{ts}{msgBuilder}";

			//Message specifics... at the end
			if (owner.cbCanopenTermSpecifier.Checked) {
				termString += $"    ({msg.Get_Specifier_As_String()})";
			}
			owner.lbCanOpenTerm.Items.Add(termString);

			//if logging checkbox is checked
			if (owner.cbCanTermLog.Checked) {

				//Append Comma char for CSV output
				if (owner.tbCanTermFileName.Text.Trim().EndsWith(".csv")) {
					// CSV lines use commas instead of the ": " and space separators and log the
					// message itself rather than the display text; the line is already in the list.
					ln = (owner.cbCanTermLineNums.Checked) ? $"{owner.lbCanOpenTerm.Items.Count:00000}," : "";
					ts = (owner.cbCanTermTimestamp.Checked) ? DateTime.Now.ToString("[HH:mm:ss.fff],") : "";
					owner.terminalLogBuffer.Add($"{ln}{ts}{msgBuilder.Replace(' ', ',')}");
				}
				else {
					owner.terminalLogBuffer.Add(termString);
				}
			}

			//scroll display
			owner.lbCanOpenTerm.TopIndex = owner.lbCanOpenTerm.Items.Count - 1;
		}

		public void SendReadMessage()
		{
			if (owner.lbCanOpenCmds.SelectedItem != null) {
				MsgIndex i = (MsgIndex) owner.lbCanOpenCmds.SelectedValue;
				SendMessageByIndex(i);
			}
		}

		public void SendWriteMessage(int data)
		{
			if (owner.lbCanOpenCmds.SelectedItem != null) {
				MsgIndex i = (MsgIndex) owner.lbCanOpenCmds.SelectedValue;
				bool status = device.SendMessage(i, data, CallBackIndex.NONE, 0, 0);
				if (status && owner.cbCanTermShowCmd.Checked) {
					// Only messages the device actually accepted are echoed to the terminal.
					AddMessageToTerminal((CANOpenMsg) device.lastSentMessage);
				}
			}
		}

		public void SendMessageByIndex(MsgIndex idx)
		{
			if (idx != MsgIndex.INVALID_MSG_INDEX) {
				// The estimated response time is passed as the timeout for the reply.
				bool status = device.SendMessage(idx, CallBackIndex.NONE, device.EstimateResponseTime(), 0);
				if (status && owner.cbCanTermShowCmd.Checked) {
					AddMessageToTerminal((CANOpenMsg) device.lastSentMessage);
				}
			}
		}

		public void EnableDisableReadWriteButton() {
			if (owner.lbCanOpenCmds.SelectedItem != null) {
				CANopen_Terminal_Item item = (CANopen_Terminal_Item)owner.lbCanOpenCmds.SelectedItem;
				//if there is a valid index, enable the send/receive buttons
				owner.btnCanTermWrite.Enabled = item.IsWriteable();
				owner.btnCanTermRead.Enabled = item.IsReadable();
			}
			else {
				//if no item is selected, disable the send/receive buttons
				owner.btnCanTermWrite.Enabled = false;
				owner.btnCanTermRead.Enabled = false;
			}
			// The data box is usable only when the selected command is writeable, and it is
			// cleared on every call.
			owner.tbCanWriteData.Enabled = owner.btnCanTermWrite.Enabled;
			owner.tbCanWriteData.Clear();
		}

		public void LogCheckboxChanged()
		{
			//if so, log to filename when the checkbox is initially checked.
			bool nlog = owner.cbCanTermLog.Checked;
			owner.tbCanTermFileName.Enabled = !nlog;
			owner.btnCanTermBrowse.Enabled = !nlog;
			logTimer.Enabled = nlog;

			//Write contents of buffer to logfile
			if (!nlog) {
				// The timer stops when logging is turned off, so whatever is still buffered is
				// written now.
				DumpCanTerminalDataToLog(owner);
			}
		}

		/// <summary>
		/// Appends the buffered lines to the log file; the TR2 CAN terminal shares it, as both
		/// log through the main form's buffer and file name.
		/// </summary>
		internal static void DumpCanTerminalDataToLog(MainForm owner)
		{
			if (string.IsNullOrEmpty(owner.tbCanTermFileName.Text.Trim()))
				return;
			if (owner.terminalLogBuffer.Count <= 0)
				return;
			bool success;

			try {
				using (StreamWriter stream = new StreamWriter(owner.tbCanTermFileName.Text, true)) {
					// Each line is removed only after it is written, so if writing throws, the
					// lines not yet written stay buffered for the next attempt.
					while (owner.terminalLogBuffer.Count > 0) {
						stream.WriteLine(owner.terminalLogBuffer[0]);
						owner.terminalLogBuffer.RemoveAt(0);
					}
				}
				success = true;
			}
			catch {
				success = false;
			}

			if (success) {
				// Only the first successful write is reported, so the status bar is not refreshed
				// every timer period.
				if (owner.terminalLogFirstSuccess) {
					owner.StatusStripNeutral("Terminal log output written OK.");
					owner.terminalLogFirstSuccess = false;
				}
			}
			else {
				owner.StatusStripFail("Terminal log output failed!");
			}
		}

		public void SendManualMessage()
		{
			//parse COB ID from the appropriate textbox.
			if (uint.TryParse(owner.tbCanManualId.Text, System.Globalization.NumberStyles.AllowHexSpecifier, null, out uint id)) {
				//parse data from the appropriate textbox.
				string s = Utils.StringToMessageData(owner.tbCanManualData.Text, out byte[] data, out byte len);
				// An empty result means the data text could not be parsed, and nothing is sent.
				if (!string.IsNullOrEmpty(s)) {
					owner.tbCanManualData.Text = s;
					CANOpenMsg newMsg = new CANOpenMsg(id, data);
					if (device.SendMessage(newMsg, 0, 0)) {
						if (owner.cbCanTermShowCmd.Checked) {
							AddMessageToTerminal((CANOpenMsg) device.lastSentMessage);
						}
						owner.StatusStripNeutral("Message transmission successful.");
					}
					else {
						owner.StatusStripFail("Manual message transmission failed.");
					}
				}
			}
		}
		
	}
}
