/*
 * Holds the result of a device's last data push, decoded from a byte record by Parse. The record
 * has an optional version byte, a 7-byte timestamp, two 16-bit error codes and, in newer versions,
 * a state byte. Clone gives an independent copy, since every field is a value type.
 */
using GalroRa.Wipom.Constants;
using System;

namespace GalroRa.Wipom.Configuration
{
    public class DataPushInfo : ICloneable
    {
        public DateTime LastPushedTime;
        public int ErrorCode;
        public int ServerResponseErrorCode;
        public object Clone()
        {
            return new DataPushInfo()
            {
                LastPushedTime = this.LastPushedTime,
                ErrorCode = this.ErrorCode,
                ServerResponseErrorCode = this.ServerResponseErrorCode,
                State = this.State
            };
        }

        public void Parse(byte[] data, int offset, HardwareId hwId, int firmwareVersion)
        {
            int index = offset;
            int majorVersion = 0;

            // Major Version
            if (HardwareNames.IsLinuxBased(hwId) && firmwareVersion >= 220)
            {
                majorVersion = data[index++];
            }

            int year, month, day, hours, mins, secs;
            // The year is big-endian over two bytes: 0x07, 0xD0 gives 2000. Each remaining part
            // takes a single byte.
            year = (data[index++] << 8);
            year |= data[index++];
            month = data[index++];
            day = data[index++];
            hours = data[index++];
            mins = data[index++];
            secs = data[index++];
            // Sometimes, the device replies zero as a reply
            if (year == 0 && month == 0 && day == 0 && hours == 0 && mins == 0 && secs == 0)
            {
                LastPushedTime = DateTime.MinValue;
            }
            else
            {
                // Note: Because of a bug in the firmware, sometimes the returned date is invalid
                // so just in case the datetime parser threw an exception
                try
                {
                    // Out-of-range parts such as month 13 make the constructor throw
                    // ArgumentOutOfRangeException, and the catch below turns that into MinValue.
                    LastPushedTime = new DateTime(year, month, day, hours, mins, secs, DateTimeKind.Utc);
                }
                catch
                {
                    LastPushedTime = DateTime.MinValue;
                }
            }

            // Both error codes are big-endian 16-bit values, read server code first.
            ServerResponseErrorCode = data[index++] << 8;
            ServerResponseErrorCode |= data[index++];

            ErrorCode = data[index++] << 8;
            ErrorCode |= data[index++];

            // With the version byte and the state byte, a record spans 13 bytes, against 11
            // without either. If no state byte is read, State keeps its current value, which is
            // Unknown on a new instance.
            if (majorVersion >= 2)
            {
                State = (DataPushState)data[index++];
            }
        }

        public DataPushState State = DataPushState.Unknown;
    }
}
