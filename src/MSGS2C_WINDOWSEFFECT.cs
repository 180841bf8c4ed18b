namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Game server to client: a screen effect (NetManager.OnPostEffect). Command 2029.
    /// </summary>
    public class MSGS2C_WINDOWSEFFECT : MsgBase
    {
        public const ushort CMD = 2029;

        /// <summary>
        /// WINDOWS_EFFECT.
        /// </summary>
        [MemberAttribute(0)]
        public int nType;
        /// <summary>
        /// Milliseconds.
        /// </summary>
        [MemberAttribute(1)]
        public int nTime;
        [MemberAttribute(2)]
        public int nPara1;
        [MemberAttribute(3)]
        public int nPara2;

        public MSGS2C_WINDOWSEFFECT()
        {
            cmd = CMD;
        }
    }
}
