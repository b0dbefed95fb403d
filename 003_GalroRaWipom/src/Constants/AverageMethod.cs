namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Defines averaging methods
    /// </summary>
    public enum AverageMethod : byte
    {
        /// <summary>
        /// Zero means no averaging method has been chosen.
        /// </summary>
        NotSet = 0,
        Mean = 1,
        Min = 2,
        Max = 3
    } ;
}
