namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Miscellaneous notices; the handler reads msgtype (MSGS2C_MISC_TYPE) and reads the body again
    /// as the subtype class. Command 2015.
    /// </summary>
    public class MSGS2C_MISC : MsgBase
    {
        public const ushort CMD = 2015;

        public MSGS2C_MISC()
        {
            cmd = CMD;
        }
    }
}
