/*
 * Enumerates export record fields, valued 0 to 12 in declaration order.
 */
namespace GalroRa.WipomClient.Helpers
{
    public enum ExportFileColumns
    {
        Number,         // 0
        DateTime,       // 1
        RecordType,     // 2
        TagName,        // 3    
        RawValue,       // 4
        CalculatedValue,// 5
        Units,          // 6
        AlarmType,      // 7
        EventType,      // 8
        EventDescription,//9
        EventData,       // 10
        /// <summary>
        /// Inserting a member anywhere above shifts RecordId and EventId and invalidates every
        /// later index comment.
        /// </summary>
        RecordId,       // 11
        EventId         // 12
    }
}
