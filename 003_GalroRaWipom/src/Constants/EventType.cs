namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Defines event types
    /// </summary>
    public enum EventType : byte
    {
        /// <summary>
        /// Members are numbered by order: Error 0, Warning 1, Information 2, Alarm 3.
        /// </summary>
        Error = 0,
        Warning,
        Information,
        Alarm
    }
}
