namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Hardware identifiers for different WiPOM device types.
    /// Used as unique identifiers for device hardware platforms.
    /// </summary>
    public enum HardwareIdOld : int
    {
        /// <summary>
        /// Unknown hardware type.
        /// </summary>
        Unknown = -1,
        
        /// <summary>
        /// Each value is explicit, so reordering or inserting members leaves existing identifiers
        /// unchanged.
        /// </summary>
        nanoWiPOM = 0,
        
        /// <summary>
        /// No member has value 1; casting 1 produces an unnamed value, not Unknown.
        /// </summary>
        CG_nanoWiPOM = 2,
        
        ModGate = 3,
        
        ModGateLowPower = 4,
        
        Metrio = 5,
        
        Transgard = 6,
        
        nanoWiPOM_M7 = 7,
        
        WiPOMCompanion = 8,
        
        WiPOMCloudgate = 9,
        
        nanoWIPOM_ATM = 10,
        
        WiPOMCloudgateMini = 11,

        MCAM_M7_DIN = 12,
    }
}
