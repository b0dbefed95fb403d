namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Defines alarm types
    /// </summary>
    public enum AlarmTypes : byte
    {
        /// <summary>
        /// Only NONE and LIMIT are explicit; VALUECHANGE becomes 2 and EXACTVALUE 3 by order.
        /// </summary>
        WRTU_ALARM_TYPE_NONE = 0,
        WRTU_ALARM_TYPE_LIMIT = 1,   // LIMIT
        WRTU_ALARM_TYPE_VALUECHANGE, // VALUE
        WRTU_ALARM_TYPE_EXACTVALUE   //EXACT VALUE
    } ;
}
