using System;
using System.Windows.Forms;

namespace ZENRIVEX {

	public class DeviceDataValue {

		#region EM100 Callback types

		public delegate bool GuiReadDelegate(out int value);
		public delegate bool GuiWriteDelegate(Connection c, out int value);

		#endregion EM100 Callback types

		#region Public vars

		public const string CAN_SPOOF_PREFIX = "!£$%^";

		public String commandStr;
		public String responsePrefix;
		public int dataStartPos;
		public String responseData;
		public MsgIndex msgIndex;               /* Tagged with this message index */
		public int deviceValue;
		public int currentValue;
		public Control displayComponent;
		public Control changeComponent;
		public bool isWritable;
		public bool hasChanged;
		public int maxValidValue;
		public int minValidValue;
		public GuiWriteDelegate guiWriteCallback;	// Used for data read from device where special processing must take place
		public GuiReadDelegate guiReadCallback;		// Used for data returned from GUI where special processing must take place
		#endregion Public vars

		#region Constructors

		public DeviceDataValue() {

			commandStr = "";
			responsePrefix = "";
			dataStartPos = 1;
			responseData = "";
			deviceValue = int.MinValue;
			currentValue = int.MinValue;
			displayComponent = null;
			changeComponent = null;
			isWritable = true;
			hasChanged = false;
			minValidValue = int.MinValue;
			maxValidValue = int.MaxValue;
			guiWriteCallback = null;
			guiReadCallback = null;
		}

		public DeviceDataValue(MsgIndex idx, Control dispComp, Control changeComp) : this() {

			msgIndex = idx;
			displayComponent = dispComp;
			changeComponent = changeComp;
		}

		public DeviceDataValue(MsgIndex idx, Control dispComp) : this() {

			msgIndex = idx;
			displayComponent = dispComp;
			isWritable = false;
		}

		public DeviceDataValue(MsgIndex idx, Control dispComp, GuiWriteDelegate rxCb) : this() {

			msgIndex = idx;
			displayComponent = dispComp;
			guiWriteCallback = rxCb;
			isWritable = false;
		}

		public DeviceDataValue(MsgIndex idx, Control dispComp, Control changeComp, int minVal, int maxVal) : this() {

			msgIndex = idx;
			displayComponent = dispComp;
			changeComponent = changeComp;
			minValidValue = minVal;
			maxValidValue = maxVal;
		}

		public DeviceDataValue(MsgIndex idx, Control dispComp, Control changeComp, GuiWriteDelegate rxCb, GuiReadDelegate txCb) : this(idx, dispComp, changeComp, int.MinValue, int.MaxValue) {

			guiWriteCallback = rxCb;
			guiReadCallback = txCb;
		}

		/// <summary>
		/// Bounds are set after the chained constructor so they override its full-range defaults.
		/// </summary>
		public DeviceDataValue(MsgIndex idx, Control dispComp, Control changeComp, int minVal, int maxVal, GuiWriteDelegate rxCb, GuiReadDelegate txCb) : this(idx, dispComp, changeComp, int.MinValue, int.MaxValue) {

			guiWriteCallback = rxCb;
			guiReadCallback = txCb;
			minValidValue = minVal;
			maxValidValue = maxVal;
		}

		#endregion Constructors

		#region Methods

		public bool ProcessReceivedData(object response, Connection c) {
			bool retBool = false;

			var val = c.ExtractMessageData( msgIndex, response);
			if (val != null) {

				// A callback takes the data in whatever form it has, so retBool is set without
				// checking the type.
				if (guiWriteCallback!=null) {	// Cannot directly convert the data before passing to callback
					retBool = true;
				} else if (val is Int32) {
					deviceValue = (int)val;
					retBool = true;
				} else if (val is UInt32) {
					UInt32 temp_device = (UInt32)val;
					// A UInt32 above int.MaxValue wraps negative in this cast; 4294967295 becomes
					// -1.
					deviceValue = (int)temp_device;
					retBool = true;
				}

				if (retBool) {
					if (guiWriteCallback==null) {		// IF NULL = default update GUI ctrl component with data processed above
						if (displayComponent as NumericUpDown!=null) {
							(displayComponent as NumericUpDown).Value = (decimal)deviceValue;
						} else if (displayComponent as ComboBox != null) {
							ComboBox combo = (displayComponent as ComboBox);
							// An index outside the combo's item list is rejected, leaving the
							// selection as it was and returning false. An index of -1 clears
							// the selection.
							if (deviceValue >= -1 && deviceValue < combo.Items.Count) {
								combo.SelectedIndex = deviceValue;
							} else {
								retBool = false;
							}
						} else if (displayComponent as CheckBox != null) {
							(displayComponent as CheckBox).Checked = (deviceValue==0) ? false : true;
						} else {								// Default to text box
							displayComponent.Text = deviceValue.ToString();
						}
					} else {						// ELSE try and pass the callback the data pointer, but it may have changed type!
						retBool = guiWriteCallback(c, out deviceValue);
					}
					// A successful read replaces any pending user edit and hides the change
					// marker.
					hasChanged = false;				// Forgets writes
					changeComponent?.Hide();
				}
			}
			return retBool;
		}

		public bool GuiValueIsValid() {
			bool retBool;

			if (guiReadCallback==null) {				// Check for a special block of code that will return Val, Prefix, data if valid
				if (displayComponent as NumericUpDown != null) {
					currentValue = Convert.ToInt32((displayComponent as NumericUpDown).Value);

					// Range is inclusive; with the default bounds any int passes.
					retBool = (currentValue >= minValidValue && currentValue <= maxValidValue) ? true : false;
				} else if (displayComponent as ComboBox != null) {
					// SelectedIndex is -1 when nothing is selected, which passes only if
					// minValidValue allows it.
					currentValue = (displayComponent as ComboBox).SelectedIndex;

					retBool = (currentValue >= minValidValue && currentValue <= maxValidValue) ? true : false;
				} else if (displayComponent as CheckBox != null) {
					currentValue = ((displayComponent as CheckBox).Checked) ? 1 : 0;
					retBool = true;
				} else {
					// Text is parsed with the GUI culture and the Number style, so thousands
					// separators and a sign are accepted; decimals fail the parse.
					retBool = Int32.TryParse(displayComponent.Text, System.Globalization.NumberStyles.Number, ZENRIVEX.GuiCulture, out currentValue ) && (currentValue >= minValidValue && currentValue <= maxValidValue);
				}
			} else {										// The super hacker override code block
				// Replaces both the control read and the range check; the callback alone decides
				// validity.
				retBool = guiReadCallback(out currentValue);
			}
			return retBool;
		}

		#endregion Methods
	}
}
