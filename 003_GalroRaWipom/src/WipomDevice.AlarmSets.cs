/*
 * Builds the list of alarm kinds a tag can use, from either its TagType or a Modbus register type
 * byte. Both static methods start from "None" and then add entries in a fixed order: Limit, Value
 * Changed, On Exact Value. Each label is added at most once, so callers get "None" first and no
 * duplicates.
 */
using GalroRa.Wipom.Constants;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.ConstrainedExecution;

namespace GalroRa.Wipom
{
    public partial class WipomDevice : IDisposable
    {
        /// <summary>
        /// A tag type that matches none of the three checks gets just "None". REG passes all three
        /// and gets all four entries, while DO gets only "None" and "Value Changed".
        /// </summary>
        public static List<string> GetAlarmsSet(TagType tt)
        {
            var result = new List<string> { "None" };

            if (tt == TagType.WRTU_TAG_TYPE_AI ||
                tt == TagType.WRTU_TAG_TYPE_AI_RMS ||
                tt == TagType.WRTU_TAG_TYPE_REG ||
                tt == TagType.WRTU_TAG_TYPE_TLC2543 ||
                tt == TagType.WRTU_TAG_TYPE_DI_FREQ ||
                tt == TagType.WRTU_TAG_TYPE_DI_COUNTER ||
                tt == TagType.WRTU_TAG_TYPE_MB7389 ||
                tt == TagType.WRTU_TAG_TYPE_SDI12)
            {
                result.Add("Limit");
            }

            if (tt == TagType.WRTU_TAG_TYPE_DI_OPTO8DC ||
                tt == TagType.WRTU_TAG_TYPE_DI_OPTO9 ||
                tt == TagType.WRTU_TAG_TYPE_DI ||
                tt == TagType.WRTU_TAG_TYPE_REG ||
                tt == TagType.WRTU_TAG_TYPE_DI_COUNTER ||
                tt == TagType.WRTU_TAG_TYPE_DO)
            {
                result.Add("Value Changed");
            }

            // AI is listed here but AI_RMS is not, so AI_RMS offers only "None" and "Limit".
            if (tt == TagType.WRTU_TAG_TYPE_DI ||
                tt == TagType.WRTU_TAG_TYPE_DI_OPTO8DC ||
                tt == TagType.WRTU_TAG_TYPE_DI_OPTO9 ||
                tt == TagType.WRTU_TAG_TYPE_DI_COUNTER ||
                tt == TagType.WRTU_TAG_TYPE_AI ||
                tt == TagType.WRTU_TAG_TYPE_REG)
            {
                result.Add("On Exact Value");
            }

            return result;
        }

        /// <summary>
        /// Bytes 0, 4 and anything above 7 get only "None". Bytes 1 and 5 get the change and
        /// exact-value alarms without Limit, while 2 gets all four.
        /// </summary>
        public static List<string> GetAlarmsSetForModbus(byte ModbusRegType)
        {
            var result = new List<string> { "None" };

            if (ModbusRegType == 2 ||
                ModbusRegType == 3 ||
                ModbusRegType == 6 ||
                ModbusRegType == 7)
            {
                result.Add("Limit");
            }

            if (ModbusRegType == 1 ||
                ModbusRegType == 2 ||
                ModbusRegType == 3 ||
                ModbusRegType == 5 ||
                ModbusRegType == 6 ||
                ModbusRegType == 7)
            {
                result.Add("Value Changed");
                result.Add("On Exact Value");
            }

            return result;
        }
    }
}
