using System.Collections.Generic;
using System.Linq;

namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Month card status (UIRechargeSyetem.monthCardMsg). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_DAYTOQUES_UPDATE of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_MCARD_STATUS : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_DAYTOQUES_UPDATE;

        /// <summary>
        /// Day of the card today, from 1.
        /// </summary>
        [MemberAttribute(0)]
        public int curday;
        /// <summary>
        /// Days claimed.
        /// </summary>
        [MemberAttribute(1)]
        public List<int> getDay = new List<int>();

        public MSGS2C_MISC_MCARD_STATUS()
        {
            msgtype = SUBTYPE;
        }

        /// <summary>
        /// Puts the claimed days in order without repeats, the form the month card window reads.
        /// </summary>
        public void Dispose()
        {
            if (getDay == null)
            {
                getDay = new List<int>();
                return;
            }
            getDay = getDay.Distinct().OrderBy(d => d).ToList();
        }
    }
}
