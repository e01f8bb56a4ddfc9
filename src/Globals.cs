/*
 * Holds shared colours, display strings and constants, plus static helpers that turn device
 * replies and raw values into display text. The helpers cover weight-message parsing, model-number
 * checks, firmware version formatting and weight and mV/V formatting. The weight helpers share
 * three sentinels: DeviceStringToWeight produces them, WeightToString renders the over and under
 * ones, and Weight_Single_Is_Legal rejects all three.
 */
using System;
using System.Drawing;
using System.Globalization;


namespace ZENRIVEX
{
    class Globals
    {
        public static readonly Color INVALID_CAL_VAL_COLOUR = Color.FromArgb(240, 70, 70);
        public static readonly Color VALID_CAL_VAL_COLOUR = SystemColors.Window;
        public static readonly Color TEXT_COLOR_SUCCESS = Color.Green;
        public static readonly Color TEXT_COLOR_NEUTRAL = SystemColors.ControlText;
        public static readonly Color TEXT_COLOR_FAIL = Color.Red;
        public const string NO_COM_PORTS_STR = "<No COM ports found>";
        public const string NO_PCAN_INTERFACES_FOUND = "<No Peak PCAN-USB adaptors found>";

        public static readonly Color LED_OFF_COLOUR = Color.Gray;
        public static readonly Color LED_ON_COLOUR = Color.Green;

        public static readonly int TARE_OPTIONS_NORMAL_Y_POS = 245;
        public static readonly int ECAL_OPTIONS_NORMAL_Y_POS = 360;

        public const string SHORTCUT_UNUSED_TXT = "<Unused>";

        public const int SERIAL_BAUD_9600 = 9600;
        public const int SERIAL_BAUD_19200 = 19200;
        public const int SERIAL_BAUD_38400 = 38400;
        public const int SERIAL_BAUD_57600 = 57600;
        public const int SERIAL_BAUD_115200 = 115200;


        /// <summary>
        /// Accepts only replies starting with "W" that are 17 to 22 characters long. The weight
        /// text starts at index 2 if the second character is '1', '2' or '3', otherwise at index 1.
        /// Gross and net each take (Length - 4 - start) / 2 characters, followed by two hex status
        /// characters. For example, with length 20 and a second character of '1', each weight is 7
        /// characters (2-8 and 9-15) and the status is at 16-17. Any other input gives empty
        /// strings and status -1.
        /// </summary>
        public static Tuple<string, string, short> GetWeightStringFromGwMsgResponse(string gwResp)
        {
            string grossweight;
            string netweight;
            short status;

            if (gwResp.StartsWith("W")
                && gwResp.Length >= 17 && gwResp.Length <= 22)
            {
                int weightStart = ((gwResp[1] == '1') || (gwResp[1] == '2') || (gwResp[1] == '3')) ? 2 : 1;
                int weightLen = (gwResp.Length - 4 - weightStart) / 2;

                grossweight = gwResp.Substring(weightStart, weightLen);
                if (grossweight.StartsWith("uuuuu"))
                    grossweight = "<Under>";
                else if (grossweight.StartsWith("ooooo"))
                    grossweight = "<Over>";
                netweight = gwResp.Substring(weightStart + weightLen, weightLen);
                if (netweight.StartsWith("uuuuu"))
                    netweight = "<Under>";
                else if (netweight.StartsWith("ooooo"))
                    netweight = "<Over>";
                // byte.Parse throws FormatException if these two characters are not hex digits.
                status = byte.Parse(gwResp.Substring(weightStart + (2 * weightLen), 2), NumberStyles.AllowHexSpecifier);
            }
            else
            {
                grossweight = "";
                netweight = "";
                status = -1;
            }

            return Tuple.Create(grossweight, netweight, status);
        }

        /// <summary>
        /// Valid only when the upper three bytes equal the fixed prefix constant and the low byte
        /// is one of the four listed codes. A different upper part returns false whatever the low
        /// byte is.
        /// </summary>
        static public bool IsValidEm100Model(int full_pn)
        {
            bool isValid = false;

            if ((((full_pn & 0xFFFFFF00L) == 0x454D3100L)))
                switch ((full_pn & 0xFF))
                {
                    case 65:
                    case 67:
                    case 70:
                    case 71:

                        isValid = true;
                        break;
                }
            return isValid;
        }

        /// <summary>
        /// On a valid code, modelNo is "EM100-" followed by the low byte as a character. It is
        /// "???" when the prefix matches but the code does not, and empty when the prefix does not
        /// match.
        /// </summary>
        static public bool IsValidEm100Model(int full_pn, out string modelNo)
        {
            bool isValid = false;
            modelNo = "";

            if ((((full_pn & 0xFFFFFF00L) == 0x454D3100L)))
            {
                int dblchr = (full_pn & 0xFF);
                switch (dblchr)
                {
                    case 65:
                    case 67:
                    case 70:
                    case 71:

                        isValid = true;
                        modelNo = string.Format("EM100-{0}", ((char)dblchr));
                        break;
                    default:
                        modelNo = "???";
                        break;
                }
            }
            return isValid;
        }


        /// <summary>
        /// The upper 16 bits give the first part and the lower 16 bits the second. For example,
        /// 0x0003000A gives "V03.10".
        /// </summary>
        static public string EM100_CANopen_Get_FFV_From_U32(uint fwVersion)
        {
            return string.Format("V{0:00}.{1:00}", fwVersion >> 16, fwVersion & 0xFFFF);
        }


        /// <summary>
        /// The low byte gives the first part and everything above it gives the second. For example,
        /// 0x0205 gives "V05.02".
        /// </summary>
        static public string TR2_CAN_Get_FFV_From_U32(uint fwVersion)
        {
            return string.Format("V{0:00}.{1:00}", fwVersion & 0xFF, fwVersion >> 8);
        }


        /// <summary>
        /// Inserts a dot after the first two characters and prefixes "V", so "0123" becomes
        /// "V01.23". Strings shorter than four characters are returned unchanged.
        /// </summary>
        public static string TR2_Serial_Get_FFV_From_String(string fwVersion)
        {
            string tr2_ffv_string = fwVersion;
            if (tr2_ffv_string.Length >= 4)
            {
                tr2_ffv_string = tr2_ffv_string.Insert(2, ".");
                tr2_ffv_string = "V" + tr2_ffv_string;
            }
            return tr2_ffv_string;
        }



        /// <summary>
        /// Sentinel weights. DeviceStringToWeight returns them for under-range, over-range and
        /// unparsable text.
        /// </summary>
        public const int OVERWEIGHT_VALUE = 2000000000;
        public const int UNDERWEIGHT_VALUE = -2000000000;
        public const float ILLEGAL_NUMERIC_VALUE = -10000000000f;




        /// <summary>
        /// Values at or beyond the sentinels become "&lt;Under&gt;" or "&lt;Over&gt;". Positive
        /// values get an explicit plus sign and others do not, so 2.5 gives "+2.5".
        /// </summary>
        public static string WeightToString(float w)
        {
            string weightStr;
            if (w <= UNDERWEIGHT_VALUE)
                weightStr = "<Under>";
            else if (w >= OVERWEIGHT_VALUE)
                weightStr = "<Over>";
            else
                weightStr = (w > 0) ? string.Format("+{0}", w) : string.Format("{0}", w);
            return weightStr;
        }

        /// <summary>
        /// Unlike the overload above, no plus sign is added. For example, 1.234 with nof_dps 2
        /// gives "1.23".
        /// </summary>
        public static string WeightToString(float w, int nof_dps)
        {
            string weightStr;
            if (w <= UNDERWEIGHT_VALUE)
                weightStr = "<Under>";
            else if (w >= OVERWEIGHT_VALUE)
                weightStr = "<Over>";
            else
                weightStr = w.ToString("F" + nof_dps.ToString());
            return weightStr;
        }


        // convert legal strings to floats, otherwise return illegal tokens
        public static float DeviceStringToWeight(string rxStr)
        {
            // Strings of two characters or fewer keep this illegal value.
            float result = ILLEGAL_NUMERIC_VALUE;

            if (rxStr.Length > 2)
            {
                // Skips one leading character, or two when the second is '1', '2' or '3', then
                // parses the rest with the device culture. For example, "W2+150" parses "+150" and
                // returns 150.
                int minusSignPos = ((rxStr[1] == '1') || (rxStr[1] == '2') || (rxStr[1] == '3')) ? 2 : 1;
                string weightSubstr = rxStr.Substring(minusSignPos);
                if (!float.TryParse(weightSubstr, NumberStyles.Number, ZENRIVEX.DeviceCulture, out result))
                {
                    if (weightSubstr.StartsWith("uuuuu"))
                        result = UNDERWEIGHT_VALUE;
                    else if (weightSubstr.StartsWith("ooooo"))
                        result = OVERWEIGHT_VALUE;
                    else
                    {
                        result = ILLEGAL_NUMERIC_VALUE;
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Exact comparison matches the sentinels because DeviceStringToWeight assigns them
        /// unchanged.
        /// </summary>
        public static bool Weight_Single_Is_Legal(float w)
        {
            if (w == ILLEGAL_NUMERIC_VALUE)
                return false;
            if (w == UNDERWEIGHT_VALUE)
                return false;
            if (w == OVERWEIGHT_VALUE)
                return false;
            return true;
        }


        /// <summary>
        /// Int32.MaxValue and Int32.MinValue mark over and under range. Any other value is divided
        /// by Utils.TenToPositivePower(implied_dps) and shown with implied_dps decimal places. "
        /// mV/V" is appended when appendUnits is true.
        /// </summary>
        public static string mVVToString(int mvv, uint implied_dps, bool appendUnits)
        {
            string str;
            if (mvv == Int32.MaxValue)
                str = "<Over>";
            else if (mvv == Int32.MinValue)
                str = "<Under>";
            else
            {
                float f = (float)Utils.TenToPositivePower(implied_dps);
                str = (mvv / f).ToString("F" + implied_dps.ToString());
                if (appendUnits)
                {
                    str = str + " mV/V";
                }
            }
            return str;
        }
 
    }
}
