namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Defines modes for DI pull up/down 
    /// </summary>
    public enum DIPullUpDownMode
    {
        /// <summary>
        /// Values are set explicitly; zero leaves the input without pull-up or pull-down resistors.
        /// </summary>
        NoPullUpDown = 0,   /// do not use PULL UP/DOWN RESISTORS
        PullUp = 1,   /// use PULL UP resistors
        PullDown = 2    /// use PULL DOWN resistors
    }

}
