namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Client to game server: ask for the cumulative recharge info, sent when the server reports a
    /// cumulative recharge end day (NetManager). Command 1006.
    /// </summary>
    public class MSGC2S_CFG_QUESTCUMURECHARGEINFO : MsgBase
    {
        public const ushort CMD = 1006;

        public MSGC2S_CFG_QUESTCUMURECHARGEINFO()
        {
            cmd = CMD;
        }
    }
}
