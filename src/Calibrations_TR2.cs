/*
 * Drives the calibration and settings page for a TR2 device as one state machine held in calState.
 * Two inputs move it forward: ticks of a Windows Forms timer, and device replies or timeouts that
 * the connection reports and that are queued onto the UI thread. Construction builds calsList,
 * which pairs each message index with its form controls and conversion delegates. The first tick
 * checks the connection and reads every entry in list order, then starts a 200 ms polling cycle of
 * net weight, gross weight, status, ADC sample and tilt axes. Writing sends changed writable
 * entries after a password message, optionally stores them to NVM, and on success re-reads
 * everything; zero and gain calibration are short password-first sequences that return to polling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZENRIVEX
{
    /// <summary>
    /// Owns the polling timer, which Dispose releases. Each step overwrites calState, so a reply is
    /// always interpreted by whichever sequence set the state last.
    /// </summary>
    class Calibrations_TR2 : IDisposable
    {
        /// <summary>
        /// The state machine advances only when CalMessageHandler or MessageTimeout runs, and the
        /// two public handler methods below queue those onto the UI thread.
        /// </summary>
        public Connection device;
        /// <summary>
        /// Set by Check_Connection and read when the FPN_GET_OK reply arrives, to decide whether a
        /// successful check continues into reading or into writing.
        /// </summary>
        private bool reading_params;
        /// <summary>
        /// Position in calsList of the entry being read or written. It is -1 before a pass because
        /// both ReadNextCalibrationValue and GetNextCalDataWriteIndex increment before use;
        /// reaching calsList.Count marks the end of a pass.
        /// </summary>
        private int calMessageIdx;
        private MainForm owner;
        private Timer gpTimer;
        /// <summary>
        /// Order matters: a read pass walks it front to back, and a write pass sends changed
        /// entries in the same order.
        /// </summary>
        private readonly List<DeviceDataValue> calsList;
        /// <summary>
        /// True during the re-read that follows a successful write. It keeps the "Wait ..." and
        /// "Settings successfully read." messages from replacing the write-success message, and it
        /// is cleared when that read finishes.
        /// </summary>
        private bool postWriteReadInProgress;

        /// <summary>
        /// These four boxes are created here, not taken from the form. On CAN connections each
        /// holds one 8-character slice of the user-data text, so the four UD messages can be read
        /// and written separately.
        /// </summary>
        private TextBox tb_ud1;
        private TextBox tb_ud2;
        private TextBox tb_ud3;
        private TextBox tb_ud4;

        /// <summary>
        /// Parallel to ns2_speed: index i of this array is the prescaler for enum member i, so a
        /// combo-box index doubles as an array index. It has seven entries, matching MAX = 7.
        /// </summary>
        private short[] ns2_prescaler_values = new short[] { 200, 80, 32, 16, 8, 5, 4 };
        /// <summary>
        /// MAX is both the count of real speeds and the combo index used for a prescaler that is
        /// not in the table.
        /// </summary>
        private enum ns2_speed
        {
            _20KBit = 0,
            _50KBit,
            _125KBit,
            _250KBit,
            _500KBit,
            _800KBit,
            _1000KBit,
            MAX
        }

        /// <summary>
        /// Timer ticks act only on INIT, CHECK_CONNECTION_FOR_POLLING and POLL_GN_NET_WEIGHT.
        /// Replies are dispatched in every state except INIT and IDLE, where they are drained and
        /// dropped.
        /// </summary>
        public enum CalibrationState
        {
            INIT,
            IDLE,

            CHECK_CONNECTION,
            CHECK_CONNECTION_FOR_POLLING,
            READING_DATA,
            SENDING_PASSWORD,
            WRITING_DATA,
            STORING_DATA_NVM_TAC,
            STORING_DATA_NVM,

            CAL_ZERO_OPENING,
            CAL_ZERO,
            UPDATE_ZC,

            CAL_GAIN_OPENING,
            CAL_GAIN_WEIGHT,
            CAL_GAIN,
            UPDATE_GC,

            POLL_GN_NET_WEIGHT,
            POLL_GS_ADC_SAMPLE,
            POLL_GG_GROSS_WEIGHT,
            POLL_IS_STATUS,
            POLL_CURRENT_XYZ,
        }

        public CalibrationState calState;

        /// <summary>
        /// When false, StartPollingWeight returns without starting the cycle and leaves calState as
        /// the caller set it.
        /// </summary>
        bool poll_enable = true;

        private delegate void CalMsgRxHandler(string data);
        private delegate string CalMsgTxHandler();

        /// <summary>
        /// Cancelling the pending timeout and flushing buffered replies keeps earlier traffic from
        /// being taken as the answer to this object's first request. The timer starts at 5 ms in
        /// INIT, so the first read begins on the UI thread almost as soon as construction returns.
        /// </summary>
        public Calibrations_TR2(MainForm mf, Connection c)
        {
            owner = mf;

            device = c;
            device.CancelTimeoutTimer();
            device.FlushMessageBuffer();

            gpTimer = new Timer();
            gpTimer.Tick += gpTimer_Tick;
            gpTimer.Interval = 5;
            gpTimer.Enabled = true;

            calMessageIdx = -1;
            calState = CalibrationState.INIT;
            postWriteReadInProgress = false;

            tb_ud1 = new TextBox();
            tb_ud2 = new TextBox();
            tb_ud3 = new TextBox();
            tb_ud4 = new TextBox();

            // Calibration/Settings List

            calsList = new List<DeviceDataValue>();
            // Entries built with Min/Max bounds are plain integer settings. Entries built with
            // delegates convert between device value and control themselves. Entries built with
            // only a writer delegate (TC, ZC, GC) or only a control (CE) get no change label.
            calsList.Add(new DeviceDataValue(MsgIndex.FL_GET_SET_FILTER_SETTING,
                              owner.cmbFL_TR2,
                              owner.lbFLchange_TR2,
                              TR2_Param.FL.Min_ToInt32(),
                              TR2_Param.FL.Max_ToInt32()));
            calsList.Add(new DeviceDataValue(MsgIndex.UR_GET_SET_UPDATE_RATE,
                              owner.tbUR_TR2,
                              owner.lbURchange_TR2,
                              TR2_Param.UR.Min_ToInt32(),
                              TR2_Param.UR.Max_ToInt32()));
            calsList.Add(new DeviceDataValue(MsgIndex.NR_GET_SET_NO_MOTION_RANGE,
                              owner.tbNR_TR2,
                              owner.lbNRchange_TR2,
                              TR2_Param.NR.Min_ToInt32(),
                              TR2_Param.NR.Max_ToInt32()));
            calsList.Add(new DeviceDataValue(MsgIndex.NT_GET_SET_NO_MOTION_TIME,
                              owner.tbNT_TR2,
                              owner.lbNTchange_TR2,
                              TR2_Param.NT.Min_ToInt32(),
                              TR2_Param.NT.Max_ToInt32()));
            calsList.Add(new DeviceDataValue(MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE,
                              owner.tbZI_TR2,
                              owner.lbZIchange_TR2,
                              TR2_Param.ZI.Min_ToInt32(),
                              TR2_Param.ZI.Max_ToInt32()));
            calsList.Add(new DeviceDataValue(MsgIndex.ZR_GET_SET_ZERO_RANGE,
                              owner.tbZR_TR2,
                              owner.lbZRchange_TR2,
                              TR2_Param.ZR.Min_ToInt32(),
                              TR2_Param.ZR.Max_ToInt32()));
            calsList.Add(new DeviceDataValue(MsgIndex.ZT_GET_SET_ZERO_TRACKING,
                              owner.tbZT_TR2,
                              owner.lbZTchange_TR2,
                              TR2_Param.ZT.Min_ToInt32(),
                              TR2_Param.ZT.Max_ToInt32()));
            calsList.Add(new DeviceDataValue(MsgIndex.CI_GET_SET_MIN_VALUE,
                              owner.tbCI_TR2,
                              owner.lbCIchange_TR2,
                              TR2_Param.CI.Min_ToInt32(),
                              TR2_Param.CI.Max_ToInt32()));
            calsList.Add(new DeviceDataValue(MsgIndex.CM_GET_SET_MAX_VALUE,
                              owner.tbCM_TR2,
                              owner.lbCMchange_TR2,
                              TR2_Param.CM.Min_ToInt32(),
                              TR2_Param.CM.Max_ToInt32()));
            // With a null change label, a changed calibration weight still counts toward
            // ValidateCalibrationValues' result but does not light the form's global change
            // indicator.
            calsList.Add(new DeviceDataValue(MsgIndex.CW_GET_SET_CAL_WEIGHT,
                              owner.tbCW_TR2,
                              null,
                              TR2_Param.CW.Min_ToInt32(),
                              TR2_Param.CW.Max_ToInt32()));
            calsList.Add(new DeviceDataValue(MsgIndex.TC_GET_TILT_SENSOR_BASELINE_XYZ,
                              owner.tbTC_TR2,
                              WriteTCvalToGui));
            calsList.Add(new DeviceDataValue(MsgIndex.GF_GET_SET_GRAVITY_AT_CAL_SITE,
                              owner.tbGF_TR2,
                              owner.lbGFchange_TR2,
                              WriteGFvalToGui,
                              ReadGFvalFromGui));
            calsList.Add(new DeviceDataValue(MsgIndex.GV_GET_SET_GRAVITY_AT_CURRENT_SITE,
                              owner.tbGV_TR2,
                              owner.lbGVchange_TR2,
                              WriteGVvalToGui,
                              ReadGVvalFromGui));
            // No GUI reader is given. On write, the checkbox state picks one of two commands in
            // WriteNexCalibrationValue instead of a value being sent.
            calsList.Add(new DeviceDataValue(MsgIndex.EG_DG_IS_GRAVITY_COMP,
                              owner.ckbEGDG_TR2,
                              owner.lbGravCompChange_TR2,
                              WriteGravCompToGui,
                              null));
            calsList.Add(new DeviceDataValue(MsgIndex.LC_GET_SET_LOADCELL_MIN_CURRENT,
                              owner.tbLC_TR2,
                              owner.lbLCchange_TR2,
                              TR2_Param.LC.Min_ToInt32(),
                              TR2_Param.LC.Max_ToInt32()));
            calsList.Add(new DeviceDataValue(MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED,
                              owner.cmbNS2_TR2,
                              owner.lbNS2change_TR2,
                              Write_NS2_ToGui,
                              Read_NS2_FromGui));
            // On CAN, user data travels as four separate messages backed by tb_ud1 to tb_ud4;
            // other connections use one message backed by the form's text box. This gives 23
            // entries on CAN and 20 otherwise.
            if (device.GetConnectionType() == ConnectionType.CAN_TR2)
            {
                calsList.Add(new DeviceDataValue(MsgIndex.UD_GET_SET_USER_DATA,
                                  tb_ud1,
                                  owner.lbUD1change_TR2,
                                  Write_UD_ToGui,
                                  Read_UD1_FromGui));
                calsList.Add(new DeviceDataValue(MsgIndex.UD_GET_SET_USER_DATA2,
                                  tb_ud2,
                                  owner.lbUD2change_TR2,
                                  Write_UD_ToGui,
                                  Read_UD2_FromGui));
                calsList.Add(new DeviceDataValue(MsgIndex.UD_GET_SET_USER_DATA3,
                                  tb_ud3,
                                  owner.lbUD3change_TR2,
                                  Write_UD_ToGui,
                                  Read_UD3_FromGui));
                calsList.Add(new DeviceDataValue(MsgIndex.UD_GET_SET_USER_DATA4,
                                  tb_ud4,
                                  owner.lbUDchange_TR2,
                                  Write_UD_ToGui,
                                  Read_UD4_FromGui));
            }
            else
            {
                calsList.Add(new DeviceDataValue(MsgIndex.UD_GET_SET_USER_DATA,
                                  owner.mtbUD_TR2,
                                  owner.lbUDchange_TR2,
                                  Write_UD_ToGui,
                                  Read_UD_FromGui));
            }
            calsList.Add(new DeviceDataValue(MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL,
                              owner.tbZC_TR2,
                              WriteZCvalToGui));
            calsList.Add(new DeviceDataValue(MsgIndex.GC_GET_ADC_FOR_GAIN_CAL,
                              owner.tbGC_TR2,
                              WriteGCvalToGui));
            calsList.Add(new DeviceDataValue(MsgIndex.CE_GET_SET_TAC_VAL,
                              owner.tbCE_TR2));
        }

        /// <summary>
        /// On CAN, each of the four replies fills its own slice box, and the fourth also rebuilds
        /// the form text from all four, so the full text appears once the last slice in list order
        /// arrives. ud is the text's hash, the same hash the Read_UD*_FromGui methods compute, so
        /// equal text gives equal values. A non-string payload clears the form text, and the method
        /// returns true in every case.
        /// </summary>
        bool Write_UD_ToGui(Connection c, out int ud)
        {
            ud = 0;

            if (c.extractedMsgData is string)
            {
                if (c.GetConnectionType() == ConnectionType.CAN_TR2)
                {
                    switch (c.msgIndex)
                    {
                        case MsgIndex.UD_GET_SET_USER_DATA:
                            tb_ud1.Text = (string)c.extractedMsgData;
                            ud = tb_ud1.Text.GetHashCode();
                            break;
                        case MsgIndex.UD_GET_SET_USER_DATA2:
                            tb_ud2.Text = (string)c.extractedMsgData;
                            ud = tb_ud2.Text.GetHashCode();
                            break;
                        case MsgIndex.UD_GET_SET_USER_DATA3:
                            tb_ud3.Text = (string)c.extractedMsgData;
                            ud = tb_ud3.Text.GetHashCode();
                            break;
                        case MsgIndex.UD_GET_SET_USER_DATA4:
                            tb_ud4.Text = (string)c.extractedMsgData;
                            ud = tb_ud4.Text.GetHashCode();

                            owner.mtbUD_TR2.Text = tb_ud1.Text + tb_ud2.Text + tb_ud3.Text + tb_ud4.Text;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    string temp = (string)c.extractedMsgData;
                    owner.mtbUD_TR2.Text = temp;
                    ud = owner.mtbUD_TR2.Text.GetHashCode();
                }
            }
            else
            {
                owner.mtbUD_TR2.Text = "";
            }

            return true;
        }

        /// <summary>
        /// Splits the form's user-data text into consecutive 8-character slices for the four CAN
        /// messages. For example, a 20-character text gives slice 1 = characters 0-7, slice 2 =
        /// 8-15, slice 3 = 16-19 and an empty slice 4; characters past 32 are not copied. It does
        /// nothing on non-CAN connections, and an empty text leaves all four slices cleared.
        /// </summary>
        public void Populate_tb_udx()
        {
            if (device.GetConnectionType() != ConnectionType.CAN_TR2)
                return;

            tb_ud1.Clear();
            tb_ud2.Clear();
            tb_ud3.Clear();
            tb_ud4.Clear();

            int rem_len;
            if (owner.mtbUD_TR2.Text.Length > 0)
            {
                rem_len = owner.mtbUD_TR2.Text.Length > 8 ? 8 : owner.mtbUD_TR2.Text.Length;
                tb_ud1.Text = owner.mtbUD_TR2.Text.Substring(0, rem_len);
            }
            else return;

            if (owner.mtbUD_TR2.Text.Length > 8)
            {
                // rem_len is 8 for a full slice, or the remainder when the text ends inside this
                // slice. The Length guard above keeps Substring's start index inside the text.
                rem_len = owner.mtbUD_TR2.Text.Length > 16 ? 8 : owner.mtbUD_TR2.Text.Length - 8;
                tb_ud2.Text = owner.mtbUD_TR2.Text.Substring(8, rem_len);
            }
            if (owner.mtbUD_TR2.Text.Length > 16)
            {
                rem_len = owner.mtbUD_TR2.Text.Length > 24 ? 8 : owner.mtbUD_TR2.Text.Length - 16;
                tb_ud3.Text = owner.mtbUD_TR2.Text.Substring(16, rem_len);
            }
            if (owner.mtbUD_TR2.Text.Length > 24)
            {
                rem_len = owner.mtbUD_TR2.Text.Length > 32 ? 8 : owner.mtbUD_TR2.Text.Length - 24;
                tb_ud4.Text = owner.mtbUD_TR2.Text.Substring(24, rem_len);
            }
        }

        /// <summary>
        /// This and the four slice readers report the text's hash and always return true.
        /// </summary>
        bool Read_UD_FromGui(out int ud)
        {
            ud = owner.mtbUD_TR2.Text.GetHashCode();
            return true;
        }

        bool Read_UD1_FromGui(out int ud)
        {
            ud = tb_ud1.Text.GetHashCode();
            return true;
        }

        bool Read_UD2_FromGui(out int ud)
        {
            ud = tb_ud2.Text.GetHashCode();
            return true;
        }

        bool Read_UD3_FromGui(out int ud)
        {
            ud = tb_ud3.Text.GetHashCode();
            return true;
        }

        bool Read_UD4_FromGui(out int ud)
        {
            ud = tb_ud4.Text.GetHashCode();
            return true;
        }

        /// <summary>
        /// Maps a prescaler reported by the device back to a combo index by searching the table;
        /// for example, 16 sits at index 3, so _250KBit is selected. A value missing from the table
        /// selects index MAX (7) and returns false. A non-int payload leaves the combo unchanged
        /// and returns false, while any int payload leaves the raw prescaler in ns2.
        /// </summary>
        bool Write_NS2_ToGui(Connection c, out int ns2)
        {
            bool ok = false;
            ns2 = 0;

            if (c.extractedMsgData is int)
            {
                ns2 = (int)c.extractedMsgData;

                int idx = 0;
                ok = false;
                foreach (short val in ns2_prescaler_values)
                {
                    if (val == ns2)
                    {
                        owner.cmbNS2_TR2.SelectedIndex = idx;
                        ok = true;
                        break;
                    }
                    idx++;
                }
                if (!ok)
                {
                    owner.cmbNS2_TR2.SelectedIndex = (int)ns2_speed.MAX;
                }
            }

            return ok;
        }

        /// <summary>
        /// The inverse lookup: combo index 4 gives prescaler 8. No selection (-1) or the MAX index
        /// yields 0, and the method still returns true.
        /// </summary>
        bool Read_NS2_FromGui(out int ns2)
        {
            int temp = owner.cmbNS2_TR2.SelectedIndex;
            if (temp < 0 || temp >= (int)ns2_speed.MAX)
            {
                ns2 = 0;
            }
            else
            {
                ns2 = ns2_prescaler_values[temp];
            }
            return true;
        }

        /// <summary>
        /// Last decoded gravity-compensation state; reset to false on every reply before decoding.
        /// </summary>
        bool is_grav_comp_enabled;
        /// <summary>
        /// Only bit 0x10 of the status flags is used. For example, flags 0x13 have that bit set,
        /// giving 1 and enabling the gravity settings group, while 0x0F gives 0. A non-uint payload
        /// unchecks the box, disables the group and returns false.
        /// </summary>
        bool WriteGravCompToGui(Connection c, out int grav_comp_enabled_flag)
        {
            bool ok = false;
            grav_comp_enabled_flag = 0;
            is_grav_comp_enabled = false;

            if (c.extractedMsgData is uint)
            {
                uint flags = (uint)c.extractedMsgData;
                is_grav_comp_enabled = (flags & 0x10) == 0x10;
                grav_comp_enabled_flag = is_grav_comp_enabled ? 1 : 0;
                ok = true;
            }

            owner.ckbEGDG_TR2.Checked = is_grav_comp_enabled;
            owner.gbGravitySettingsTR2.Enabled = is_grav_comp_enabled;

            return ok;
        }

        /// <summary>
        /// The device integer is divided by 1,000,000 and shown with six decimals, so 9806650
        /// displays as 9.806650. A non-int payload shows "???" and returns false with the out value
        /// 0.
        /// </summary>
        bool WriteGFvalToGui(Connection c, out int gravity_mg)
        {
            bool ok = false;
            gravity_mg = 0;
            string valStr = "???";

            if (c.extractedMsgData is int)
            {
                gravity_mg = (int)c.extractedMsgData;
                decimal dec_gravity = (decimal)gravity_mg / (decimal)1000000.0;
                valStr = dec_gravity.ToString("N6");
                ok = true;
            }

            owner.tbGF_TR2.Text = valStr;

            return ok;
        }

        /// <summary>
        /// Same scaling and failure handling as WriteGFvalToGui, written to the current-site box.
        /// </summary>
        bool WriteGVvalToGui(Connection c, out int gravity_mg)
        {
            bool ok = false;
            gravity_mg = 0;
            string valStr = "???";

            if (c.extractedMsgData is int)
            {
                gravity_mg = (int)c.extractedMsgData;
                decimal dec_gravity = (decimal)gravity_mg / (decimal)1000000.0;
                valStr = dec_gravity.ToString("N6");
                ok = true;
            }

            owner.tbGV_TR2.Text = valStr;

            return ok;
        }

        /// <summary>
        /// Shows the ADC count with group separators; for example, 1234567 becomes 1,234,567 under
        /// an en-US culture. The out value stays 0 in every case, so only the text box carries the
        /// reading.
        /// </summary>
        bool WriteZCvalToGui(Connection c, out int val)
        {
            bool ok = false;
            val = 0;

            if (c.extractedMsgData is int i)
            {
                owner.tbZC_TR2.Text = i.ToString("N0");
                ok = true;
            }
            else
            {
                owner.tbZC_TR2.Text = "???";
            }

            return ok;
        }

        /// <summary>
        /// Same handling as WriteZCvalToGui, for the gain-calibration count.
        /// </summary>
        bool WriteGCvalToGui(Connection c, out int val)
        {
            bool ok = false;
            val = 0;

            if (c.extractedMsgData is int i)
            {
                owner.tbGC_TR2.Text = i.ToString("N0");
                ok = true;
            }
            else
            {
                owner.tbGC_TR2.Text = "???";
            }

            return ok;
        }

        /// <summary>
        /// GF and GV share one parser and differ only in which box they read.
        /// </summary>
        bool ReadGFvalFromGui(out int gravity_mg)
        {
            return (ReadGravityValFromGui(owner.tbGF_TR2.Text, out gravity_mg));
        }

        bool ReadGVvalFromGui(out int gravity_mg)
        {
            return (ReadGravityValFromGui(owner.tbGV_TR2.Text, out gravity_mg));
        }

        /// <summary>
        /// Two checks run in order: the text must convert through Gravity's parser, then the
        /// integer must lie in the shared GF/GV range. When the range check fails, gravity_mg still
        /// holds the converted out-of-range value, but the method returns false.
        /// </summary>
        bool ReadGravityValFromGui(string grav_str, out int gravity_mg)
        {
            bool ok = false;
            gravity_mg = 0;

            ok = Gravity.ConvertGuiGravityStringToMicroG(grav_str, out gravity_mg);
            if (ok)
            {
                ok = TR2_Param.GF_GV.Int32_InRange(gravity_mg);
            }

            return (ok);
        }

        /// <summary>
        /// Accepts only a short array of exactly three elements; any other payload or length shows
        /// "???". The out value is always 0.
        /// </summary>
        bool WriteTCvalToGui(Connection c, out int val)
        {
            bool ok = false;
            val = 0;
            string xStr = "";

            if (c.extractedMsgData is short[])
            {
                short[] axes = (short[])c.extractedMsgData;
                if (axes.Length == 3)
                {
                    Utils.Convert_XYZ_Int16Array_ToString(axes, ":", out xStr);
                    ok = true;
                }
            }

            if (ok)
                owner.tbTC_TR2.Text = xStr;
            else
                owner.tbTC_TR2.Text = "???";

            return ok;
        }
        /// <summary>
        /// Same formatting as WriteTCvalToGui, but it takes the payload already extracted by the
        /// polling cycle and writes the live tilt box. It has no out value because it is not a
        /// calsList delegate.
        /// </summary>
        bool WriteTVvalToGui(object resp)
        {
            bool ok = false;
            string xStr = "";

            if (resp is short[])
            {
                short[] axes = (short[])resp;
                if (axes.Length == 3)
                {
                    Utils.Convert_XYZ_Int16Array_ToString(axes, ":", out xStr);
                    ok = true;
                }
            }

            if (ok)
                owner.tbTV_TR2.Text = xStr;
            else
                owner.tbTV_TR2.Text = "???";

            return ok;
        }

        /// <summary>
        /// Disabling the timer before disposing it stops any further tick from sending a request.
        /// Only the timer is released here; the connection is left as it is.
        /// </summary>
        protected virtual void Dispose(bool disp)
        {
            if (disp == true)
            {
                gpTimer.Enabled = false;
                gpTimer.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs on the UI thread because it is a Windows Forms timer. Only three states do work:
        /// INIT starts the first read, CHECK_CONNECTION_FOR_POLLING resends the connection check,
        /// and POLL_GN_NET_WEIGHT starts a poll round, so the interval paces the cycle. Any state
        /// in the default group stops the timer, which is how a write, zero or gain sequence begun
        /// during polling ends the polling.
        /// </summary>
        private void gpTimer_Tick(object sender, EventArgs e)
        {
            switch (calState)
            {
                case CalibrationState.INIT:
                    owner.btnReadCalsTR2.Enabled = true;
                    StartCalibrationRead();
                    break;

                // Resent on every tick until an OK arrives. The buffer is flushed first so an
                // older reply cannot be read as the answer.
                case CalibrationState.CHECK_CONNECTION_FOR_POLLING:
                    device.FlushMessageBuffer();
                    device.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE,
                                device.EstimateResponseTime(), 1);
                    break;

                // Each round begins here. The reply handler then chains GG, IS, GS and TV requests
                // and sets this state again, so the next tick starts the following round.
                case CalibrationState.POLL_GN_NET_WEIGHT:
                    device.FlushMessageBuffer();
                    device.SendMessage(MsgIndex.GN_GET_NET_WEIGHT, CallBackIndex.NONE,
                                device.EstimateResponseTime(), 1);
                    break;

                // These states are waiting for a reply, so the tick does nothing and the timer
                // keeps running.
                case CalibrationState.POLL_GS_ADC_SAMPLE:
                case CalibrationState.POLL_GG_GROSS_WEIGHT:
                case CalibrationState.POLL_IS_STATUS:
                case CalibrationState.POLL_CURRENT_XYZ:
                    break;

                default:
                    gpTimer.Enabled = false;
                    break;
            }
        }

        #region Cal Data Read
        /// <summary>
        /// Stopping the timer first keeps polling ticks from sending requests between the read
        /// requests. Polling restarts only when the read pass finishes or a later entry fails to
        /// decode.
        /// </summary>
        public void StartCalibrationRead()
        {
            calMessageIdx = -1;
            gpTimer.Enabled = false;
            Check_Connection_For_Reading_Params();
            if (!postWriteReadInProgress)
                owner.StatusStripNeutral("Wait ...");
        }
        /// <summary>
        /// Flushing here means leftover poll replies are not taken as the connection-check answer.
        /// </summary>
        private void Check_Connection_For_Reading_Params()
        {
            device.FlushMessageBuffer();
            Check_Connection(true);
        }
        private void Check_Connection_For_Writing_Params()
        {
            Check_Connection(false);
        }

        /// <summary>
        /// CHECK_CONNECTION is set before the request goes out so the FPN_GET_OK reply is routed to
        /// the connection-check case, where reading_params picks the next pass.
        /// </summary>
        private void Check_Connection(bool reading_params)
        {
            this.reading_params = reading_params;
            calState = CalibrationState.CHECK_CONNECTION;
            device.SendMessage(MsgIndex.FPN_GET_OK, CallBackIndex.NONE,
                                device.EstimateResponseTime(), 1);
        }

        /// <summary>
        /// Pre-increments, so the first call after calMessageIdx = -1 requests entry 0. With 20
        /// entries on a non-CAN connection, the 21st call takes the else branch: it goes to IDLE,
        /// lets the form compare values, and starts polling.
        /// </summary>
        private void ReadNextCalibrationValue()
        {
            if (++calMessageIdx < calsList.Count)
            {
                int responseTime = device.EstimateResponseTime();
                MsgIndex msgIdx = calsList[calMessageIdx].msgIndex;
                device.SendMessage(msgIdx, CallBackIndex.NONE,
                                responseTime,
                                1);
                calState = CalibrationState.READING_DATA;
            }
            else
            {
                if (!postWriteReadInProgress)
                    owner.StatusStripNeutral("Settings successfully read.");
                postWriteReadInProgress = false;
                calState = CalibrationState.IDLE;
                owner.CheckForCalChangesTR2();
                StartPollingWeight();
            }
        }
        #endregion

        #region Cal Data Write

        /// <summary>
        /// Finds the first writable, changed entry. Only if one exists does it send the password
        /// and wait in SENDING_PASSWORD; otherwise nothing is sent and calState is left as it was.
        /// In this class hasChanged is set by ValidateCalibrationValues, which therefore decides
        /// what gets written.
        /// </summary>
        public void StartCalibrationWrite()
        {
            gpTimer.Enabled = false;

            calMessageIdx = -1;
            GetNextCalDataWriteIndex();

            if (calMessageIdx < calsList.Count)
            {
                Open_Cal_Mode_With_Password();
                calState = CalibrationState.SENDING_PASSWORD;
            }

            owner.StatusStripNeutral("Wait ...");
        }
        /// <summary>
        /// Always advances at least once and skips read-only or unchanged entries. For example, if
        /// only entries 2 and 5 qualify, successive calls from -1 stop at 2, then 5, then at
        /// calsList.Count, which ends the pass.
        /// </summary>
        private void GetNextCalDataWriteIndex()
        {
            do
            {
                calMessageIdx++;
            } while (calMessageIdx < calsList.Count && (!calsList[calMessageIdx].isWritable || !calsList[calMessageIdx].hasChanged));
        }
        /// <summary>
        /// The status message is chosen from the NVM checkbox before the box is cleared. Then
        /// everything is re-read so the displayed device values match what the device now holds,
        /// with postWriteReadInProgress keeping that read from overwriting the success message.
        /// </summary>
        private void CalibrationWriteComplete()
        {
            owner.btnSendCalsTR2.Enabled = false;
            if (owner.cbSaveToNVM_TR2.Checked)
                owner.StatusStripNeutral("Settings successfully written to NVM.");
            else
                owner.StatusStripNeutral("Settings successfully written.");

            owner.cbSaveToNVM_TR2.Checked = false;
            owner.cbSaveToNVM_TR2.Enabled = false;

            postWriteReadInProgress = true;
            StartCalibrationRead();
        }

        /// <summary>
        /// Sends the entry at calMessageIdx, so the caller must already have placed the index on a
        /// writable changed entry. The ack is matched against that entry's msgIndex in the
        /// WRITING_DATA case.
        /// </summary>
        private void WriteNexCalibrationValue()
        {
            calState = CalibrationState.WRITING_DATA;
            int val;
            DeviceDataValue cdv = calsList[calMessageIdx];

            switch (cdv.msgIndex)
            {
                case MsgIndex.EG_DG_IS_GRAVITY_COMP:
                    if (cdv.displayComponent is CheckBox cb)
                    {
                        // No value is sent; the checkbox picks the enable or disable command. The
                        // ack check still uses the entry's own msgIndex.
                        MsgIndex msgIdx = (cb.Checked ? MsgIndex.EG_EXEC_ENABLE_GRAVITY_COMP : MsgIndex.DG_EXEC_DISABLE_GRAVITY_COMP);
                        device.SendMessage(msgIdx, CallBackIndex.NONE,
                                            device.EstimateResponseTime(), 1);
                    }
                    break;

                case MsgIndex.GF_GET_SET_GRAVITY_AT_CAL_SITE:
                    val = cdv.currentValue;
                    // Serial links take gravity as text produced by the Gravity helper, and other
                    // links take the integer. If the conversion fails, nothing is sent and the
                    // state stays WRITING_DATA.
                    if (device.GetConnectionType() == ConnectionType.SERIAL)
                    {
                        if (Gravity.ConvertMicroGToDeviceGravityString(val, out string gs))
                        {
                            device.SendMessage(cdv.msgIndex, gs, CallBackIndex.NONE,
                                                device.EstimateResponseTime(), 1);
                        }
                    }
                    else
                    {
                        device.SendMessage(cdv.msgIndex, val, CallBackIndex.NONE,
                                            device.EstimateResponseTime(), 1);
                    }
                    break;

                case MsgIndex.GV_GET_SET_GRAVITY_AT_CURRENT_SITE:
                    val = cdv.currentValue;
                    if (device.GetConnectionType() == ConnectionType.SERIAL)
                    {
                        if (Gravity.ConvertMicroGToDeviceGravityString(val, out string gs))
                        {
                            device.SendMessage(cdv.msgIndex, gs, CallBackIndex.NONE,
                                                device.EstimateResponseTime(), 1);
                        }
                    }
                    else
                    {
                        device.SendMessage(cdv.msgIndex, val, CallBackIndex.NONE,
                                            device.EstimateResponseTime(), 1);
                    }
                    break;

                case MsgIndex.UD_GET_SET_USER_DATA:
                    // On serial the whole text goes in one message. On other connections only the
                    // first 8-character slice goes here, and the remaining slices follow as
                    // UD2-UD4 if they changed.
                    if (device.GetConnectionType() == ConnectionType.SERIAL)
                    {
                        device.SendMessage(cdv.msgIndex, owner.mtbUD_TR2.Text, CallBackIndex.NONE,
                                            device.EstimateResponseTime(), 1);
                    }
                    else
                    {
                        device.SendMessage(cdv.msgIndex, tb_ud1.Text, CallBackIndex.NONE,
                                            device.EstimateResponseTime(), 1);
                    }
                    break;

                case MsgIndex.UD_GET_SET_USER_DATA2:
                    device.SendMessage(cdv.msgIndex, tb_ud2.Text, CallBackIndex.NONE,
                                            device.EstimateResponseTime(), 1);
                    break;
                case MsgIndex.UD_GET_SET_USER_DATA3:
                    device.SendMessage(cdv.msgIndex, tb_ud3.Text, CallBackIndex.NONE,
                                            device.EstimateResponseTime(), 1);
                    break;
                case MsgIndex.UD_GET_SET_USER_DATA4:
                    device.SendMessage(cdv.msgIndex, tb_ud4.Text, CallBackIndex.NONE,
                                            device.EstimateResponseTime(), 1);
                    break;

                default:
                    // Plain settings send the integer held as the entry's current value.
                    device.SendMessage(cdv.msgIndex, cdv.currentValue, CallBackIndex.NONE,
                                            device.EstimateResponseTime(), 1);
                    break;
            }
        }
        #endregion

        #region Cal Data Received
        /// <summary>
        /// BeginInvoke queues MessageTimeout on the form's thread and returns immediately, so state
        /// and controls are touched only on that thread, whichever thread raised the callback.
        /// </summary>
        public void MessageTimeoutHandler(Connection c)
        {
            owner.BeginInvoke(new MethodInvoker(() => { MessageTimeout(); }));
        }

        /// <summary>
        /// Reports which step timed out. For the four polling states in the group below, it
        /// switches to CHECK_CONNECTION_FOR_POLLING and leaves the timer running, so ticks keep
        /// probing until the device answers. Every other state calls the form's Cals_GUI_Init_TR2;
        /// POLL_CURRENT_XYZ is not in that group and takes the generic message and that call.
        /// </summary>
        public void MessageTimeout()
        {
            bool pollingRestart = true;
            switch (calState)
            {
                case CalibrationState.CHECK_CONNECTION:
                    owner.StatusStripFail("Error connecting to device!");
                    break;
                case CalibrationState.READING_DATA:
                    owner.StatusStripFail("Error reading calibration settings!");
                    break;
                case CalibrationState.WRITING_DATA:
                    owner.StatusStripFail("Error writing calibration settings!");
                    break;
                case CalibrationState.STORING_DATA_NVM:
                    owner.StatusStripFail("Error saving calibration settings!");
                    break;
                case CalibrationState.CHECK_CONNECTION_FOR_POLLING:
                    owner.StatusStripFail("Error connecting to device for polling!");
                    break;

                case CalibrationState.POLL_GN_NET_WEIGHT:
                case CalibrationState.POLL_GS_ADC_SAMPLE:
                case CalibrationState.POLL_GG_GROSS_WEIGHT:
                case CalibrationState.POLL_IS_STATUS:
                    calState = CalibrationState.CHECK_CONNECTION_FOR_POLLING;
                    owner.StatusStripFail("Error polling device!");
                    pollingRestart = false;
                    break;

                case CalibrationState.SENDING_PASSWORD:
                case CalibrationState.STORING_DATA_NVM_TAC:
                default:
                    owner.StatusStripFail("Error reading/writing settings!");
                    break;
            }

            if (pollingRestart)
            {
                owner.Cals_GUI_Init_TR2();
            }
        }

        /// <summary>
        /// Same queuing onto the form's thread as MessageTimeoutHandler, for received replies.
        /// </summary>
        public void ReceivedMessageHandler(Connection c)
        {
            owner.BeginInvoke(new MethodInvoker(() => { CalMessageHandler(); }));
        }

        /// <summary>
        /// Drains every buffered reply in one call. Each reply is handled by the state current at
        /// that moment, and a case may change the state, so a later reply in the same drain goes to
        /// the new step. Replies that match no case are dropped.
        /// </summary>
        public void CalMessageHandler()
        {
            int ret_val;
            bool ok;
            object resp;
            ConnectionState state;

            while ((resp = device.GetMessage()) != null)
            {
                ok = false;
                switch (calState)
                {
                    case CalibrationState.CHECK_CONNECTION:
                        ok = false;
                        // The reply is decoded as FPN_GET_OK, and only a bool true counts as
                        // connected. Anything else leaves the state waiting for another reply or
                        // for the timeout.
                        resp = device.ExtractMessageData(MsgIndex.FPN_GET_OK, resp);
                        if (resp != null && resp is bool)
                        {
                            ok = (bool)resp;
                        }
                        if (ok)
                        {
                            device.CancelTimeoutTimer();
                            GUI_Enable();
                            if (reading_params)
                            {
                                calState = CalibrationState.READING_DATA;
                                ReadNextCalibrationValue();
                            }
                            else
                            {
                                calState = CalibrationState.WRITING_DATA;
                                WriteNexCalibrationValue();
                            }
                        }
                        break;

                    case CalibrationState.CHECK_CONNECTION_FOR_POLLING:
                        ok = false;
                        resp = device.ExtractMessageData(MsgIndex.FPN_GET_OK, resp);
                        if (resp != null && resp is bool)
                        {
                            ok = (bool)resp;
                        }
                        if (ok)
                        {
                            device.CancelTimeoutTimer();
                            GUI_Enable();
                            // An enabled timer means polling is still wanted. If a sequence has
                            // stopped the timer, the OK only re-enables the GUI.
                            if (gpTimer.Enabled)
                            {
                                device.FlushMessageBuffer();
                                owner.StatusStripNeutral("Connection to device re-established");

                                // For CAN connections the port is closed and reopened after
                                // a lost poll, with the logical connection state saved and put
                                // back, because Close/Open may change it.
                                if (device.GetConnectionType() == ConnectionType.CAN_TR2)
                                {
                                    state = device.connectionState;
                                    device.Close();
                                    device.Open();
                                    device.connectionState = state;
                                }

                                // The next tick sends GN and restarts the round.
                                calState = CalibrationState.POLL_GN_NET_WEIGHT;
                            }
                        }
                        break;

                    case CalibrationState.READING_DATA:

                        // The entry decodes the reply itself. A failed decode on entry 0 is
                        // ignored, and the read waits for another reply or the timeout; on later
                        // entries it ends the pass and switches to polling, leaving the rest
                        // unread.
                        if (calsList[calMessageIdx].ProcessReceivedData(resp, device))
                        {
                            device.CancelTimeoutTimer();
                            ReadNextCalibrationValue();
                        }
                        else if (calMessageIdx > 0)
                        {
                            owner.StatusStripFail("Error reading value!");
                            StartPollingWeight();
                        }
                        break;

                    case CalibrationState.SENDING_PASSWORD:
                        // After the password ack, the entry StartCalibrationWrite already selected
                        // is sent.
                        if (device.IsWriteAck(MsgIndex.PW_CAL_MODE_PASSWORD_632111, resp))
                        {
                            device.CancelTimeoutTimer();
                            WriteNexCalibrationValue();
                        }
                        break;

                    case CalibrationState.WRITING_DATA:
                        // On an ack, it steps to the next writable changed entry. When none
                        // remain, it either sends the password again to store to NVM or finishes.
                        // A reply that is not the ack only shows an error and stays in
                        // WRITING_DATA, so the pass continues only if a later ack arrives.
                        if (device.IsWriteAck(calsList[calMessageIdx].msgIndex, resp))
                        {
                            device.CancelTimeoutTimer();

                            GetNextCalDataWriteIndex();
                            if (calMessageIdx >= calsList.Count)
                            {
                                if (owner.cbSaveToNVM_TR2.Checked)
                                {
                                    Open_Cal_Mode_With_Password();
                                    calState = CalibrationState.STORING_DATA_NVM_TAC;
                                }
                                else
                                    CalibrationWriteComplete();
                            }
                            else
                                WriteNexCalibrationValue();
                        }
                        else
                        {
                            owner.StatusStripFail("Did not receive OK when writing data");
                        }
                        break;

                    case CalibrationState.STORING_DATA_NVM_TAC:
                        if (device.IsWriteAck(MsgIndex.PW_CAL_MODE_PASSWORD_632111, resp))
                        {
                            device.CancelTimeoutTimer();
                            ret_val = device.EstimateResponseTime() + 150; // This may take a while
                            device.SendMessage(MsgIndex.CS_EXEC_CALIBRATION_SAVE, CallBackIndex.NONE,
                                            ret_val, 1);
                            calState = CalibrationState.STORING_DATA_NVM;
                            // Sending the save disables the save button; successful zero or gain
                            // calibration enables it again.
                            owner.btnSaveCal_TR2.Enabled = false;
                        }
                        break;

                    case CalibrationState.STORING_DATA_NVM:
                        if (device.IsWriteAck(MsgIndex.CS_EXEC_CALIBRATION_SAVE, resp))
                        {
                            device.CancelTimeoutTimer();
                            CalibrationWriteComplete();
                        }
                        break;

                    case CalibrationState.POLL_GN_NET_WEIGHT:
                        // Each poll step acts only on a non-null extracted value; otherwise the
                        // state stays put until the timeout moves to CHECK_CONNECTION_FOR_POLLING.
                        // The next request goes out only while the timer is enabled, so a stopped
                        // timer ends the round after the current reply.
                        resp = device.ExtractMessageData(MsgIndex.GN_GET_NET_WEIGHT, resp);
                        if (resp != null)
                        {
                            device.CancelTimeoutTimer();
                            owner.tbNetWeightTR2.Text = Globals.WeightToString((float)resp);

                            if (gpTimer.Enabled)
                            {
                                device.SendMessage(MsgIndex.GG_GET_GROSS_WEIGHT, CallBackIndex.NONE,
                                             device.EstimateResponseTime(), 1);
                                calState = CalibrationState.POLL_GG_GROSS_WEIGHT;
                            }
                        }
                        break;

                    case CalibrationState.POLL_GG_GROSS_WEIGHT:
                        resp = device.ExtractMessageData(MsgIndex.GG_GET_GROSS_WEIGHT, resp);
                        if (resp != null)
                        {
                            device.CancelTimeoutTimer();
                            owner.tbGrossWeightTR2.Text = Globals.WeightToString((float)resp);

                            if (gpTimer.Enabled)
                            {
                                device.SendMessage(MsgIndex.IS_GET_STATUS, CallBackIndex.NONE,
                                                device.EstimateResponseTime(), 1);
                                calState = CalibrationState.POLL_IS_STATUS;
                            }
                        }
                        break;

                    case CalibrationState.POLL_IS_STATUS:
                        resp = device.ExtractMessageData(MsgIndex.IS_GET_STATUS, resp);
                        if (resp != null)
                        {
                            device.CancelTimeoutTimer();
                            // Bit 0 of the status word decides the indicator colour: 0x5 shows
                            // green, 0x4 shows red.
                            bool stable = ((uint)resp & 1u) != 0;
                            owner.lbSignalStableTR2.ForeColor = stable ? Color.Green : Color.Red;

                            if (gpTimer.Enabled)
                            {
                                device.SendMessage(MsgIndex.GS_GET_ADC_SAMPLE, CallBackIndex.NONE,
                                             device.EstimateResponseTime(), 1);
                                calState = CalibrationState.POLL_GS_ADC_SAMPLE;
                            }
                        }
                        break;

                    // Unlike the other poll steps, a null here still writes "???" to the box but
                    // does not advance.
                    case CalibrationState.POLL_GS_ADC_SAMPLE:
                        resp = device.ExtractMessageData(MsgIndex.GS_GET_ADC_SAMPLE, resp);
                        if (resp != null)
                        {
                            device.CancelTimeoutTimer();
                            if (resp is int i)
                            {
                                owner.tbAdcSampleTR2.Text = i.ToString("N0");
                            }
                            else
                            {
                                owner.tbAdcSampleTR2.Text = "???";
                            }

                            if (gpTimer.Enabled)
                            {
                                device.SendMessage(MsgIndex.TV_GET_TILT_SENSOR_XYZ, CallBackIndex.NONE,
                                            device.EstimateResponseTime(), 1);
                                calState = CalibrationState.POLL_CURRENT_XYZ;
                            }
                        }
                        else
                        {
                            owner.tbAdcSampleTR2.Text = "???";
                        }
                        break;

                    case CalibrationState.POLL_CURRENT_XYZ:
                        resp = device.ExtractMessageData(MsgIndex.TV_GET_TILT_SENSOR_XYZ, resp);
                        if (resp != null)
                        {
                            device.CancelTimeoutTimer();
                            WriteTVvalToGui(resp);
                        }
                        // Set whether or not the tilt reply decoded, so the round closes without
                        // waiting for a timeout and the next tick starts another.
                        calState = CalibrationState.POLL_GN_NET_WEIGHT;
                        break;

                    // Zero calibration runs in order: password ack, then the CZ command, then a
                    // read-back of ZC, which is shown before polling resumes.
                    case CalibrationState.CAL_ZERO_OPENING:
                        if (device.IsWriteAck(MsgIndex.PW_CAL_MODE_PASSWORD_632111, resp))
                        {
                            device.CancelTimeoutTimer();
                            device.SendMessage(MsgIndex.CZ_EXEC_CAL_ZERO, CallBackIndex.NONE,
                                                device.EstimateResponseTime(), 1);
                            calState = CalibrationState.CAL_ZERO;
                        }
                        break;

                    case CalibrationState.CAL_ZERO:
                        if (device.IsWriteAck(MsgIndex.CZ_EXEC_CAL_ZERO, resp))
                        {
                            device.CancelTimeoutTimer();
                            device.SendMessage(MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL,
                                                CallBackIndex.NONE, device.EstimateResponseTime(),
                                                1);
                            calState = CalibrationState.UPDATE_ZC;
                        }
                        break;

                    case CalibrationState.UPDATE_ZC:
                        resp = device.ExtractMessageData(MsgIndex.ZC_GET_ADC_FOR_ZERO_CAL, resp);
                        // The int pattern also rejects null, so an undecodable reply leaves
                        // UPDATE_ZC waiting.
                        if (resp is int val)
                        {
                            device.CancelTimeoutTimer();
                            owner.tbZC_TR2.Text = val.ToString("N0");
                            owner.StatusStripNeutral("Zero calibration successful.");
                            // Enabling the save button lets the new zero result be stored through
                            // StoreCalValuesToNVM.
                            owner.btnSaveCal_TR2.Enabled = true;
                            StartPollingWeight();
                        }
                        break;

                    // Gain calibration runs in order: password ack, then the calibration weight
                    // from the text box, then the CG command, then a read-back of GC.
                    case CalibrationState.CAL_GAIN_OPENING:
                        if (device.IsWriteAck(MsgIndex.PW_CAL_MODE_PASSWORD_632111, resp))
                        {
                            device.CancelTimeoutTimer();
                            // The calibration-weight text must be an integer.
                            // The text is used here without going through the validated value.
                            if (!Int32.TryParse(owner.tbCW_TR2.Text, out val))
                            {
                                owner.StatusStripFail("Invalid calibration weight!");
                                StartPollingWeight();
                                // This break leaves the switch case only; the drain loop goes on
                                // with any further buffered replies.
                                break;
                            }
                            device.SendMessage(MsgIndex.CW_GET_SET_CAL_WEIGHT, val, CallBackIndex.NONE,
                                                device.EstimateResponseTime(), 1);
                            calState = CalibrationState.CAL_GAIN_WEIGHT;
                        }
                        break;

                    case CalibrationState.CAL_GAIN_WEIGHT:
                        if (device.IsWriteAck(MsgIndex.CW_GET_SET_CAL_WEIGHT, resp))
                        {
                            device.CancelTimeoutTimer();
                            device.SendMessage(MsgIndex.CG_EXEC_CAL_GAIN, CallBackIndex.NONE,
                                                device.EstimateResponseTime(), 1);
                            calState = CalibrationState.CAL_GAIN;
                        }
                        break;

                    case CalibrationState.CAL_GAIN:
                        if (device.IsWriteAck(MsgIndex.CG_EXEC_CAL_GAIN, resp))
                        {
                            device.CancelTimeoutTimer();
                            device.SendMessage(MsgIndex.GC_GET_ADC_FOR_GAIN_CAL, CallBackIndex.NONE,
                                            device.EstimateResponseTime(), 1);
                            calState = CalibrationState.UPDATE_GC;
                        }
                        else if (device.IsWriteNAck(MsgIndex.CG_EXEC_CAL_GAIN, resp))
                        {
                            device.CancelTimeoutTimer();
                            owner.StatusStripFail("Calibration attempt rejected!");
                            StartPollingWeight();
                        }
                        break;

                    case CalibrationState.UPDATE_GC:
                        resp = device.ExtractMessageData(MsgIndex.GC_GET_ADC_FOR_GAIN_CAL, resp);
                        // As with UPDATE_ZC, a null or non-int reply keeps waiting.
                        if (resp is int val2)
                        {
                            device.CancelTimeoutTimer();
                            owner.tbGC_TR2.Text = val2.ToString("N0");
                            owner.StatusStripNeutral("Gain / span calibration successful.");
                            owner.btnSaveCal_TR2.Enabled = true;
                            StartPollingWeight();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sends the password and sets the opening state. The next tick finds a state outside its
        /// handled set and stops polling.
        /// </summary>
        public void CalibrateZeroPoint()
        {
            Open_Cal_Mode_With_Password();
            calState = CalibrationState.CAL_ZERO_OPENING;
        }

        /// <summary>
        /// Same start as CalibrateZeroPoint, leading into the gain sequence.
        /// </summary>
        public void CalibrateGainPoint()
        {
            Open_Cal_Mode_With_Password();
            calState = CalibrationState.CAL_GAIN_OPENING;
        }

        /// <summary>
        /// Reuses the NVM branch of the write sequence. Success goes through
        /// CalibrationWriteComplete, so it also re-reads all values.
        /// </summary>
        public void StoreCalValuesToNVM()
        {
            Open_Cal_Mode_With_Password();
            calState = CalibrationState.STORING_DATA_NVM_TAC;
        }

        #endregion

        #region Support Functions
        /// <summary>
        /// Returns true only if every checked entry is valid and at least one differs from its
        /// device value. For example, with two visible writable entries where one changed and both
        /// are valid, it returns true; if either is invalid, it returns false even though the other
        /// changed.
        /// </summary>
        public bool ValidateCalibrationValues()
        {
            // While a read pass is running, it returns false without touching any control.
            if (calState == CalibrationState.READING_DATA)
                return false;

            bool valueHasChanged = false;
            bool valuesOK = true;
            bool hasChanges = false;
            foreach (DeviceDataValue cdv in calsList)
            {
                // Hidden, read-only and control-less entries are skipped and keep their previous
                // hasChanged.
                if (cdv.displayComponent != null && cdv.displayComponent.Visible && cdv.isWritable)
                {
                    if (cdv.GuiValueIsValid())
                    {
                        // Only text boxes and numeric up-downs are recoloured when valid, whereas
                        // an invalid entry is painted whatever its control type.
                        if (cdv.displayComponent is TextBox || cdv.displayComponent is NumericUpDown)
                        {
                            cdv.displayComponent.BackColor = Globals.VALID_CAL_VAL_COLOUR;
                        }

                        cdv.hasChanged = (cdv.currentValue != cdv.deviceValue);
                        valueHasChanged |= cdv.hasChanged;
                        // valueHasChanged counts every changed entry, but hasChanges counts only
                        // entries with a change label. A changed calibration weight alone
                        // therefore returns true while the global indicator stays hidden.
                        if (cdv.changeComponent != null)
                        {
                            cdv.changeComponent.Visible = cdv.hasChanged;
                            hasChanges |= cdv.hasChanged;
                        }
                    }
                    else
                    {
                        cdv.displayComponent.BackColor = Globals.INVALID_CAL_VAL_COLOUR;
                        valuesOK = false;
                    }
                }
            }
            owner.lbValueChangedTR2.Visible = hasChanges;
            owner.lbValueChangedSymbolTR2.Visible = hasChanges;
            return (valuesOK && valueHasChanged);
        }

        /// <summary>
        /// Every password-first sequence starts here, and the caller sets the state that will match
        /// the ack.
        /// </summary>
        private void Open_Cal_Mode_With_Password()
        {
            device.SendMessage(MsgIndex.PW_CAL_MODE_PASSWORD_632111, CallBackIndex.NONE,
                                device.EstimateResponseTime(),
                                1);
        }

        /// <summary>
        /// The interval moves from the initial 5 ms to 200 ms, which sets how often a new poll
        /// round can start.
        /// </summary>
        private void StartPollingWeight()
        {
            if (!poll_enable)
                return;
            calState = CalibrationState.POLL_GN_NET_WEIGHT;
            gpTimer.Interval = 200;
            gpTimer.Enabled = true;
        }

        /// <summary>
        /// The calibration group follows the enable checkbox, while the status group is enabled
        /// whenever the device answers a connection check.
        /// </summary>
        private void GUI_Enable()
        {
            owner.gbCalScaleTR2.Enabled = owner.cbEnableCalibrationTR2.Checked;
            owner.gbCalScaleStatusTR2.Enabled = true;
        }

        #endregion

    }
}
