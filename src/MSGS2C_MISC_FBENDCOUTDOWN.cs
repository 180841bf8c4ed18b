namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Seconds until the copy room is left (NetManager.OnRoomLeaveYouShangJiao). Subtype
    /// MSGS2C_MISC_TYPE.MSGS2C_MISC_FBENDCOUTDOWN of MSGS2C_MISC.
    /// </summary>
    public class MSGS2C_MISC_FBENDCOUTDOWN : MSGS2C_MISC
    {
        public const byte SUBTYPE = (byte)MSGS2C_MISC_TYPE.MSGS2C_MISC_FBENDCOUTDOWN;

        [MemberAttribute(0)]
        public int nSec;

        public MSGS2C_MISC_FBENDCOUTDOWN()
        {
            msgtype = SUBTYPE;
        }
    }
}
