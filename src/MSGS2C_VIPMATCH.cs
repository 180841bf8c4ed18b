namespace Google.ProtocolBuffers
{
    /// <summary>
    /// VIP messages; the handler reads msgtype (MSGS2C_VIPMATCH_TYPE) and reads the body again as
    /// the subtype class. Command 2028.
    /// </summary>
    public class MSGS2C_VIPMATCH : MsgBase
    {
        public const ushort CMD = 2028;

        public MSGS2C_VIPMATCH()
        {
            cmd = CMD;
        }
    }
}
