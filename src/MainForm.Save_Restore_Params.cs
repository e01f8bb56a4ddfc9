/*
 * Parses a plain-text script of "cmd,param" lines into a table of parameter descriptors, then
 * builds from that table the list of message indexes to read from a device and the list of
 * descriptors to write to it. The abstract Save_Restore base does the parsing and error display,
 * and each device family subclass supplies its own param_array table and its own list builders.
 * param_array, param_error_list, read_param_list and write_param_list are shared state between
 * these methods. The expected order is construction, then Parse_Read_CSV_Script, then
 * Display_Script_Errors if parsing failed, or Populate_write_param_list to turn the loaded values
 * into write commands. The read list depends only on the table, the form checkboxes and the
 * connection, and never on loaded values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using Ultimate;
using System.Drawing.Drawing2D;
using System.Globalization;
using Clipboard = System.Windows.Forms.Clipboard;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        public abstract partial class Save_Restore
        {
            /// <summary>
            /// Loads a script into param_array and returns whether every non-comment line was
            /// accepted. Each accepted line stores its value on the matching descriptor through
            /// param2_value_set. Each rejected line adds the raw line plus an error suffix to
            /// param_error_list. Parsing does not stop at the first error, so a script with one bad
            /// line still loads every good line but returns false. c is used only to choose how a
            /// part-number value is checked, and it may be null.
            /// </summary>
            public bool Parse_Read_CSV_Script(string script, Connection c)
            {
                // Starts true and can only drop to false, so any single error anywhere in the
                // script makes the whole call return false.
                bool result = true;
                string error_string = "";

                // Must come before the loop. The loop only sets values and never clears them, so
                // anything left on a descriptor from an earlier load would otherwise survive into
                // this one.
                Reset_param_array_param2_value();
                // A new list rather than a cleared one, so Display_Script_Errors only ever shows
                // the errors from the latest parse.
                param_error_list = new List<string>();


                char[] delimiterChars = { ',' };

                // RemoveEmptyEntries drops empty lines between separators. For example, "CM1,100"
                // + NewLine + NewLine + "DS,2" yields just two entries.
                foreach (string i in script.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Trimmed before the comment check, so an indented "#" line is still treated
                    // as a comment.
                    string line = i.Trim();
                    if (line.StartsWith("#") == false)
                    {
                        // The split has no field limit. A value that itself contains a comma gives
                        // three or more fields and is rejected by the count check below; for
                        // example, "UD,a,b" gives three fields.
                        string[] command_param = line.Split(delimiterChars);

                        if (command_param.Length == 2)
                        {
                            bool command_found = false;
                            bool param_valid = false;
                            // Linear search in table order. The loop ends at the first descriptor
                            // whose identifier matches, so where an identifier is listed more than
                            // once (such as "HT" in the EM100 table), only the first listing
                            // receives the value.
                            for (int index = 0; index < param_array.Length; index++)
                            {
                                param_descriptor p = param_array[index];

                                // The comparison is exact and case-sensitive, and only the ends
                                // are trimmed. So "cm1" does not match "CM1", and an identifier
                                // with an inner space, such as "NS 2", must be written with that
                                // space.
                                if (command_param[0].Trim() == p.param1_ident)
                                {
                                    command_found = true;

                                    if (p.param2_value_type == typeof(int))
                                    {
                                        int param_value;
                                        // NumberStyles.Number allows a sign, a decimal point and
                                        // group separators in the DeviceCulture format. For an
                                        // int, the fractional digits must all be zero. With "." as
                                        // the decimal separator, "DS,2.00" stores 2 and "DS,2.5"
                                        // fails. A comma group separator can never arrive here,
                                        // because the line was already split at commas.
                                        param_valid = int.TryParse(command_param[1].Trim(), NumberStyles.Number, ZENRIVEX.DeviceCulture, out param_value);
                                        if (param_valid == false)
                                        {
                                            // Leaves param_valid false and the descriptor unset;
                                            // the check after the loop then reports this line as
                                            // "Incorrect Parameter".
                                            break;
                                        }
                                        else
                                        {
                                            param_array[index].param2_value_set(param_value);
                                        }
                                    }
                                    else if (p.param2_value_type == typeof(string))
                                    {
                                        // Only the part-number entry is checked. Every other
                                        // string entry, including "CONNECTION", "FFV" and user
                                        // data, is accepted unchanged.
                                        if ((p.param_msgindex == MsgIndex.FPN_GET_FENSAREN_PART_NUM))
                                        {
                                            // A null c is allowed here, because the
                                            // family-independent FPN_Is_Valid check is used
                                            // instead of reading c.
                                            if (c == null)
                                            {
                                                param_valid = Connection.FPN_Is_Valid(command_param[1].Trim());
                                            }
                                            else
                                            {
                                                // Any device family other than TR2_CATALOG falls
                                                // through to the EM100 part-number check.
                                                if (c.deviceFamily == DeviceFamily.TR2_CATALOG)
                                                {
                                                    param_valid = Connection.FPN_Is_TR2(command_param[1].Trim());
                                                }
                                                else
                                                {
                                                    param_valid = Connection.FPN_Is_EM100(command_param[1].Trim());
                                                }
                                            }
                                        }
                                        else
                                        {
                                            param_valid = true;
                                        }

                                        if (param_valid == false)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            // Stores the trimmed text, not the raw field.
                                            param_array[index].param2_value_set(command_param[1].Trim());
                                        }
                                    }
                                    else if (p.param2_value_type == typeof(decimal))
                                    {
                                        decimal param_value;
                                        // Uses the same culture and styles as the int case, but
                                        // here a fraction is kept. For example, "GV,9.81" stores
                                        // 9.81 when DeviceCulture uses "." as its decimal
                                        // separator.
                                        param_valid = decimal.TryParse(command_param[1].Trim(), NumberStyles.Number, ZENRIVEX.DeviceCulture, out param_value);
                                        if (param_valid == false)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            param_array[index].param2_value_set(param_value);
                                        }
                                    }
                                    else
                                    {
                                        // nothing to do here.
                                    }
                                    // Ends the search after the first matching identifier,
                                    // whatever the outcome. A descriptor whose type is not int,
                                    // string or decimal reaches here with param_valid still false,
                                    // so its line is reported as an incorrect parameter.
                                    break;
                                }
                            }

                            // The checks run in this order, so an unknown command is reported as
                            // unrecognised and never as a parameter error.
                            if (command_found == false)
                            {
                                // Uses i, the untrimmed line, so the error entry echoes the line
                                // exactly as written in the script, with the message appended
                                // after four spaces.
                                error_string = i + "    #Error: Command not recognised";
                                param_error_list.Add(error_string);
                                result = false;
                            }
                            else if (param_valid == false)
                            {
                                error_string = i + "    #Error: Incorrect Parameter ";
                                param_error_list.Add(error_string);
                                result = false;
                            }
                            else
                            {
                                // Nothing to do here.
                            }
                        }
                        else
                        {
                            // Reached for any non-comment line that does not split into exactly
                            // two fields, such as "CM1" alone or "UD,a,b".
                            error_string = i + "    #Error: Format must be \"cmd,param\"";
                            param_error_list.Add(error_string);
                            result = false;
                        }
                    }
                }

                // Stays true only when every line was blank, a comment, or accepted.
                return result;
            }

            /// <summary>
            /// Writes the errors from the last Parse_Read_CSV_Script call into txbScriptErrorText,
            /// one per line, under a fixed heading. It reads param_error_list exactly as the parse
            /// left it, so it must run after a parse. The heading is written even when the list is
            /// empty.
            /// </summary>
            public void Display_Script_Errors()
            {
                mainForm.txbScriptErrorText.Clear();
                // Setting Text replaces any earlier content. The heading ends with a blank line,
                // and each error is then appended with its own CRLF.
                mainForm.txbScriptErrorText.Text = "Errors detected:-" + "\r\n\r\n";

                foreach (string es in param_error_list)
                {
                    mainForm.txbScriptErrorText.AppendText(es + "\r\n");
                }
            }
        }

        /// <summary>
        /// Parameter table and list builders for the EM100 family. What gets read depends on the
        /// form checkboxes; what gets written depends on which EM100 variant is connected and on
        /// the connection type.
        /// </summary>
        public class EM100_Save_Restore : Save_Restore
        {

            /// <summary>
            /// Fills param_array, which the inherited parsing code searches. Table order matters:
            /// parsing takes the first match of an identifier, the read and write lists follow this
            /// order, and the write path needs AG_ABS_GAIN_MVV to come before AG_ABS_GAIN_INC so it
            /// can combine them. "CONNECTION" has INVALID_MSG_INDEX, so it can be loaded from a
            /// script but is never read or written. "HT" is listed in three groups with the same
            /// MsgIndex.
            /// </summary>
            public EM100_Save_Restore(MainForm mf)
            : base(mf)
            {
                param_array = new param_descriptor[]
                {

                    new param_descriptor ( save_restore_group.DEVICE_INFO, "CONNECTION"       ,            typeof ( string),          MsgIndex.INVALID_MSG_INDEX ) ,
                    new param_descriptor ( save_restore_group.DEVICE_INFO, "FPN",                          typeof (string ),          MsgIndex.FPN_GET_FENSAREN_PART_NUM ) ,
                    new param_descriptor ( save_restore_group.DEVICE_INFO, "FFV",                          typeof (string),           MsgIndex.FFV_GET_FENSAREN_FW_VERSION ) ,

                    new param_descriptor  (save_restore_group.CALIBRATION, "CM1",          typeof (int),	  MsgIndex.CM1_GET_SET_MAX_VAL_1 )  ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "CM2",          typeof (int),	  MsgIndex.CM2_GET_SET_MAX_VAL_2)   ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "CM3",          typeof (int),	  MsgIndex.CM3_GET_SET_MAX_VAL_3)   ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "CI",           typeof (int),	  MsgIndex.CI_GET_SET_MIN_VALUE)    ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "MR",           typeof (int),	  MsgIndex.MR_GET_SET_MULTI_RANGE)  ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "DS",           typeof (int),	  MsgIndex.DS_GET_SET_DISPLAY_STEP) ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "DP",           typeof (int),	  MsgIndex.DP_GET_SET_DECIMAL_POINT_POS)   ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "ZT",           typeof (int),	  MsgIndex.ZT_GET_SET_ZERO_TRACKING)   ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "ZR",           typeof (int),	  MsgIndex.ZR_GET_SET_ZERO_RANGE)   ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "ZI",           typeof (int),	  MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE) ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "WT",           typeof (int),	  MsgIndex.WT_GET_SET_WARMUP_TIME)  ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "TM",           typeof (int),	  MsgIndex.TM_GET_SET_TARE_MODE)    ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "TN",           typeof (int),	  MsgIndex.TN_GET_SET_NV_TARE)      ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "ZN",           typeof (int) ,	  MsgIndex.ZN_GET_SET_NV_ZERO)      ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "SP",           typeof (int) ,	  MsgIndex.SP_GET_SET_PRESET_TARE)  ,             
                    new param_descriptor  (save_restore_group.CALIBRATION, "OF",           typeof (int),	  MsgIndex.OF_GET_SET_OUTPUT_FORMAT),             

                    new param_descriptor  (save_restore_group.STABILITY,   "FM",           typeof (int),	  MsgIndex.FM_GET_SET_FILTER_MODE)    , 
                    new param_descriptor  (save_restore_group.STABILITY,   "FL",           typeof (int),	  MsgIndex.FL_GET_SET_FILTER_SETTING) , 
                    new param_descriptor  (save_restore_group.STABILITY,   "UR",           typeof (int),	  MsgIndex.UR_GET_SET_UPDATE_RATE)    , 
                    new param_descriptor  (save_restore_group.STABILITY,   "NR",           typeof (int),	  MsgIndex.NR_GET_SET_NO_MOTION_RANGE), 
                    new param_descriptor  (save_restore_group.STABILITY,   "NT",           typeof (int),	  MsgIndex.NT_GET_SET_NO_MOTION_TIME) , 

                    new param_descriptor  (save_restore_group.ECAL,        "AZ",             typeof( int) , MsgIndex.AZ_GET_SET_ABS_ZERO),
                    new param_descriptor  (save_restore_group.ECAL,        AG_ABS_GAIN_MVV,  typeof( int) , MsgIndex.AG_GET_SET_ABS_GAIN_MVV),
                    new param_descriptor  (save_restore_group.ECAL,        AG_ABS_GAIN_INC,  typeof( int) , MsgIndex.AG_GET_SET_ABS_GAIN_INC),

                    new param_descriptor  (save_restore_group.SETPPOINT,   "A0",           typeof (int),	  MsgIndex.A0_GET_SET_SETPOINT_ALLOCATION),
                    new param_descriptor  (save_restore_group.SETPPOINT,   "S0",           typeof (int),	  MsgIndex.S0_GET_SET_SETPOINT_VALUE),
                    new param_descriptor  (save_restore_group.SETPPOINT,   "H0",           typeof (int),	  MsgIndex.H0_GET_SET_SETPOINT_HYSTERESIS_VALUE),
                    new param_descriptor  (save_restore_group.SETPPOINT,   "A1",           typeof (int),	  MsgIndex.A1_GET_SET_SETPOINT_ALLOCATION)  ,
                    new param_descriptor  (save_restore_group.SETPPOINT,   "S1",           typeof (int),	  MsgIndex.S1_GET_SET_SETPOINT_VALUE)       ,
                    new param_descriptor  (save_restore_group.SETPPOINT,   "H1",           typeof (int),	  MsgIndex.H1_GET_SET_SETPOINT_HYSTERESIS_VALUE) ,
                    new param_descriptor  (save_restore_group.SETPPOINT,   "HT",           typeof (int),	  MsgIndex.HT_GET_SET_HOLD_TIME)            , 

                    new param_descriptor  (save_restore_group.SERIAL_COMS, "AD",           typeof (int),	  MsgIndex.AD_GET_ADDRESS)	       ,
                    new param_descriptor  (save_restore_group.SERIAL_COMS, "BR",           typeof (int),	  MsgIndex.BR_GET_SET_BAUDRATE)    ,
                    new param_descriptor  (save_restore_group.SERIAL_COMS, "DX",           typeof (int),	  MsgIndex.DX_GET_SET_DUPLEX)	   ,
                    new param_descriptor  (save_restore_group.SERIAL_COMS, "TD",           typeof (int),	  MsgIndex.TD_GET_SET_TX_DELAY)    ,
                    new param_descriptor  (save_restore_group.SERIAL_COMS, "STR",          typeof (int),	  MsgIndex.STR_GET_SET_RS485_TERM_RES) ,
                    new param_descriptor  (save_restore_group.SERIAL_COMS, "SBR",          typeof (int),	  MsgIndex.SBR_GET_SET_RS485_BIAS_RES) ,

                    new param_descriptor  (save_restore_group.CAN_COMS,    "NA",           typeof (int),	  MsgIndex.NA_GET_SET_CAN_ADDRESS),
                    new param_descriptor  (save_restore_group.CAN_COMS,    "NS 2",         typeof (int),	  MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED) ,
                    new param_descriptor  (save_restore_group.CAN_COMS,    "CTR",          typeof (int),	  MsgIndex.CTR_GET_SET_CAN_TERM_RES),

                    new param_descriptor  (save_restore_group.TRIGGER,     "SD",           typeof (int),	  MsgIndex.SD_GET_SET_STRT_DLY)    ,
                    new param_descriptor  (save_restore_group.TRIGGER,     "MT",           typeof (int),	  MsgIndex.MT_GET_SET_MEAS_TIME)  ,
                    new param_descriptor  (save_restore_group.TRIGGER,     "TE",           typeof (int),	  MsgIndex.TE_GET_SET_TRIGGER_EDGE) ,
                    new param_descriptor  (save_restore_group.TRIGGER,     "TL",           typeof (int),	  MsgIndex.TL_GET_SET_TRIG_LEVEL)  ,
                    new param_descriptor  (save_restore_group.TRIGGER,     "HT",           typeof (int),	  MsgIndex.HT_GET_SET_HOLD_TIME)  ,

                    new param_descriptor  (save_restore_group.SYNCHRONIZATION, "SYNC",     typeof (int),	  MsgIndex.SYNC_GET_SET_SYNC_MODE)    ,
                    new param_descriptor  (save_restore_group.SYNCHRONIZATION, "SFQ",      typeof (int),	  MsgIndex.SFQ_GET_SET_MASTER_SYNC_FREQ) ,

                    new param_descriptor  (save_restore_group.RETRIGGER,       "RW",       typeof (int),	  MsgIndex.RW_GET_SET_TRIG_WINDOW) ,
                    new param_descriptor  (save_restore_group.RETRIGGER,       "TT",       typeof (int),	  MsgIndex.TT_GET_SET_RETRIG_AV_TIME) ,
                    new param_descriptor  (save_restore_group.RETRIGGER,       "TS",       typeof (int),	  MsgIndex.TS_GET_SET_RETRIG_STOP_VAL) ,
                    new param_descriptor  (save_restore_group.RETRIGGER,       "DT",       typeof (int),	  MsgIndex.DT_GET_SET_SHORT_TIME_AV),
                    new param_descriptor  (save_restore_group.RETRIGGER,       "TW",       typeof (int),	  MsgIndex.TW_GET_SET_TARING_WINDOW),
                    new param_descriptor  (save_restore_group.RETRIGGER,       "TI",       typeof (int),	  MsgIndex.TI_GET_SET_TARING_TIME),
                    new param_descriptor  (save_restore_group.RETRIGGER,       "HT",       typeof (int),	  MsgIndex.HT_GET_SET_HOLD_TIME),

                    new param_descriptor  (save_restore_group.FILLING,         "PD1",      typeof (int),	  MsgIndex.PD1_GET_SET_PREFILL_MODE),
                    new param_descriptor  (save_restore_group.FILLING,         "PD2",      typeof (int),	  MsgIndex.PD2_GET_SET_INFLIGHT_CORR), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD3",      typeof (int),	  MsgIndex.PD3_GET_SET_ZERO_CHK_TIME), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD4",      typeof (int),	  MsgIndex.PD4_GET_SET_TARE_DELAY),
                    new param_descriptor  (save_restore_group.FILLING,         "PD5",      typeof (int),	  MsgIndex.PD5_GET_SET_TARE_AV_TIME),
                    new param_descriptor  (save_restore_group.FILLING,         "PD6",      typeof (int),	  MsgIndex.PD6_GET_SET_DELAY_AFTER_PREFILL), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD7",      typeof (int),	  MsgIndex.PD7_GET_SET_BLANKING_TIME),
                    new param_descriptor  (save_restore_group.FILLING,         "PD8",      typeof (int),	  MsgIndex.PD8_GET_SET_INFLIGHT_DELAY), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD9",      typeof (int),	  MsgIndex.PD9_GET_SET_FILL_WT_AV_TIME),
                    new param_descriptor  (save_restore_group.FILLING,         "PD10",     typeof (int),	  MsgIndex.PD10_GET_SET_ZERO_TOL),
                    new param_descriptor  (save_restore_group.FILLING,         "PD11",     typeof (int),	  MsgIndex.PD11_GET_SET_TARE_REF), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD12",     typeof (int),	  MsgIndex.PD12_GET_SET_TARE_TOL),
                    new param_descriptor  (save_restore_group.FILLING,         "PD13",     typeof (int),	  MsgIndex.PD13_GET_SET_PREFILL_LEVEL1), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD14",     typeof (int),	  MsgIndex.PD14_GET_SET_FINE_FILL_WT), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD15",     typeof (int),	  MsgIndex.PD15_GET_SET_FILLING_WT),
                    new param_descriptor  (save_restore_group.FILLING,         "PD16",     typeof (int),	  MsgIndex.PD16_GET_SET_INFLIGHT_WT), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD17",     typeof (int),	  MsgIndex.PD17_GET_SET_PREFILL_LEVEL2), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD18",     typeof (int),	  MsgIndex.PD18_GET_SET_FILLING_TIMEOUT), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD19",     typeof (int),	  MsgIndex.PD19_GET_SET_UNDERWT_FILL_TIME), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD20",     typeof (int),	  MsgIndex.PD20_GET_SET_TARE_INTERVAL), 
                    new param_descriptor  (save_restore_group.FILLING,         "PD21",     typeof (int),	  MsgIndex.PD21_GET_SET_BAG_RUPT_BLANKING) ,
                };

            }

            /// <summary>
            /// Rebuilds read_param_list from scratch as MsgIndex values in table order, choosing
            /// groups from the EM100 checkboxes. c is dereferenced only when the calibration box is
            /// ticked. An index listed in several groups, such as the hold time, is added once for
            /// each ticked group that holds it. Init_read_index is called only after the list is
            /// complete.
            /// </summary>
            public override void Populate_read_param_list(Connection c)
            {
                read_param_list = new List<MsgIndex>();

                foreach (param_descriptor p in param_array)
                {
                    bool add_param = false;
                    switch (p.group)
                    {
                        case (save_restore_group.DEVICE_INFO):
                            // Skips "CONNECTION", the only entry in this table with
                            // INVALID_MSG_INDEX, so only FPN and FFV are requested.
                            if (p.param_msgindex != MsgIndex.INVALID_MSG_INDEX) add_param = true;
                            break;
                        case (save_restore_group.CALIBRATION):
                            if (mainForm.ckb_EM100_1_Cal_Params.Checked)
                            {
                                add_param = true;
                                // On an EM100_A, three calibration entries are left out of the
                                // read: nonvolatile zero, preset tare and output format.
                                if (c.Is_Connected_To_EM100_A())
                                {
                                    if (p.param_msgindex == MsgIndex.ZN_GET_SET_NV_ZERO ||
                                        p.param_msgindex == MsgIndex.SP_GET_SET_PRESET_TARE ||
                                        p.param_msgindex == MsgIndex.OF_GET_SET_OUTPUT_FORMAT)
                                    {
                                        add_param = false;
                                    }
                                }

                                // Output format is read only over a serial connection. Combined
                                // with the check above, OF is read only from a non-A variant over
                                // serial.
                                if (c.GetConnectionType() != ConnectionType.SERIAL)
                                {
                                    if (p.param_msgindex == MsgIndex.OF_GET_SET_OUTPUT_FORMAT)
                                    {
                                        add_param = false;
                                    }
                                }
                            }
                            break;
                        case (save_restore_group.STABILITY):
                            add_param = mainForm.ckb_EM100_2_Motion_Params.Checked;
                            break;
                        case (save_restore_group.ECAL):
                            add_param = mainForm.ckb_EM100_3_eCal_Params.Checked;
                            break;
                        case (save_restore_group.SETPPOINT):
                            add_param = mainForm.ckb_EM100_4_SetPoint_Params.Checked;
                            break;
                        case (save_restore_group.SERIAL_COMS):
                            add_param = mainForm.ckb_EM100_5_SerialComms_Params.Checked;
                            break;
                        case (save_restore_group.CAN_COMS):
                            add_param = mainForm.ckb_EM100_6_CAN_Params.Checked;
                            break;
                        case (save_restore_group.TRIGGER):
                            add_param = mainForm.ckb_EM100_7_Trigger_Params.Checked;
                            break;
                        case (save_restore_group.SYNCHRONIZATION):
                            add_param = mainForm.ckb_EM100A_Sync_Params.Checked;
                            break;
                        case (save_restore_group.RETRIGGER):
                            add_param = mainForm.ckb_EM100C_ReTrigger_Params.Checked;
                            break;
                        case (save_restore_group.FILLING):
                            add_param = mainForm.ckb_EM100F_Filling_Params.Checked;
                            break;

                    }
                    if (add_param)
                    {
                        read_param_list.Add(p.param_msgindex);
                    }

                }

                // Runs after the list is built, so it sees the final list.
                Init_read_index();
            }




            /// <summary>
            /// Appends a new "CE" descriptor with no value set. It is called ahead of each kept
            /// calibration entry, at each eCal entry that holds a value, and before "CS", so a
            /// write list can hold several CE entries. For example, two kept calibration values
            /// give CE, CM1, CE, CM2.
            /// </summary>
            void Add_CE_To_write_param_list()
            {
                param_descriptor PD = new param_descriptor(save_restore_group.CALIBRATION, "CE", typeof(int), MsgIndex.CE_GET_SET_TAC_VAL);
                write_param_list.Add(PD);
            }

            /// <summary>
            /// Builds write_param_list in table order from the entries that hold a value after a
            /// script load, filtered by device variant and connection type. The second switch
            /// records which save commands are needed. When ckb_Device_Save_To_NVM is ticked, those
            /// save commands are appended after all the values. c must be non-null whenever any
            /// calibration, eCal or later-group entry holds a value.
            /// </summary>
            public override void Populate_write_param_list(Connection c)
            {
                bool write_cal = false;
                bool write_all_cmd = false;
                bool write_sp = false;
                bool write_filling = false;

                // Read once at the start; it only decides whether save commands are appended at
                // the end.
                bool write_params = mainForm.ckb_Device_Save_To_NVM.Checked;

                write_param_list = new List<param_descriptor>();


                // Carries the AG_ABS_GAIN_MVV value forward to the later AG_ABS_GAIN_INC entry in
                // the same pass. This only works because the table lists the MVV entry first.
                bool Eabs_Gain_mvv_In_List = false;
                int Eag_Gabs_mvv = 0;

                foreach (param_descriptor p in param_array)
                {
                    // Entries with no value are skipped before any group rule applies, so only
                    // identifiers actually loaded can be written.
                    bool add_param = p.param2_value != null;

                    if (add_param)
                    {
                        // Stability has no case here, so a stability entry that holds a value is
                        // always kept.
                        switch (p.group)
                        {
                            case (save_restore_group.DEVICE_INFO):
                                // Device info, such as the part number and firmware version, is
                                // loaded and checked but never written back.
                                add_param = false;
                                break;
                            case (save_restore_group.CALIBRATION):
                                // Applies the same exclusions as the read list, so the set of
                                // calibration values written matches the set that would be read.
                                if (c.Is_Connected_To_EM100_A())
                                {
                                    if (p.param_msgindex == MsgIndex.ZN_GET_SET_NV_ZERO ||
                                        p.param_msgindex == MsgIndex.SP_GET_SET_PRESET_TARE ||
                                        p.param_msgindex == MsgIndex.OF_GET_SET_OUTPUT_FORMAT)
                                    {
                                        add_param = false;
                                    }
                                }

                                if (c.GetConnectionType() != ConnectionType.SERIAL)
                                {
                                    if (p.param_msgindex == MsgIndex.OF_GET_SET_OUTPUT_FORMAT)
                                    {
                                        add_param = false;
                                    }
                                }

                                // The CE entry is added here, just before the calibration value
                                // itself is appended further down.
                                if (add_param)
                                {
                                    Add_CE_To_write_param_list();
                                }

                                break;
                            case (save_restore_group.ECAL):
                                // Added for every eCal entry that holds a value, before the serial
                                // check, so a CE is added even for an entry that ends up dropped
                                // or merged.
                                Add_CE_To_write_param_list();

                                // Over serial, the two gain entries are not sent alone but merged
                                // into one "AG" entry. On other connection types add_param stays
                                // true, so each eCal entry is sent separately.
                                if (c.GetConnectionType() == ConnectionType.SERIAL)
                                {
                                    add_param = false;

                                    if (p.param_msgindex == MsgIndex.AG_GET_SET_ABS_GAIN_MVV)
                                    {
                                        Eabs_Gain_mvv_In_List = true;

                                        // A direct unboxing cast. The value must be a boxed int,
                                        // which the int branch of the parser stores for this
                                        // entry.
                                        Eag_Gabs_mvv = (int)p.param2_value;
                                    }
                                    else if (p.param_msgindex == MsgIndex.AG_GET_SET_ABS_GAIN_INC)
                                    {
                                        // If the MVV entry had no value, the INC value is dropped
                                        // and no combined AG entry is produced.
                                        if (Eabs_Gain_mvv_In_List)
                                        {
                                            int Eag_Gabs_inc = (int)p.param2_value;

                                            // Joins the two ints with a single space; for example,
                                            // 2000 and 150 give "2000 150".
                                            string Eag_cat = string.Format("{0} {1}", Eag_Gabs_mvv, Eag_Gabs_inc);

                                            param_descriptor PD = new param_descriptor(save_restore_group.ECAL, "AG", typeof(string), MsgIndex.AG_GET_SET_ABS_GAIN_MVV_INC);
                                            PD.param2_value_set(Eag_cat);
                                            // The combined entry is added straight to the write
                                            // list. Like kept table entries, it sets write_cal, so
                                            // the CS save is appended when saving is ticked.
                                            write_param_list.Add(PD);
                                            write_cal = true;
                                        }
                                    }
                                    else add_param = true;

                                }

                                break;
                            case (save_restore_group.SETPPOINT):
                                // Setpoint values are written only to variants other than EM100_A.
                                add_param = (!c.Is_Connected_To_EM100_A());
                                break;
                            case (save_restore_group.SERIAL_COMS):
                                // Both serial-port and CAN settings are written only over a serial
                                // connection.
                                add_param = c.GetConnectionType() == ConnectionType.SERIAL;
                                break;
                            case (save_restore_group.CAN_COMS):
                                add_param = c.GetConnectionType() == ConnectionType.SERIAL;
                                break;
                            case (save_restore_group.TRIGGER):
                                // Trigger values go only to variants other than EM100_A. Each of
                                // the next three groups goes only to its own variant:
                                // synchronization to A, retriggering to C, filling to F.
                                add_param = (!c.Is_Connected_To_EM100_A());
                                break;
                            case (save_restore_group.SYNCHRONIZATION):
                                add_param = c.Is_Connected_To_EM100_A();
                                break;
                            case (save_restore_group.RETRIGGER):
                                add_param = c.Is_Connected_To_EM100_C();
                                break;
                            case (save_restore_group.FILLING):
                                add_param = c.Is_Connected_To_EM100_F();
                                break;
                        }

                    }

                    // Maps each kept entry to a save command: calibration and eCal need CS,
                    // setpoints need SS, filling needs SDD, and every other group needs WP.
                    if (add_param)
                    {
                        switch (p.group)
                        {
                            case (save_restore_group.CALIBRATION):
                            case (save_restore_group.ECAL):
                                write_cal = true;
                                break;
                            case (save_restore_group.SETPPOINT):
                                write_sp = true;
                                break;
                            case (save_restore_group.FILLING):
                                write_filling = true;
                                break;
                            default:
                                write_all_cmd = true;
                                break;
                        }
                        write_param_list.Add(p);
                    }
                }

                // The save commands come after every value in the list, each at most once, in the
                // order CE then CS, WP, SS, SDD.
                if (write_params)
                {
                    if (write_cal)
                    {
                        // The CS command is preceded by its own CE entry.
                        Add_CE_To_write_param_list();
                        param_descriptor PD1 = new param_descriptor(save_restore_group.SAVE_PARAMS, "CS", typeof(string), MsgIndex.CS_EXEC_CALIBRATION_SAVE);
                        write_param_list.Add(PD1);
                    }
                    if (write_all_cmd)
                    {
                        param_descriptor PD2 = new param_descriptor(save_restore_group.SAVE_PARAMS, "WP", typeof(string), MsgIndex.WP_WRITE_PARAMS);
                        write_param_list.Add(PD2);
                    }
                    if (write_sp)
                    {
                        param_descriptor PD3 = new param_descriptor(save_restore_group.SAVE_PARAMS, "SS", typeof(string), MsgIndex.SS_SAVE_SETPOINTS);
                        write_param_list.Add(PD3);
                    }
                    if (write_filling)
                    {
                        param_descriptor PD4 = new param_descriptor(save_restore_group.SAVE_PARAMS, "SDD", typeof(string), MsgIndex.SDD_EXEC_SAVE_DOSING_PARAMS);
                        write_param_list.Add(PD4);
                    }
                }
            }



        }

        public partial class TR2_Save_Restore : Save_Restore
        {

            /// <summary>
            /// Fills param_array with the TR2 table. Compared with the EM100 table it has fewer
            /// calibration and stability entries and adds gravity, loadcell and user-data groups.
            /// </summary>
            public TR2_Save_Restore(MainForm mf)
            : base(mf)
            {
                // GV is the only decimal entry, so it is the only one parsed through the decimal
                // branch. User data appears both as one "UD" entry and as four numbered entries,
                // and the read list picks between them by connection type. The CAN speed
                // identifier here is "NS2", with no space.
                param_array = new param_descriptor[]
                {
                    new param_descriptor ( save_restore_group.DEVICE_INFO, "CONNECTION"   ,            typeof ( string),          MsgIndex.INVALID_MSG_INDEX ) ,
                    new param_descriptor ( save_restore_group.DEVICE_INFO, "FPN",                      typeof (string ),          MsgIndex.FPN_GET_FENSAREN_PART_NUM ) ,
                    new param_descriptor ( save_restore_group.DEVICE_INFO, "FFV",                      typeof (string),           MsgIndex.FFV_GET_FENSAREN_FW_VERSION ) ,

                    new param_descriptor ( save_restore_group.CALIBRATION, "CM",                       typeof (int),			  MsgIndex.CM_GET_SET_MAX_VALUE),
                    new param_descriptor ( save_restore_group.CALIBRATION, "CI",                       typeof (int),			  MsgIndex.CI_GET_SET_MIN_VALUE),
                    new param_descriptor ( save_restore_group.CALIBRATION, "ZT",                       typeof (int),			  MsgIndex.ZT_GET_SET_ZERO_TRACKING),
                    new param_descriptor ( save_restore_group.CALIBRATION, "ZR",                       typeof (int),			  MsgIndex.ZR_GET_SET_ZERO_RANGE),
                    new param_descriptor ( save_restore_group.CALIBRATION, "ZI",                       typeof (int),			  MsgIndex.ZI_GET_SET_INITIAL_ZERO_RANGE) ,

                    new param_descriptor ( save_restore_group.STABILITY,   "FL",                       typeof (int),			  MsgIndex.FL_GET_SET_FILTER_SETTING) ,
                    new param_descriptor ( save_restore_group.STABILITY,   "UR",                       typeof (int),			  MsgIndex.UR_GET_SET_UPDATE_RATE),
                    new param_descriptor ( save_restore_group.STABILITY,   "NR",                       typeof (int),			  MsgIndex.NR_GET_SET_NO_MOTION_RANGE),
                    new param_descriptor ( save_restore_group.STABILITY,   "NT",                       typeof (int),			  MsgIndex.NT_GET_SET_NO_MOTION_TIME) ,


                    new param_descriptor ( save_restore_group.GRAVITY,     "EG",                       typeof (int),          	MsgIndex.EG_DG_IS_GRAVITY_COMP),
                    new param_descriptor ( save_restore_group.GRAVITY,     "GV",                       typeof (decimal),      	MsgIndex.GV_GET_SET_GRAVITY_AT_CURRENT_SITE),

                    new param_descriptor ( save_restore_group.CAN_COMS,    "NS2",                      typeof (int),			  MsgIndex.NS_2_GET_SET_CAN_BUS_SPEED),

                    new param_descriptor ( save_restore_group.LOADCELL,    "LC",                       typeof (int),		      MsgIndex.LC_GET_SET_LOADCELL_MIN_CURRENT),

                    new param_descriptor ( save_restore_group.USER_DATA,   "UD",                       typeof (string),		      MsgIndex.UD_GET_SET_USER_DATA),

                    new param_descriptor ( save_restore_group.USER_DATA,   "UD_1",                     typeof (string),		      MsgIndex.UD_GET_SET_USER_DATA1),
                    new param_descriptor ( save_restore_group.USER_DATA,   "UD_2",                     typeof (string),		      MsgIndex.UD_GET_SET_USER_DATA2),
                    new param_descriptor ( save_restore_group.USER_DATA,   "UD_3",                     typeof (string),		      MsgIndex.UD_GET_SET_USER_DATA3),
                    new param_descriptor ( save_restore_group.USER_DATA,   "UD_4",                     typeof (string),		      MsgIndex.UD_GET_SET_USER_DATA4),
                };
            }



            /// <summary>
            /// Rebuilds read_param_list from the TR2 checkboxes in table order. Calibration is
            /// taken as a whole, with no variant filtering. c is dereferenced for every user-data
            /// entry whether or not its box is ticked, so c must be non-null. After the list is
            /// built, Init_read_index runs, followed by UD_CAN_Init.
            /// </summary>
            public override void Populate_read_param_list(Connection c)
            {
                read_param_list = new List<MsgIndex>();

                foreach (param_descriptor p in param_array)
                {
                    bool add_param = false;
                    switch (p.group)
                    {
                        case (save_restore_group.DEVICE_INFO):
                            if (p.param_msgindex != MsgIndex.INVALID_MSG_INDEX) add_param = true;
                            break;
                        case (save_restore_group.CALIBRATION):
                            if (mainForm.ckb_TR2_1_Cal_Params.Checked)
                            {
                                add_param = true;
                            }
                            break;
                        case (save_restore_group.STABILITY):
                            add_param = mainForm.ckb_TR2_2_Motion_Params.Checked;
                            break;
                        case (save_restore_group.GRAVITY):
                            add_param = mainForm.ckb_TR2_Gravity_Params.Checked;
                            break;
                        case (save_restore_group.CAN_COMS):
                            add_param = mainForm.ckb_TR2_CANbus_Params.Checked;
                            break;
                        case (save_restore_group.LOADCELL):
                            add_param = mainForm.ckb_TR2_LoadcellMinCurrent_Params.Checked;
                            break;
                        case (save_restore_group.USER_DATA):
                            // Over serial only the single UD entry is read; over any other
                            // connection the four numbered entries are read instead. For example,
                            // with the user-data box ticked, serial gives one UD request and a
                            // non-serial connection gives four.
                            if (c.GetConnectionType() == ConnectionType.SERIAL)
                            {
                                add_param = mainForm.ckb_TR2_UserData_Params.Checked && p.param_msgindex == MsgIndex.UD_GET_SET_USER_DATA;
                            }
                            else
                            {
                                add_param = mainForm.ckb_TR2_UserData_Params.Checked && p.param_msgindex != MsgIndex.UD_GET_SET_USER_DATA;
                            }

                            break;
                        // The TR2 table has no entries in these groups; their cases leave
                        // add_param false.
                        case (save_restore_group.ECAL):
                            break;
                        case (save_restore_group.SETPPOINT):
                            break;
                        case (save_restore_group.SERIAL_COMS):
                            break;

                    }
                    if (add_param)
                    {
                        read_param_list.Add(p.param_msgindex);
                    }

                }

                Init_read_index();

                // Runs on every rebuild, whatever the user-data checkbox or connection type, and
                // always after Init_read_index.
                UD_CAN_Init("");
            }


        }
    }
}
