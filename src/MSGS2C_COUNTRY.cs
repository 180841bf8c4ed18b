namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Country messages; the handler reads msgtype (MSGS2C_COUNTRY_TYPE) and reads the body again
    /// as the subtype class. Command 2006.
    /// </summary>
    public class MSGS2C_COUNTRY : MsgBase
    {
        public const ushort CMD = 2006;

        public MSGS2C_COUNTRY()
        {
            cmd = CMD;
        }
    }
}
