/*
 * Static helpers for fixed-length ASCII fields, alarm text and IP ordering. They convert
 * fixed-length ASCII fields to and from bytes, map alarm conditions to display text and back,
 * check whether a condition fits an alarm type, and order IP address strings. The two alarm text
 * mappings mirror each other. The seven texts AlarmConditionToText produces are exactly the ones
 * TextToAlarmCondition accepts, and its fallback "Unknown" maps back to WRTU_ALARM_NONE.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GalroRa.Wipom.Constants;

namespace GalroRa.Wipom.Helpers
{
    public static class Utils
    {
        /// <summary>
        /// Decodes MaxLen bytes as ASCII and cuts at the first NUL, keeping the whole field if
        /// there is none. Example: 'A','B',0,'C' with MaxLen 4 gives "AB". Offset + MaxLen must lie
        /// within RawData, or decoding throws.
        /// </summary>
        public static string GetString(byte[] RawData, int Offset, int MaxLen)
        {
            string nameStr = Encoding.ASCII.GetString(RawData, Offset, MaxLen);

            int termPos = nameStr.IndexOf('\0');
            if (termPos < 0)
                termPos = MaxLen;

            return nameStr.Substring(0, termPos);
        }

        /// <summary>
        /// Appends a fixed-size field: the ASCII bytes of Src, cut off at Length, followed by zero
        /// padding. Example: "AB" with Length 4 appends A, B, 0, 0. A null or empty Src appends
        /// Length zeros.
        /// </summary>
        public static void AddStringToBytesList(string Src, List<byte> Dest, int Length) // Length incl. terminator
        {
            Int32 Count = 0;

            if (Src != null && Src.Length > 0)
            {
                byte[] tmpData = Encoding.ASCII.GetBytes(Src);
                while (Count < tmpData.Length)
                {
                    Dest.Add(tmpData[Count]);
                    Count++;

                    if (Count >= tmpData.Length)
                        break;

                    if (Count >= Length)
                        break;
                }
            }

            //Pad with zeros
            while (Count++ < Length)
                Dest.Add((byte)0);
        }

        /// <summary>
        /// Any value without a case, including WRTU_ALARM_NONE, yields "Unknown".
        /// </summary>
        public static string AlarmConditionToText(AlarmCondition ac)
        {
            string conditionText = "Unknown";

            switch (ac)
            {
                case AlarmCondition.WRTU_ALARM_EXACT_VALUE:
                    conditionText = "On Exact Value";
                    break;

                case AlarmCondition.WRTU_ALARM_VALUE_CHANGED:
                    conditionText = "Value Changed";
                    break;

                case AlarmCondition.WRTU_ALARM_LOLO:
                    conditionText = "Low Low";
                    break;

                case AlarmCondition.WRTU_ALARM_LO:
                    conditionText = "Low";
                    break;

                case AlarmCondition.WRTU_ALARM_NORMAL:
                    conditionText = "Normal";
                    break;

                case AlarmCondition.WRTU_ALARM_HI:
                    conditionText = "High";
                    break;

                case AlarmCondition.WRTU_ALARM_HIHI:
                    conditionText = "High High";
                    break;
            }

            return conditionText;
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Any other text, including null and "Unknown",
        /// gives WRTU_ALARM_NONE.
        /// </summary>
        public static AlarmCondition TextToAlarmCondition(string AlarmConditionText)
        {
            AlarmCondition ac = AlarmCondition.WRTU_ALARM_NONE;

            switch (AlarmConditionText)
            {
                case "On Exact Value":
                    ac = AlarmCondition.WRTU_ALARM_EXACT_VALUE;
                    break;

                case "Value Changed":
                    ac = AlarmCondition.WRTU_ALARM_VALUE_CHANGED;
                    break;

                case "Low Low":
                    ac = AlarmCondition.WRTU_ALARM_LOLO;
                    break;

                case "Low":
                    ac = AlarmCondition.WRTU_ALARM_LO;
                    break;

                case "Normal":
                    ac = AlarmCondition.WRTU_ALARM_NORMAL;
                    break;

                case "High":
                    ac = AlarmCondition.WRTU_ALARM_HI;
                    break;

                case "High High":
                    ac = AlarmCondition.WRTU_ALARM_HIHI;
                    break;
            }

            return ac;
        }

        /// <summary>
        /// NONE type pairs only with NONE condition, VALUECHANGE only with VALUE_CHANGED, and LIMIT
        /// with LOLO, LO, NORMAL, HI or HIHI. Every other pair is false, so WRTU_ALARM_EXACT_VALUE
        /// returns false for every type.
        /// </summary>
        public static bool IsAlarmConditionAndTypeRelated(AlarmCondition ac, AlarmTypes at)
        {
            if ((at == AlarmTypes.WRTU_ALARM_TYPE_NONE) && (ac == AlarmCondition.WRTU_ALARM_NONE))
                return true;

            if ((at == AlarmTypes.WRTU_ALARM_TYPE_VALUECHANGE) && (ac == AlarmCondition.WRTU_ALARM_VALUE_CHANGED))
                return true;

            if (at == AlarmTypes.WRTU_ALARM_TYPE_LIMIT)
            {
                if ((ac == AlarmCondition.WRTU_ALARM_LOLO) || (ac == AlarmCondition.WRTU_ALARM_LO) || (ac == AlarmCondition.WRTU_ALARM_NORMAL) ||
                    (ac == AlarmCondition.WRTU_ALARM_HI) || (ac == AlarmCondition.WRTU_ALARM_HIHI))
                    return true;
            }

            return false;
        }

        public static void SortIpList(List<string> IpList)
        {
            IpList.Sort(
                delegate (string x, string y)
                {
                    if (x.StartsWith("10.11.") || x.StartsWith("10.12."))
                    {
                        if (!(y.StartsWith("10.11.") || y.StartsWith("10.12.")))
                            return -1;
                    }

                    // This is reached when both are in the preferred group or x is not. It returns
                    // 1 only when x is outside the group and y is inside; all remaining pairs
                    // compare equal.
                    if (!(x.StartsWith("10.11.") || x.StartsWith("10.12.")))
                    {
                        if (y.StartsWith("10.11.") || y.StartsWith("10.12."))
                            return 1;
                    }

                    return 0;
                });
        }
    }
}
