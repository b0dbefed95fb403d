/*
 * Gives names to the integer result codes of cellular modem operations as int constants in one
 * static class, so a returned status can be compared against a name instead of a bare number. Zero
 * is success, 1 to 18 are general link, connection and data outcomes, 19 to 101 belong to single
 * AT command steps, and the codes from 200 up belong to the HL75XX modem. Each member is const, so
 * its value is compiled into every assembly that reads it, and changing a number means rebuilding
 * those callers.
 */
namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Constants for modem error codes
    /// </summary>
    public static class ErrorModem
    {
        /// <summary>
        /// The only member with value zero, so comparing a result against MODEM_SUCCESS separates
        /// success from every other code here, including the connection and data notices 14 to 17,
        /// which are not named as failures.
        /// </summary>
        public const int MODEM_SUCCESS = 0;
        public const int MODEM_TIMEOUT = 1;
        public const int MODEM_FAILED = 2;
        public const int MODEM_NOT_INIT = 3;
        public const int MODEM_BAD_REPLY = 4;
        public const int MODEM_BAD_ARGUMENTS = 5;
        public const int MODEM_CANNOT_CLEAR_RX = 6;
        public const int MODEM_CANNOT_CLEAR_TX = 7;
        public const int MODEM_CONN_OPEN_FAILED = 8;
        public const int MODEM_CONN_CLOSE_FAILED = 9;
        public const int MODEM_SRV_OPEN_FAILED = 10;
        public const int MODEM_SRV_CLOSE_FAILED = 11;
        public const int MODEM_CLIENT_OPEN_FAILED = 12;
        public const int MODEM_CLIENT_CLOSE_FAILED = 13;
        public const int MODEM_NO_INCOMING_CONN = 14;
        /// <summary>
        /// 14 and 15 are the two outcomes of an incoming-connection check; 15 reports a connection
        /// but is still nonzero, so a test against MODEM_SUCCESS alone will not treat it as
        /// success.
        /// </summary>
        public const int MODEM_INCOMING_CONN = 15;
        public const int MODEM_DROPPED_CONN = 16;
        public const int MODEM_NO_DATA = 17;
        public const int MODEM_NOT_SUPPORTED = 18;
        /// <summary>
        /// From here the numbers follow AT command steps, usually a _FAILED code and then a
        /// _BAD_REPLY code, as with MODEM_AT_FAILED 19 and MODEM_AT_BAD_REPLY 20; some steps take
        /// more numbers for _OK_BAD_REPLY or _EXTRA_BAD_REPLY, as ATRFSTS does with 36 to 39.
        /// </summary>
        public const int MODEM_AT_FAILED = 19;
        public const int MODEM_AT_BAD_REPLY = 20;
        public const int MODEM_ATCGMM_FAILED = 21;
        public const int MODEM_ATCMEE_FAILED = 22;
        public const int MODEM_ATWIND_FAILED = 23;
        public const int MODEM_ATWIND_BAD_REPLY = 24;
        public const int MODEM_ATCMGF_FAILED = 25;
        public const int MODEM_ATCMGF_BAD_REPLY = 26;
        public const int MODEM_CHECK_STATUS_FAILED = 27;
        public const int MODEM_CHECK_STATUS_BAD_REPLY = 28;
        public const int MODEM_ATCSQ_FAILED = 29;
        public const int MODEM_ATCSQ_BAD_REPLY = 30;
        public const int MODEM_ATCSQ_OK_BAD_REPLY = 31;
        public const int MODEM_ATCPIN_FAILED = 32;
        public const int MODEM_ATCREG_FAILED = 33;
        public const int MODEM_ATCREG_BAD_REPLY = 34;
        public const int MODEM_ATCREG_OK_BAD_REPLY = 35;
        public const int MODEM_ATRFSTS_FAILED = 36;
        public const int MODEM_ATRFSTS_BAD_REPLY = 37;
        public const int MODEM_ATRFSTS_OK_BAD_REPLY = 38;
        public const int MODEM_ATRFSTS_EXTRA_BAD_REPLY = 39;
        public const int MODEM_ATWSTR_FAILED = 40;
        public const int MODEM_ATWSTR_BAD_REPLY = 41;
        public const int MODEM_ATWSTR_OK_BAD_REPLY = 42;
        public const int MODEM_ATGPRSMODE_FAILED = 43;
        public const int MODEM_ATGPRSMODE_BAD_REPLY = 44;
        public const int MODEM_ATDLEMODE_FAILED = 45;
        public const int MODEM_ATDLEMODE_BAD_REPLY = 46;
        public const int MODEM_ATAPNSERV_FAILED = 47;
        public const int MODEM_ATAPNSERV_BAD_REPLY = 48;
        public const int MODEM_ATAPNUN_FAILED = 49;
        public const int MODEM_ATAPNUN_BAD_REPLY = 50;
        public const int MODEM_ATAPNPW_FAILED = 51;
        public const int MODEM_ATAPNPW_BAD_REPLY = 52;
        public const int MODEM_ATCGATT_FAILED = 53;
        public const int MODEM_ATCGATT_BAD_REPLY = 54;
        public const int MODEM_ATCONNECTIONSTART_FAILED = 55;
        public const int MODEM_ATCONNECTIONSTART_BAD_REPLY = 56;
        public const int MODEM_ATCONNECTIONSTART_NO_IP = 57;
        public const int MODEM_ATCONNECTIONSTART_NO_INFO = 58;
        public const int MODEM_ATCONNECTIONSTOP_FAILED = 59;
        public const int MODEM_ATCONNECTIONSTOP_BAD_REPLY = 60;
        public const int MODEM_ATTCPPORT_FAILED = 61;
        public const int MODEM_ATTCPPORT_BAD_REPLY = 62;
        public const int MODEM_ATLTCPSTART_FAILED = 63;
        public const int MODEM_ATLTCPSTART_BAD_REPLY = 64;
        public const int MODEM_ATLTCPSTOP_FAILED = 65;
        public const int MODEM_ATLTCPSTOP_BAD_REPLY = 66;
        public const int MODEM_ATTCPSERV_FAILED = 67;
        public const int MODEM_ATOTCP_FAILED = 68;
        public const int MODEM_ATOTCP_BAD_REPLY = 69;
        /// <summary>
        /// No constant in this class takes 71 to 77, so the ETX codes jump from 70 to 78, and a
        /// code placed in that span would not match any existing name here.
        /// </summary>
        public const int MODEM_ETX_FAILED = 70;
        public const int MODEM_ETX_NO_INFO = 78;
        public const int MODEM_ETX_OK_FAILED = 79;
        public const int MODEM_ETX_OK_BAD_REPLY = 80;
        public const int MODEM_ATCMGS_FAILED = 81;
        public const int MODEM_ATCMGS_TEXT_FAILED = 82;
        public const int MODEM_ATCMGS_SUB_FAILED = 83;
        public const int MODEM_ATCMGS_REPLY_TIMEOUT = 84;
        public const int MODEM_ATCMGS_BAD_REPLY = 85;
        /// <summary>
        /// Codes 86 to 101 add further replies for steps that were numbered earlier, so one AT
        /// command's codes are not always next to each other: CGMM has 21, 87 and 99.
        /// </summary>
        public const int MODEM_ATCMEE_OK_BAD_REPLY = 86;
        public const int MODEM_ATCGMM_ERROR_REPLY = 87;
        public const int MODEM_NOCARRIER_ERROR = 88;
        public const int MODEM_NOANSWER_ERROR = 89;
        public const int MODEM_NOREPLY_ERROR = 90;
        public const int MODEM_ATCPIN_OK_BAD_REPLY = 91;
        public const int MODEM_ATTCPSERV_BAD_REPLY = 92;
        public const int MODEM_ATI_FAILED = 93;
        public const int MODEM_ATI_ERROR_REPLY = 94;
        public const int MODEM_ATDT_FAILED = 95;
        public const int MODEM_ATDT_BAD_REPLY = 96;
        public const int MODEM_ATSMSM2M_FAILED = 97;
        public const int MODEM_ATNETSTATE_FAILED = 98;
        public const int MODEM_ATCGMM_ERROR_REPLY_OK = 99;
        public const int MODEM_ATI_ERROR_REPLY_OK = 100;
        public const int MODEM_ATCMGF_NO_SIM = 101;

        // HL75XX Errors
        public const int MODEM_ATKCNXCFG_FAILED = 200;
        /// <summary>
        /// The HL75XX block starts at 200, well above the last general code 101, and keeps the
        /// pattern of a _FAILED code followed by its _BAD_REPLY code, as with 201 after 200.
        /// </summary>
        public const int MODEM_ATKCNXCFG_BAD_REPLY = 201;
        public const int MODEM_ATKCNXUP_FAILED = 202;
        public const int MODEM_ATKCNXUP_BAD_REPLY = 203;
        public const int MODEM_ATKCNX_IND_MISSING = 204;
        public const int MODEM_ATKCNX_IND_PARSE_FAILED = 205;
        public const int MODEM_ATKCNXDOWN_FAILED = 202;
        public const int MODEM_ATKCNXDOWN_BAD_REPLY = 203;
        public const int MODEM_ATKTCPCFG_FAILED = 204;
        public const int MODEM_ATKTCPCFG_BAD_REPLY = 205;
        public const int MODEM_ATKTCPCFG_OK_BAD_REPLY = 206;
        public const int MODEM_ATKTCPCNX_FAILED = 207;
        public const int MODEM_ATKTCPCNX_BAD_REPLY = 208;
        public const int MODEM_ATKTCPCNX_DOWN = 209;
        public const int MODEM_ATKTCPCLOSE_FAILED = 210;
        public const int MODEM_ATKTCPCLOSE_BAD_REPLY = 211;
        public const int MODEM_ATKTCPSND_FAILED = 212;
        public const int MODEM_ATKTCPSND_BAD_REPLY = 213;
        public const int MODEM_ATKTCPDEL_FAILED = 214;
        public const int MODEM_ATKTCPDEL_BAD_REPLY = 215;
        public const int MODEM_ATKTCPRCV_FAILED = 216;
        public const int MODEM_ATKTCPRCV_BAD_REPLY = 217;
        public const int MODEM_ATKTCP_NOTIF_PARSE_FAILED = 218;
        public const int MODEM_ATKTCPSND_BAD_STATUS = 219;
        public const int MODEM_ATKTCPSND_BAD_ACK = 220;
        public const int MODEM_ATKTCPSTART_FAILED = 221;
        public const int MODEM_ATKTCPSTART_BAD_REPLY = 222;
        public const int MODEM_AT3PLUS_FAILED = 223;
        public const int MODEM_AT3PLUS_OK_MISSING = 224;
        public const int MODEM_ATKCGPADDR_FAILED = 225;
        public const int MODEM_ATKCGPADDR_BAD_REPLY = 226;
        /// <summary>
        /// Highest value in the class; it sits in the HL75XX block, while the general codes for the
        /// CGATT step are 53 and 54.
        /// </summary>
        public const int MODEM_ATCGATT_GPRS_FAILED = 227;
    }
}
