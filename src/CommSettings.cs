/*
 * Reads and writes a device's communication settings through a Connection, one request at a time,
 * as a state machine driven by the connection's receive and timeout callbacks. The constructor
 * builds paramsList, where each entry pairs a message index with the form control that shows its
 * value and the label that flags a change, and then starts a read. Every read or write sequence
 * first sends a connection check. It then walks paramsList by messageIdx and sends the next
 * request only after the previous reply is accepted. A completed write can optionally save to NVM,
 * and it always ends by reading every value back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;

namespace ZENRIVEX
{
	public class CommSettings
	{
		/// <summary>
		/// Set by Check_Connection so that, after a successful check, MessageHandler knows whether
		/// to continue with ReadNextValue or WriteNextValue.
		/// </summary>
		private bool reading_params;
		/// <summary>
		/// Set when the address entry is written, so that after the last entry the device is
		/// reopened at the value kept in AD_Address.
		/// </summary>
		private bool AD_changed;
		private int AD_Address;

		/// <summary>
		/// Index into paramsList of the entry whose reply is awaited. It is -1 before the first
		/// request and reaches paramsList.Count when a walk ends.
		/// </summary>
		private int messageIdx;
		private MainForm owner;
		private Button btSend;
		private CheckBox cbSaveToNVM;
		/// <summary>
		/// Decides how MessageHandler interprets each received message and which failure
		/// MessageTimeout reports.
		/// </summary>
		private DeviceAccessState state;
		private readonly List<DeviceDataValue> paramsList;
		/// <summary>
		/// True during the read that follows a write. It suppresses the "successfully read" status
		/// so the write result stays on the status strip.
		/// </summary>
		private bool postWriteReadInProgress;
		public Connection connectedDevice;

		/// <summary>
		/// The pending timeout is cancelled and buffered messages are flushed before this object's
		/// handlers are installed, so the first read starts from an empty queue.
		/// </summary>
		public CommSettings(MainForm mf, Connection c, Button btSend, CheckBox cbSaveToNVM)
		{
			owner = mf;

			this.btSend = btSend;
			this.cbSaveToNVM = cbSaveToNVM;

			connectedDevice = c;
			connectedDevice.CancelTimeoutTimer();
			connectedDevice.FlushMessageBuffer();

			connectedDevice.SetHandlers(ReceivedMessageHandler, MessageTimeoutHandler);

			messageIdx = -1;
			state = DeviceAccessState.IDLE;

			postWriteReadInProgress = false;

			paramsList = new List<DeviceDataValue>();

			// The order of entries added here is the order in which values are read and written.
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

			// The address entry is added last, so every other changed value is written at the old
			// address before the device is reopened at the new one.
			if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
			{
				paramsList.Add(item : new DeviceDataValue(MsgIndex.AD_GET_ADDRESS, owner.udAddress, owner.lbAddressChange));
			}

			// With no entries, no read is started and state stays IDLE.
			if (paramsList.Count > 0)
			{
				StartRead();
			}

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

		/// <summary>
		/// Serial links send the open-device command with the stored net address. Other links ask
		/// for the part number, which MessageHandler checks against the known models.
		/// </summary>
		private void Check_Connection(bool reading_params)
		{
			this.reading_params = reading_params;

			state = DeviceAccessState.CHECK_CONNECTION;

			if (connectedDevice.GetConnectionType() == ConnectionType.SERIAL)
			{
				int sn = (int)connectedDevice.netAddress;
				connectedDevice.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, sn, CallBackIndex.NONE, 100, 1);
			}
			else
			{
				connectedDevice.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE, 100, 1);
			}
		}

		/// <summary>
		/// Skips entries whose display control is hidden, but never skips index 0. For example,
		/// with entry 2 hidden and messageIdx at 1, the loop stops at 3.
		/// </summary>
		private void ReadNextValue()
		{
			do
			{
				messageIdx++;
			} while ((messageIdx < paramsList.Count) && (messageIdx > 0) && (!paramsList[messageIdx].displayComponent.Visible));

			// Once the index passes the last entry, the read is finished: the status is reported
			// and the form re-checks for pending changes.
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

		/// <summary>
		/// Returns false while a read is in progress, so half-read values are never compared. An
		/// entry whose GUI value is invalid keeps its previous hasChanged flag.
		/// </summary>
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
				if (pl.GuiValueIsValid())
				{
					// A change is the GUI value differing from the value last read from the
					// device.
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

		/// <summary>
		/// Sends the entries flagged by ValidateValues in list order, one per acknowledgement.
		/// After the last one it reopens the device if the address changed, then stores to NVM if
		/// the checkbox is ticked. Each of those steps returns, and MessageHandler calls back into
		/// this method when its acknowledgement arrives.
		/// </summary>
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

			if (AD_changed)
			{
				state = DeviceAccessState.WRITING_SERIAL_OP_CMD;
				// Updating netAddress first means the connection check in the later StartRead
				// opens the device at its new address.
				connectedDevice.netAddress = (byte)AD_Address;
				connectedDevice.SendMessage(MsgIndex.OP_SERIAL_OPEN_DEVICE, AD_Address, CallBackIndex.NONE, 100, 1);
				// Cleared so that the reopen runs only once when this method is re-entered after
				// its acknowledgement.
				AD_changed = false;
				return;
			}

			if (cbSaveToNVM.Checked)
			{
				connectedDevice.SendMessage(MsgIndex.WP_WRITE_PARAMS,CallBackIndex.NONE,100,1);
				state = DeviceAccessState.STORING_PARAMS_NVM;
				// The controls stay disabled while the NVM store is pending.
				// Settings_WriteComplete leaves them disabled.
				btSend.Enabled = false;
				cbSaveToNVM.Enabled = false;
				return;
			}

			Settings_WriteComplete();
		}

		/// <summary>
		/// Reports success, then clears and disables the save checkbox. It re-reads all values so
		/// the stored device values match what was written.
		/// </summary>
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
			cbSaveToNVM.Checked = false;
			cbSaveToNVM.Enabled = false;
			(postWriteReadInProgress) = true;
			StartRead();
		}

		private delegate void MsgRxHandler(string data);
		private delegate string MsgTxHandler();

		/// <summary>
		/// Selects the item whose leading number, the text before the first space, equals the
		/// received value. For example, 19200 selects an item whose text starts with "19200 ". It
		/// returns false and leaves the selection unchanged if the data is not an int or no item
		/// matches.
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

		/// <summary>
		/// Fails when the shown text has no numeric prefix.
		/// </summary>
		private bool Read_BR_FromGui(out int br)
		{
			return (Int32.TryParse(owner.cbBaudRate.Text.Split(' ')[0], out br));
		}

		/// <summary>
		/// Skips the first two characters of the reply and parses the rest as the address.
		/// </summary>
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
				owner.cbDuplex.SelectedIndex = dx;
			}
			return (ret);
		}

		private bool Read_DX_FromGui(out int dx)
		{
			// SelectedIndex is sent as the device value, so the order of the combo box items
			// matches the device codes. It is -1 when nothing is selected.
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

		/// <summary>
		/// A reply that starts with the five-character marker has that marker skipped. Any other
		/// reply drops two characters, as the other parsers do.
		/// </summary>
		private bool Write_SYNC_ToGui(string resp, out int sync)
		{
			bool ret;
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

		/// <summary>
		/// Forwarded with BeginInvoke so that MessageTimeout runs on the thread that owns the form.
		/// </summary>
		public void MessageTimeoutHandler(Connection c)
		{
			owner.BeginInvoke(new MethodInvoker(()=>MessageTimeout()));
		}

		public void MessageTimeout()
		{
			// States without a case here, such as IDLE or WRITING_SERIAL_OP_CMD, report nothing.
			// The settings GUI is reset in every state.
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

			owner.Comms_Settings_GUI_Init();
		}

		public void ReceivedMessageHandler(Connection c)
		{
			owner.BeginInvoke(new MethodInvoker(() => MessageHandler()));
		}

		/// <summary>
		/// Drains every queued message. A handled reply can send the next request and change state,
		/// so later messages in the same loop are read under the new state.
		/// </summary>
		public void MessageHandler()
		{
			object rx_data;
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
								// The part number is tested with IsValidEm100Model, so both paths
								// leave a bool in rx_data.
								rx_data = Globals.IsValidEm100Model(Convert.ToInt32(connectedDevice.ExtractMessageData(MsgIndex.FPN_GET_OK, rx_data)));
							}

							// Anything that is not a bool, including null, counts as a failed
							// check. In that case the timeout is not cancelled.
							var connect_ok = false;
							if (rx_data != null)
							{
								if (rx_data.GetType() == typeof(bool))
								{
									connect_ok = (bool)rx_data;
								}
							}

							if (connect_ok)
							{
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
							// A rejected reply for entry 0 is ignored without a message, while
							// later entries report an error. In both cases the timer keeps
							// running.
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
							// Replies that are not a write acknowledgement for the current entry
							// are ignored, and the timeout stays armed.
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

		/// <summary>
		/// Only enables groups. Nothing here disables them.
		/// </summary>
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
}
