namespace Google.ProtocolBuffers
{
    /// <summary>
    /// A country variable (NetManager.CountryInfo). Subtype
    /// MSGS2C_COUNTRY_TYPE.MSGS2C_COUNTRY_GETVAR_RESULT of MSGS2C_COUNTRY.
    /// </summary>
    public class MSGS2C_COUNTRY_GETVAR : MSGS2C_COUNTRY
    {
        public const byte SUBTYPE = (byte)MSGS2C_COUNTRY_TYPE.MSGS2C_COUNTRY_GETVAR_RESULT;

        [MemberAttribute(0, 32)]
        public string szVarName;
        [MemberAttribute(1)]
        public int nValue;
        /// <summary>
        /// UI_ID_NAME of the window it is for, 0 for none.
        /// </summary>
        [MemberAttribute(2)]
        public int clientparam;

        public MSGS2C_COUNTRY_GETVAR()
        {
            msgtype = SUBTYPE;
        }
    }
}
