namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Defines DO behavior on device reboot
    /// </summary>
    public enum DOBehaviorOnReboot : byte
    {
        /// <summary>
        /// LastState (2) restores the output as it was before the reboot.
        /// </summary>
        OFF = 0,
        ON = 1,
        LastState = 2
    } ;
}
