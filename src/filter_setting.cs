/*
 * Value type pairing a float sps with its description text, both set by the constructor.
 */
using System.Windows.Forms;

namespace ZENRIVEX
{
    public struct filter_setting
    {
        public float sps;
        public string description;
        public filter_setting(float sps, string description)
        {
            this.sps = sps;
            this.description = description;
        }
    }
}
