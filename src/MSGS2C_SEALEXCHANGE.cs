namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Seal exchange messages; the handler reads msgtype (MSGS2C_SEALEXCHANGE_TYPE) and reads the
    /// body again as the subtype class. Command 2023.
    /// </summary>
    public class MSGS2C_SEALEXCHANGE : MsgBase
    {
        public const ushort CMD = 2023;

        public MSGS2C_SEALEXCHANGE()
        {
            cmd = CMD;
        }
    }
}
