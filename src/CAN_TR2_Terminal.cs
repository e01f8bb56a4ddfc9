using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZENRIVEX
{
	/// <summary>
	/// Drives the CAN terminal panel for a TR2: sends reads (RTR), writes and executes from the
	/// command list, shortcuts and manual frames, shows the traffic and buffers it for the log file.
	/// </summary>
	internal class CAN_TR2_Terminal : IDisposable
	{
	/// <summary>
	/// Buffered log lines are appended to the file at most this often while logging is on.
	/// </summary>
	private const int LOG_WRITE_PERIOD_MS = 3000;

		private MainForm owner;
		private Connection device;
		// The last frame sent that still waits for its answer; null when nothing is outstanding.
		private CANMsg_TR2 pending;
		public Timer logTimer;

		public CAN_TR2_Terminal(MainForm mf, CANConnectionTR2 c)
		{
			owner = mf;
			device = c;
			device.FlushMessageBuffer();

			logTimer = new Timer();
			logTimer.Tick += new EventHandler(LogTimer_Tick);
			logTimer.Interval = LOG_WRITE_PERIOD_MS;
			logTimer.Enabled = false;

			EnableDisableReadWriteButtons();
			owner.terminalLogBuffer.Clear();
		}

		#region IDisposable Members
		protected virtual void Dispose(bool disp)
		{
			if (disp) {
				logTimer.Enabled = false;
				logTimer.Dispose();
			}
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		private void LogTimer_Tick(object sender, EventArgs e)
		{
			if (owner.cbCanTermLog.Checked && owner.terminalLogBuffer.Count > 0) {
				CANOpenTerminal.DumpCanTerminalDataToLog(owner);
			}
		}

		/// <summary>
		/// Runs on the connection's timer thread when a frame got no answer in time.
		/// </summary>
		public void MessageTimeoutHandler(Connection c)
		{
			owner.BeginInvoke(new MethodInvoker(() => {
				// An answer queued on the UI thread before this call has already cleared pending.
				if (pending != null) {
					owner.StatusStripFail($"No response to message {pending.msgId:X8}");
					pending = null;
				}
			}));
		}

		/// <summary>
		/// Runs on the connection's read thread; controls may only be touched on the UI thread.
		/// </summary>
		public void ReceivedMessageHandler(Connection c)
		{
			owner.BeginInvoke(new MethodInvoker(() => TerminalMessageHandler()));
		}

		private void TerminalMessageHandler()
		{
			CANMsg_TR2 msg;
			while ((msg = (CANMsg_TR2) device.GetMessage()) != null) {
				AddMessageToTerminal(msg);

				// A read is answered on its own ID; a write or execute by the status frame.
				if (pending != null && msg.msgId == (pending.RTRbit ? pending.msgId : (uint) CAN_ID.IS_CAN_STATUS)) {
					device.CancelTimeoutTimer();
					if (!pending.RTRbit) {
						if (msg.IS_IsAck()) {
							owner.StatusStripSuccess("Command acknowledged.");
						}
						else {
							owner.StatusStripFail("Command not acknowledged!");
						}
					}
					pending = null;
				}
			}
		}

		private void AddMessageToTerminal(CANMsg_TR2 msg)
		{
			// [MSG ID] D0 .. D7, or RTR for a remote request, which carries no data.
			List<string> fields = new List<string> { msg.msgId.ToString("X8") };
			if (msg.RTRbit) {
				fields.Add("RTR");
			}
			else {
				for (int i = 0; i < msg.nofbytes; i++) {
					fields.Add(msg.data[i].ToString("X2"));
				}
			}

			string ln = (owner.cbCanTermLineNums.Checked) ? string.Format("{0:00000}: ", (owner.lbCanOpenTerm.Items.Count + 1)) : "";
			string ts = (owner.cbCanTermTimestamp.Checked) ? DateTime.Now.ToString("[HH:mm:ss.fff] ") : "";
			string termString = $"{ln}{ts}{string.Join(" ", fields)}";
			owner.lbCanOpenTerm.Items.Add(termString);

			if (owner.cbCanTermLog.Checked) {
				if (owner.tbCanTermFileName.Text.Trim().EndsWith(".csv")) {
					ln = (owner.cbCanTermLineNums.Checked) ? $"{owner.lbCanOpenTerm.Items.Count:00000}," : "";
					ts = (owner.cbCanTermTimestamp.Checked) ? DateTime.Now.ToString("[HH:mm:ss.fff],") : "";
					owner.terminalLogBuffer.Add($"{ln}{ts}{string.Join(",", fields)}");
				}
				else {
					owner.terminalLogBuffer.Add(termString);
				}
			}

			owner.lbCanOpenTerm.TopIndex = owner.lbCanOpenTerm.Items.Count - 1;
		}

		/// <summary>
		/// Records a frame that went out as waiting for its answer and echoes it when asked to.
		/// </summary>
		private bool Sent(bool status)
		{
			if (status) {
				pending = (CANMsg_TR2) device.lastSentMessage;
				if (owner.cbCanTermShowCmd.Checked) {
					AddMessageToTerminal(pending);
				}
			}
			return status;
		}

		public void SendReadMessage()
		{
			if (owner.lbCanOpenCmds.SelectedItem != null) {
				SendMessageByIndex(((CAN_TR2_Terminal_Item) owner.lbCanOpenCmds.SelectedItem).msgIndex);
			}
		}

		/// <summary>
		/// Sends the selected write with data, or the selected execute (data ignored).
		/// </summary>
		public void SendWriteMessage(int data)
		{
			if (owner.lbCanOpenCmds.SelectedItem != null) {
				MsgIndex i = ((CAN_TR2_Terminal_Item) owner.lbCanOpenCmds.SelectedItem).msgIndex;
				Sent(device.SendMessage(i, data, CallBackIndex.NONE, device.EstimateResponseTime(), 0));
			}
		}

		/// <summary>
		/// Without data an index builds its read (RTR) frame, or its frame for an execute.
		/// </summary>
		public void SendMessageByIndex(MsgIndex idx)
		{
			if (idx != MsgIndex.INVALID_MSG_INDEX) {
				Sent(device.SendMessage(idx, CallBackIndex.NONE, device.EstimateResponseTime(), 0));
			}
		}

		public void EnableDisableReadWriteButtons()
		{
			if (owner.lbCanOpenCmds.SelectedItem != null) {
				CAN_TR2_Terminal_Item item = (CAN_TR2_Terminal_Item) owner.lbCanOpenCmds.SelectedItem;
				owner.btnCanTermRead.Enabled = item.IsReadCommand();
				// Executes go out through the Write button, with no data.
				owner.btnCanTermWrite.Enabled = !item.IsReadCommand();
				owner.tbCanWriteData.Enabled = item.IsWriteCommand();
			}
			else {
				owner.btnCanTermWrite.Enabled = false;
				owner.btnCanTermRead.Enabled = false;
				owner.tbCanWriteData.Enabled = false;
			}
			owner.tbCanWriteData.Clear();
		}

		public void LogCheckboxChanged()
		{
			bool nlog = owner.cbCanTermLog.Checked;
			owner.tbCanTermFileName.Enabled = !nlog;
			owner.btnCanTermBrowse.Enabled = !nlog;
			logTimer.Enabled = nlog;

			if (!nlog) {
				CANOpenTerminal.DumpCanTerminalDataToLog(owner);
			}
		}

		/// <summary>
		/// Sends the frame typed in the manual box: hex ID, hex data (empty for an execute or a
		/// remote request) and the RTR tick. For an RTR frame the data count is the length asked for.
		/// </summary>
		public void SendManualMessage()
		{
			if (uint.TryParse(owner.tbCanManualId.Text, System.Globalization.NumberStyles.AllowHexSpecifier, null, out uint id)) {
				byte[] data = new byte[CANMsg_TR2.MAXDATA];
				byte len = 0;
				if (owner.tbCanManualData.Text.Trim().Length > 0) {
					string s = Utils.StringToMessageData(owner.tbCanManualData.Text, out data, out len);
					if (string.IsNullOrEmpty(s)) {
						return;
					}
					owner.tbCanManualData.Text = s;
				}
				CANMsg_TR2 newMsg = new CANMsg_TR2(id, data, owner.ckbCanManualRTR.Checked) { nofbytes = len };
				if (Sent(device.SendMessage(newMsg, device.EstimateResponseTime(), 0))) {
					owner.StatusStripNeutral("Message transmission successful.");
				}
				else {
					owner.StatusStripFail("Manual message transmission failed.");
				}
			}
		}
	}
}
