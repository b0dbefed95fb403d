namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Types of supported cellular modems
    ///</summary>
    public enum CellModemTypes : int
    {
        /// <summary>
        /// Zero is the fallback when the modem model is not recognised; values are explicit, so
        /// order does not matter.
        /// </summary>
        Unknown = 0,     /// unknown model
        WMP50 = 1,
        HE910D = 2,     /// HE910-D
        LS300 = 3,     /// LS300
        HL75XX = 4,     /// HL75XX
        QBG96 = 5,     /// QGB96
        IRIDIUM = 6,     /// Iridium 9603 modem
    } ;
}
