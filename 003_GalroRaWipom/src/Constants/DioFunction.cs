namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Defines available modes for ADIO lines
    /// </summary>
    public enum DioFunction : int
    {
        /// <summary>
        /// Values are explicit, so new modes can be appended without renumbering. Zero, the default
        /// for an unset field, is digital input.
        /// </summary>
        DI = 0,          /// set Digital Input function
        DO = 1,          /// set Digital Output function
        AI = 2,          /// set Analog Input fucntion
        S0Counter = 3,          /// count S0 impulses
        CurrentLoop = 4,          /// Measure current loop input
        AI_3_3V = 5,          /// set Analog Input fucntion 0-3.3V
        AI_10V = 6,          /// set Analog Input fucntion 0-10V
        AI_4_20mA = 7,        ///set Analog Input function 4-20mA
        DryContact = 8,      ///set Input to Dry contact mode
        DI_CMOS = 9,      /// set input to cmos digital input
    }
}
