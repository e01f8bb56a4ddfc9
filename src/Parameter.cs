/*
 * Holds a pair of inclusive bounds as boxed objects and converts them on demand to float, int,
 * uint or decimal. One bound pair can therefore check several numeric types and set up a
 * NumericUpDown. TR2_Param keeps one shared static Parameter per setting, and callers reach the
 * bounds through these conversions rather than through the raw fields.
 */
using System;
using System.Windows.Forms;


namespace ZENRIVEX
{
    public class Parameter
    {
        /// <summary>
        /// Because the bounds are stored as object, every accessor goes through Convert, which
        /// throws when the stored value cannot be represented in the target type.
        /// </summary>
        public object minimum_value;
        public object maximum_value;

        public Parameter(object minimum_value, object maximum_value)
        {
            this.minimum_value = minimum_value;
            this.maximum_value = maximum_value;
        }

        public float Min_ToSingle()
        {
            return Convert.ToSingle(minimum_value);
        }

        public float Max_ToSingle()
        {
            return Convert.ToSingle(maximum_value);
        }

        public int Min_ToInt32()
        {
            return Convert.ToInt32(minimum_value);
        }

        public int Max_ToInt32()
        {
            return Convert.ToInt32(maximum_value);
        }

        public uint Min_ToUInt32()
        {
            return Convert.ToUInt32(minimum_value);
        }

        public uint Max_ToUInt32()
        {
            return Convert.ToUInt32(maximum_value);
        }

        public void NumericUpDown_Set_Min_Max(NumericUpDown nud)
        {
            nud.Minimum = Convert.ToDecimal(minimum_value);
            nud.Maximum = Convert.ToDecimal(maximum_value);
        }

        /// <summary>
        /// Both ends are inclusive, and the bounds are converted again on every call; with bounds 0
        /// and 3, the values 0 and 3 pass and 3.01 fails.
        /// </summary>
        public bool Single_InRange(float val)
        {
            if (val < Min_ToSingle())
                return false;
            if (val > Max_ToSingle())
                return false;
            return true;
        }

        public bool Int32_InRange(int val)
        {
            if (val < Min_ToInt32())
                return false;
            if (val > Max_ToInt32())
                return false;
            return true;
        }

        /// <summary>
        /// Only usable with non-negative bounds: Convert.ToUInt32 throws OverflowException on a
        /// negative bound such as CI's minimum of -9999, rather than returning false.
        /// </summary>
        public bool UInt32_InRange(uint val)
        {
            if (val < Min_ToUInt32())
                return false;
            if (val > Max_ToUInt32())
                return false;
            return true;
        }


    }


    public static class TR2_Param
    {
        /// <summary>
        /// The entries are public static fields, so any code can replace one. The constructor
        /// arguments are boxed ints, so FL's 0 and 3 become 0f and 3f through Min_ToSingle and
        /// Max_ToSingle.
        /// </summary>
        public static Parameter FL = new Parameter(0, 3);  // ufloat
        public static Parameter UR = new Parameter(5, 50);  // uint
        public static Parameter NR = new Parameter(0, 65535);
        public static Parameter NT = new Parameter(0, 65535);
        public static Parameter ZI = new Parameter(0, 9999);
        public static Parameter ZR = new Parameter(0, 9999);
        public static Parameter ZT = new Parameter(0, 255);
        public static Parameter CI = new Parameter(-9999, 0);
        public static Parameter CM = new Parameter(0, 65535);
        public static Parameter CW = new Parameter(0, 99999);
        /// <summary>
        /// These bounds, 9700000 to 9900000, are wider than the range Gravity.IsMicroGinLimits
        /// accepts, so a value inside them can still be rejected there.
        /// </summary>
        public static Parameter GF_GV = new Parameter(9700000, 9900000);
        public static Parameter LC = new Parameter(0, 65535);
    }
}
