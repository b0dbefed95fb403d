namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Defines alarm conditions
    /// </summary>
    public enum AlarmCondition : byte
    {
        /// <summary>
        /// Members after NONE take implicit values in declaration order, so HIHI is 1 and
        /// EXACT_VALUE is 7; inserting or reordering shifts every later code.
        /// </summary>
        WRTU_ALARM_NONE = 0, //!< Alarm has not occurred
        WRTU_ALARM_HIHI,     //!< Reading exceeded High-High limit
        WRTU_ALARM_HI,       //!< Reading exceeded High limit
        WRTU_ALARM_NORMAL,   //!< Reading is normal
        WRTU_ALARM_LO,       //!< Reading exceeded Low limit
        WRTU_ALARM_LOLO,     //!< Reading exceeded Low-Low limit
        WRTU_ALARM_VALUE_CHANGED,
        WRTU_ALARM_EXACT_VALUE,
    } ;
}
