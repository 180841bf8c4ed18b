using Google.ProtocolBuffers;

namespace LoginCmd
{
    /// <summary>
    /// Client to login server: sign in with an account (BaseSDK.LS_SendLoginMsg, sent without CRC).
    /// Command 1.
    /// </summary>
    public class UserLoginnewInLoginCmd : MsgBase
    {
        public const ushort CMD = 1;

        /// <summary>
        /// Account name.
        /// </summary>
        [MemberAttribute(0, 64)]
        public string pstrName;
        /// <summary>
        /// The sign-in SDK's user id.
        /// </summary>
        [MemberAttribute(1, 64)]
        public string pstrAccountID;
        /// <summary>
        /// Password or SDK token.
        /// </summary>
        [MemberAttribute(2)]
        public string pstrPassword;
        /// <summary>
        /// Global.GameType_.
        /// </summary>
        [MemberAttribute(3)]
        public int gmaetype;
        /// <summary>
        /// Device MAC of the current sign-in, empty when there is none.
        /// </summary>
        [MemberAttribute(4, 32)]
        public string mac;
        [MemberAttribute(5, 64)]
        public string szIDFA;
        [MemberAttribute(6, 64)]
        public string szIMEI;

        public UserLoginnewInLoginCmd()
        {
            cmd = CMD;
        }
    }
}
