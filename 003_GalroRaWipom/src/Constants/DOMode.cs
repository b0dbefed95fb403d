namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Defines modes for DO
    /// </summary>
    public enum DOMode
    {
        /// <summary>
        /// Zero, the default for an unset field, selects push-pull.
        /// </summary>
        PushPull = 0,   /// PUSH_PULL
        OpenDrain = 1,    /// OPEN_DRAIN
    }
}
