/*
 * Converts gravity values between decimal text and integer micro-units. Parsing can use either the
 * device or the GUI culture, but formatting uses only the device culture. Parsed text is scaled by
 * one million, narrowed to Int32 and then checked by the same range test that guards formatting.
 */
using System;


namespace ZENRIVEX
{
    public static class Gravity
    {
        static bool ConvertGravityStringToMicroG(string numstr, System.Globalization.CultureInfo ci, out int asMicro)
        {
            bool isLegal = false;
            asMicro = 0;
            Decimal dret;

            if (Decimal.TryParse(numstr, System.Globalization.NumberStyles.Number, ci, out dret))
            {
                // Worked example: "9.81" becomes 9810000, which passes IsMicroGinLimits, so
                // asMicro is 9810000 and true is returned.
                dret *= 1000000;
                if (Utils.IsDecimalInt32(dret))
                {
                    asMicro = decimal.ToInt32(dret);
                    isLegal = IsMicroGinLimits(asMicro);
                }
            }

            return isLegal;
        }

        public static bool IsMicroGinLimits(int microG)
        {
            // The range is inclusive, from 9770000 to 9840000, that is 9.77 to 9.84 in text form;
            // 9840000 passes and 9840001 fails.
            return ((microG < 9770000) || (microG > 9840000)) ? false : true;
        }

        public static bool ConvertDeviceGravityStringToMicroG(string numstr, out int asMicro)
        {
            asMicro = 0;
            return ConvertGravityStringToMicroG(numstr, ZENRIVEX.DeviceCulture, out asMicro);
        }

        public static bool ConvertGuiGravityStringToMicroG(string numstr, out int asMicro)
        {
            asMicro = 0;
            return ConvertGravityStringToMicroG(numstr, ZENRIVEX.GuiCulture, out asMicro);
        }

        public static bool ConvertMicroGToDeviceGravityString(int microG, out string fstr)
        {
            bool isOK = false;
            // The placeholder stays in fstr whenever the value is out of range and false is
            // returned.
            fstr = "???";
            if (IsMicroGinLimits(microG))
            {
                fstr = ((Decimal)microG / 1000000).ToString(ZENRIVEX.DeviceCulture);
                isOK = true;
            }
            return isOK;
        }

    }
}
