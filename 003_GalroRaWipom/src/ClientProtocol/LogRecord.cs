using System;
using GalroRa.Wipom.Constants;

namespace GalroRa.Wipom.ClientProtocol
{
    /// <summary>
    /// One logged record of the 0x0A ReadLogRecords reply (26 bytes):
    /// [Id u32 BE][type u8][time UTC: year-2000, month, day, hour, minute, second]
    /// [TagId (Data, Alarm) / EventId (Event) u32 BE][AlarmCondition (Alarm) / EventType (Event) u8]
    /// [raw value 4 bytes BE][calc value f32, host byte order][error code u16 BE (Event)].
    /// </summary>
    public class LogRecord
    {
        public int Id;
        public RecordTypes Type = RecordTypes.None;
        public DateTime Time;
        public int TagId;
        public int EventId;
        public AlarmCondition AlarmCondition;
        public EventType EventType;
        public uint RawValueAsUInt;
        public int RawValueAsInt;
        public float RawValueAsFloat;
        public float CalcValue;
        public int ErrorCode;

        public void Parse(byte[] data, int offset, int sensorCount, HardwareId hwId, int firmwareVersion)
        {
            int i = offset;

            Id = (data[i] << 24) | (data[i + 1] << 16) | (data[i + 2] << 8) | data[i + 3];
            i += 4;
            Type = (RecordTypes)data[i++];
            Time = new DateTime(2000 + data[i], data[i + 1], data[i + 2], data[i + 3], data[i + 4], data[i + 5], DateTimeKind.Utc);
            i += 6;

            int id = (data[i] << 24) | (data[i + 1] << 16) | (data[i + 2] << 8) | data[i + 3];
            i += 4;
            byte condition = data[i++];
            if (Type == RecordTypes.Event)
            {
                EventId = id;
                EventType = (EventType)condition;
            }
            else
            {
                TagId = id;
                AlarmCondition = (AlarmCondition)condition;
            }

            RawValueAsUInt = ((uint)data[i] << 24) | ((uint)data[i + 1] << 16) | ((uint)data[i + 2] << 8) | data[i + 3];
            i += 4;
            RawValueAsInt = (int)RawValueAsUInt;
            RawValueAsFloat = BitConverter.ToSingle(BitConverter.GetBytes(RawValueAsUInt), 0);

            CalcValue = BitConverter.ToSingle(data, i);
            i += 4;

            ErrorCode = (data[i] << 8) | data[i + 1];
        }
    }
}
