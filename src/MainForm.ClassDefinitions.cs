/*
 * Declares the main form's enumerations for chart timebase, channels, communication modes, chart
 * sampling, triggers and parameter groups, plus a save/restore subclass and a small combobox item
 * type. The subclass's Populate_write_param_list turns the entries of param_array that hold a
 * value into an ordered write_param_list for a given connection. It drops device-info entries and
 * reshapes user data: on serial it is sent as one block, on CAN as 8-character chunks. A password
 * unlock descriptor goes before the first written entry, an optional save-to-NVM command goes
 * after them, and a password lock descriptor closes the list. The save choice is read from a
 * checkbox on mainForm each time the list is built.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Diagnostics.Contracts;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        #region CLASS DEFINITIONS
        #region ENUMERATIONS

        private enum xaxis_timebase : int
        {
            MILLISECS = 0,
            SECS,
            MINS
        };

        /// <summary>
        /// Channels are numbered from zero, and MAX_CHANNELS equals the count of real channels, so
        /// it can serve as an array length or loop bound.
        /// </summary>
        private enum ChannelNum : uint
        {
            CHANNEL_1 = 0,     // Default channel
            CHANNEL_2 = 1,
            CHANNEL_3 = 2,
            CHANNEL_4 = 3,
            MAX_CHANNELS = 4
        };


        /// <summary>
        /// Only three modes exist; OP_CHECK is zero, so it is the value a ChannelMode field holds
        /// before anything assigns it.
        /// </summary>
        private enum ChannelMode : uint
        {
            // Checks if the given data is serial number or connection or streaming
            OP_CHECK = 0,
            // Ethernet communication Mode : Polling
            POLLING = 1,
            // Ethernet communcation Mode : Streaming
            STREAMING = 2
        };

        public enum chart_samplerate : int
        {
            SAMPLE_ALL_SAMPLES = 0,		// Set default at 0/no sorting.
            SAMPLE_1SEC,				// Set default at 1 second sampling
            SAMPLE_2SECS,
            SAMPLE_5SECS,
            SAMPLE_10SECS,
            SAMPLE_20SECS,
            SAMPLE_30SECS,
            SAMPLE_60SECS
        };

        public enum chart_trigger : int
        {
            WEIGHT_RISES_ABOVE = 0,
            WEIGHT_DROPS_BELOW,
            TIME_SECS_REACHES,
            TIME_MSECS_REACHES,
            NEVER               // Keep last 
        };

        /// <summary>
        /// NONE is -1 so that DEVICE_INFO starts at 0 and the remaining groups follow in
        /// declaration order.
        /// </summary>
        public enum save_restore_group : int
        {
            NONE = -1,
            DEVICE_INFO = 0,
            CALIBRATION,
            STABILITY,
            ECAL,
            SETPPOINT,
            SERIAL_COMS,
            CAN_COMS,
            TRIGGER,
            SYNCHRONIZATION,
            RETRIGGER,
            FILLING,
            GRAVITY,
            USER_DATA,
            LOADCELL,
            PASSWORD,
            SAVE_PARAMS
        };
        #endregion

        public partial class TR2_Save_Restore : Save_Restore {
            #region methods
            /// <summary>
            /// Rebuilds write_param_list from scratch on each call, so an earlier list is
            /// discarded. The order of param_array matters, because the serial user-data path joins
            /// chunks in the order they are met. num_params counts the entries actually written and
            /// decides when the unlock and lock descriptors are added.
            /// </summary>
            public override void Populate_write_param_list(Connection c) {
                // This local hides the UD_CAN_str property of the same name, so joining chunks
                // here never changes the property.
                string UD_CAN_str = string.Empty;
                int num_params = 0;
                bool save_to_nvm = mainForm.ckb_Device_Save_To_NVM.Checked;

                write_param_list = new List<param_descriptor>();
                foreach (param_descriptor it in param_array) {
                    // Entries without a value are skipped entirely, including user-data chunks,
                    // which are then left out of any joined string.
                    bool valid = it.param2_value != null;       // notnull if some string or value has been passed to set for this param, otherwise this param is not written

                    if (valid) {

                        switch (it.group) {

                            // DEVICE_INFO is the only group that is always excluded. Groups that
                            // only break, such as ECAL, SETPPOINT, SERIAL_COMS and the default
                            // ones, keep valid as true and are written.
                            case save_restore_group.DEVICE_INFO:
                                valid = false;
                                break;

                            case save_restore_group.CALIBRATION:
                                valid = true;
                                break;

                            case save_restore_group.STABILITY:
                                valid = true;
                                break;

                            case save_restore_group.GRAVITY:
                                valid = true;
                                break;
                            case save_restore_group.CAN_COMS:
                                valid = true;
                                break;
                            case save_restore_group.LOADCELL:
                                valid = true;
                                break;
                            case save_restore_group.USER_DATA:
                                if (c.GetConnectionType() == ConnectionType.SERIAL) {
                                    // when using serial save user data as a block
                                    if (it.param_msgindex == MsgIndex.UD_GET_SET_USER_DATA) {
                                        // On serial the whole user-data string is written only if
                                        // it is non-empty. An empty block is skipped like a null
                                        // one.
                                        valid = ((string)it.param2_value).Length > 0;
                                    }
                                    else {
                                        // Individual chunks are never written on serial; their
                                        // text is only collected into the local string.
                                        valid = false;

                                        switch (it.param_msgindex) {
                                            case MsgIndex.UD_GET_SET_USER_DATA1:
                                                UD_CAN_str += (string)it.param2_value;
                                                break;

                                            case MsgIndex.UD_GET_SET_USER_DATA2:
                                                UD_CAN_str += (string)it.param2_value;
                                                break;

                                            case MsgIndex.UD_GET_SET_USER_DATA3:
                                                UD_CAN_str += (string)it.param2_value;
                                                break;

                                            case MsgIndex.UD_GET_SET_USER_DATA4:
                                                // Reaching chunk 4 ends the collection. The joined
                                                // text of the chunks seen so far becomes one block
                                                // write, so chunks that come after chunk 4 in
                                                // param_array are not included.
                                                UD_CAN_str += (string)it.param2_value;

                                                // come here when we have UD string
                                                param_descriptor it1 = new param_descriptor( save_restore_group.USER_DATA, "UD", typeof( System.String ), MsgIndex.UD_GET_SET_USER_DATA );
                                                it1.param2_value = UD_CAN_str;
                                                num_params++;
                                                // This block write counts as a written entry. If it
                                                // is the first one, the unlock descriptor is placed
                                                // before it, the same way as in the general path
                                                // below.
                                                if (num_params == 1) {
                                                    write_param_list.Add( new param_descriptor( save_restore_group.PASSWORD, "PW_Enabled", typeof( System.String ), MsgIndex.PW_CAL_MODE_PASSWORD_632111 ) );
                                                }
                                                write_param_list.Add( it1 );
                                                break;

                                            default:
                                                break;
                                        }
                                    }
                                }
                                else {   // CAN, write user data in 8 byte chunks
                                    // write user data
                                    if (it.param_msgindex == MsgIndex.UD_GET_SET_USER_DATA) {
                                        // The full string is not written as it is. It is replaced
                                        // by up to four chunk entries built below, so clearing
                                        // valid keeps it from being added a second time.
                                        valid = false;  //we'll do this next

                                        string s = (string)it.param2_value;
                                        if (s.Length > 0) {
                                            // The chunks count as written params, so they get the unlock and lock too.
                                            if (++num_params == 1) {
                                                write_param_list.Add(new param_descriptor(save_restore_group.PASSWORD, "PW_Enabled", typeof(System.String), MsgIndex.PW_CAL_MODE_PASSWORD_632111));
                                            }
                                            param_descriptor it1 = new param_descriptor(save_restore_group.USER_DATA, "UD_1", typeof(System.String), MsgIndex.UD_GET_SET_USER_DATA1);
                                            // Each chunk takes at most 8 characters. For a
                                            // 20-character string, UD_1 gets characters 0–7, UD_2
                                            // gets 8–15 and UD_3 gets 16–19, with no UD_4.
                                            // Characters past 32 are not written.
                                            it1.param2_value = s.Length > 8 ? s.Substring(0, 8) : s;
                                            write_param_list.Add(it1);

                                            if (s.Length > 8) {
                                                it1 = new param_descriptor(save_restore_group.USER_DATA, "UD_2", typeof(System.String), MsgIndex.UD_GET_SET_USER_DATA2);
                                                it1.param2_value = s.Length > 16 ? s.Substring(8, 8) : s.Substring(8);
                                                write_param_list.Add(it1);
                                            }
                                            if (s.Length > 16) {
                                                it1 = new param_descriptor(save_restore_group.USER_DATA, "UD_3", typeof(System.String), MsgIndex.UD_GET_SET_USER_DATA3);
                                                it1.param2_value = s.Length > 24 ? s.Substring(16, 8) : s.Substring(16);
                                                write_param_list.Add(it1);
                                            }
                                            if (s.Length > 24) {
                                                it1 = new param_descriptor(save_restore_group.USER_DATA, "UD_4", typeof(System.String), MsgIndex.UD_GET_SET_USER_DATA4);
                                                it1.param2_value = s.Length > 32 ? s.Substring(24, 8) : s.Substring(24);
                                                write_param_list.Add(it1);
                                            }
                                        }
                                    }
                                    else {
                                        // On CAN the separate chunk entries are written as they
                                        // are, through the general path below.
                                        valid = true;
                                    }
                                }
                                break;

                            case save_restore_group.ECAL:
                                // We'll write Ecal
                                break;

                            case save_restore_group.SETPPOINT:
                                // we'll set
                                break;

                            case save_restore_group.SERIAL_COMS:
                                // we'll set
                                break;

                            default:
                                break;
                        }

                        // Each written entry raises num_params. Only the first one causes the
                        // unlock descriptor to be inserted, so the unlock comes once, before any
                        // write.
                        if (valid) {
                            num_params++;

                            // if this is the first valid param then add:
                            // - password
                            if (num_params == 1) {
                                param_descriptor unlock = new param_descriptor(save_restore_group.PASSWORD, "PW_Enabled", typeof(System.String), MsgIndex.PW_CAL_MODE_PASSWORD_632111);
                                write_param_list.Add(unlock);
                            }

                            write_param_list.Add(it);
                        }
                    }
                }

                // if user is asking to save then issue save command
                if (save_to_nvm) {
                    param_descriptor save = new param_descriptor(save_restore_group.SAVE_PARAMS, "CS", typeof(System.String), MsgIndex.CS_EXEC_CALIBRATION_SAVE);
                    write_param_list.Add(save);
                }

                // The lock descriptor is added only when at least one entry was written, which
                // pairs it with the single unlock added earlier.
                if(num_params > 0) {
                    // if at least one param added then add:
                    // - disable password at the end
                    param_descriptor disable_unlock = new param_descriptor(save_restore_group.PASSWORD, "PW_Disabled", typeof(System.String), MsgIndex.PW_CAL_MODE_PASSWORD_0);
                    write_param_list.Add(disable_unlock);
                }
            }

            /// <summary>
            /// Holds user-data text that is built up outside Populate_write_param_list. Only the
            /// two methods below set it.
            /// </summary>
            public string UD_CAN_str { get; private set; }
            /// <summary>
            /// Resets the collected text to the given string, which may itself be null.
            /// </summary>
            public void UD_CAN_Init(string s) {
                UD_CAN_str = s;
            }
            /// <summary>
            /// Null pieces are ignored, so appending null leaves the current text as it is.
            /// </summary>
            public void UD_CAN_Append(string s) {
                if (s != null) {
                    UD_CAN_str += s;
                }
            }
            #endregion
        }

        #endregion
    }

    #region BOX ITEM CLASS
    /// <summary>
    /// A very simple container for a display-name and display-value
    /// This container can be used to populate comboboxes
    /// </summary>
    public class BoxItem
    {
        /// <summary>
        /// Text shown in the combobox for this item.
        /// </summary>
        public string displayTxt { get; set; }
        public int tagValue { get; set; }       // some boxes are indexed
        public Object tagObject { get; set; }    // some boxes are holding objects

        /// <summary>
        /// Only tagValue is set; tagObject keeps its default of null.
        /// </summary>
        public BoxItem(string txt, int val)
        {
            displayTxt = txt;
            tagValue = val;
        }

        /// <summary>
        /// Only tagObject is set; tagValue keeps its default of 0, so callers must know which
        /// constructor was used to read the right tag.
        /// </summary>
        public BoxItem(string txt, Object val)
        {
            displayTxt = txt;
            tagObject = val;
        }
    }
    #endregion
}
