/*
 * Holds one tag's alarm settings and converts them to and from a byte record whose shape depends
 * on the tag version. Parse reads a record starting at a given offset and reports where it ended,
 * so a caller can read this record and then whatever follows it. ToArray writes the same field
 * order for the same version. Contacts and messages are keyed by AlarmCondition values counted
 * from 1, and a 0xFFFF slot in the record means an empty entry.
 */
using System;
using System.Text;
using System.Collections.Generic;

using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.Wipom.Configuration
{
    public class AlarmConfig
    {
        public byte Type;

        public int Timeout;

        /// <summary>
        /// Mirrors AlarmValues.Count, so it changes whenever the list does; AlarmValues must not be
        /// null when this is read.
        /// </summary>
        public int AlarmValueCount { get => AlarmValues.Count; }

        public float Deadband;

        public float LowLow;

        public float Low;

        public float High;

        public float HighHigh;

        public byte LowLowEnabled;

        public byte LowEnabled;

        public byte NormalEnabled;

        public byte HighEnabled;

        public byte HighHighEnabled;

        /// <summary>
        /// 32-bit values carried only by tag version 4 and later records.
        /// </summary>
        public List<int> AlarmValues;

        /// <summary>
        /// Message number per alarm condition; a condition with no entry is written as 0xFFFF.
        /// </summary>
        public Dictionary<AlarmCondition, int> Messages;

        /// <summary>
        /// Contact numbers per alarm condition; each list is padded to
        /// Limits.WRTU_MAX_CONTACTS_PER_ALARM slots on write, so it must not hold more than that or
        /// every later byte shifts.
        /// </summary>
        public Dictionary<AlarmCondition, List<int>> Contacts;

        /// <summary>
        /// All enable flags start at 0 and the collections start empty, so ToArray on a new
        /// instance writes 0xFFFF into every contact and message slot.
        /// </summary>
        public AlarmConfig()
        {
            LowLowEnabled = 0;
            LowEnabled = 0;
            NormalEnabled = 0;
            HighEnabled = 0;
            HighHighEnabled = 0;
            AlarmValues = new List<int>();
            Messages = new Dictionary<AlarmCondition, int>();
            Contacts = new Dictionary<AlarmCondition, List<int>>();
        }

        /// <summary>
        /// Copies the scalar fields, then fills new alarm-value and message collections entry by
        /// entry; the source and its collections must not be null.
        /// </summary>
        public AlarmConfig(AlarmConfig _AlarmCfg)
        {
            Type = _AlarmCfg.Type;
            Timeout = _AlarmCfg.Timeout;
            Deadband = _AlarmCfg.Deadband;
            LowLow = _AlarmCfg.LowLow;
            Low = _AlarmCfg.Low;
            High = _AlarmCfg.High;
            HighHigh = _AlarmCfg.HighHigh;
            LowLowEnabled = _AlarmCfg.LowLowEnabled;
            LowEnabled = _AlarmCfg.LowEnabled;
            NormalEnabled = _AlarmCfg.NormalEnabled;
            HighEnabled = _AlarmCfg.HighEnabled;
            HighHighEnabled = _AlarmCfg.HighHighEnabled;

            // copy alarm values
            AlarmValues = new List<int>();
            foreach (int av in _AlarmCfg.AlarmValues)
            {
                AlarmValues.Add(av);
            }

            // copy messages
            Messages = new Dictionary<AlarmCondition, int>();
            foreach (KeyValuePair<AlarmCondition, int> alMsg in _AlarmCfg.Messages)
            {
                Messages.Add(alMsg.Key, alMsg.Value);
            }

            // copy contacts
            Contacts = new Dictionary<AlarmCondition, List<int>>();
            foreach (KeyValuePair<AlarmCondition, List<int>> alCont in _AlarmCfg.Contacts)
            {
                Contacts.Add(alCont.Key,alCont.Value);
            }
        }

        /// <summary>
        /// Reads one alarm record from RawData at Offset and returns the index just past it in
        /// NewOffset. The layout is: an optional leading byte (only below tag version 4), type,
        /// 16-bit big-endian timeout, five floats in BitConverter's host byte order, five enable
        /// bytes, then for version 4 and later a count byte with that many 32-bit big-endian
        /// values, then the contact slots and message slots. Example: version 4 with two alarm
        /// values spans 28 + 1 + 8 = 37 bytes before the contact slots.
        /// </summary>
        public void Parse(byte[] RawData, int tagVersion, int Offset, out int NewOffset)
        {
            int Index = Offset;
            if (tagVersion < 4)
            {
                // ToArray writes 1 here; the value is not checked on read.
                Index++;        // skip first - dummy byte
            }

            Type = RawData[Index++];
            // Timeout is an unsigned 16-bit value, 0 to 65535.
            Timeout = (RawData[Index++] << 8);
            Timeout |= RawData[Index++];

            Deadband = BitConverter.ToSingle(RawData, Index);
            Index += 4;

            LowLow = BitConverter.ToSingle(RawData, Index);
            Index += 4;

            Low = BitConverter.ToSingle(RawData, Index);
            Index += 4;

            High = BitConverter.ToSingle(RawData, Index);
            Index += 4;

            HighHigh = BitConverter.ToSingle(RawData, Index);
            Index += 4;

            LowLowEnabled = RawData[Index++];
            LowEnabled = RawData[Index++];
            NormalEnabled = RawData[Index++];
            HighEnabled = RawData[Index++];
            HighHighEnabled = RawData[Index++];

            if (tagVersion > 3)
            {
                int Count = RawData[Index++];
                // Cleared first so a reparse replaces the list; for older versions the list is
                // left as it was.
                AlarmValues.Clear();
                for (int i = 0; i < Count; i++)
                {
                    int av = 0;
                    av |= RawData[Index++] << 24;
                    av |= RawData[Index++] << 16;
                    av |= RawData[Index++] << 8;
                    av |= RawData[Index++];

                    AlarmValues.Add(av);
                }
            }

            Contacts = new Dictionary<AlarmCondition, List<int>>();
            // Older records carry six conditions and newer ones carry Limits.WRTU_TAG_ALARM_COUNT;
            // the message loop below uses the same count.
            int iMax = Limits.WRTU_TAG_ALARM_COUNT;
            if (tagVersion < 4)
                iMax = 6;
            // Each condition always takes the full slot count in the record; slots holding 0xFFFF
            // are skipped, so a list may be shorter than the slot count or empty.
            for (int i = 0; i < iMax; i++)
            {
                List<int> TmpCont = new List<int>();
                for (int j = 0; j < Limits.WRTU_MAX_CONTACTS_PER_ALARM; j++)
                {
                    int ci = 0;
                    ci = (RawData[Index++] << 8);
                    ci |= RawData[Index++];

                    if (ci != 0xFFFF)
                    {
                        TmpCont.Add(ci);
                    }
                }
                // Slot group i maps to condition i + 1, so the first group becomes condition 1.
                AlarmCondition ac = (AlarmCondition)((byte)(i + 1));
                Contacts.Add(ac, TmpCont);
            }

            // One 16-bit big-endian message number per condition; 0xFFFF leaves that condition out
            // of Messages entirely.
            Messages = new Dictionary<AlarmCondition, int>();
            for (int i = 0; i < iMax; i++)
            {
                int mi = 0;
                mi = (RawData[Index++] << 8);
                mi |= (RawData[Index++]);
                if (mi != 0xFFFF)
                {
                    AlarmCondition ac = (AlarmCondition)((byte)(i + 1));
                    Messages.Add(ac, mi);
                }
            }

            NewOffset = Index;
        }

        /// <summary>
        /// Builds the layout Parse reads for the same tagVersion: below version 4 it writes a 1 as
        /// the leading byte and leaves out the alarm-value block.
        /// </summary>
        public byte[] ToArray(int tagVersion)
        {
            List<byte> TmpData = new List<byte>();

            if (tagVersion < 4)
            {
                TmpData.Add(1);     //dummy RecordVersion
            }

            TmpData.Add(Type);
            TmpData.Add((byte)(Timeout >> 8));
            TmpData.Add((byte)(Timeout));

            byte[] floatdata = BitConverter.GetBytes(Deadband);
            TmpData.Add(floatdata[0]);
            TmpData.Add(floatdata[1]);
            TmpData.Add(floatdata[2]);
            TmpData.Add(floatdata[3]);

            floatdata = BitConverter.GetBytes(LowLow);
            TmpData.Add(floatdata[0]);
            TmpData.Add(floatdata[1]);
            TmpData.Add(floatdata[2]);
            TmpData.Add(floatdata[3]);

            floatdata = BitConverter.GetBytes(Low);
            TmpData.Add(floatdata[0]);
            TmpData.Add(floatdata[1]);
            TmpData.Add(floatdata[2]);
            TmpData.Add(floatdata[3]);

            floatdata = BitConverter.GetBytes(High);
            TmpData.Add(floatdata[0]);
            TmpData.Add(floatdata[1]);
            TmpData.Add(floatdata[2]);
            TmpData.Add(floatdata[3]);

            floatdata = BitConverter.GetBytes(HighHigh);
            TmpData.Add(floatdata[0]);
            TmpData.Add(floatdata[1]);
            TmpData.Add(floatdata[2]);
            TmpData.Add(floatdata[3]);

            TmpData.Add(LowLowEnabled);
            TmpData.Add(LowEnabled);
            TmpData.Add(NormalEnabled);
            TmpData.Add(HighEnabled);
            TmpData.Add(HighHighEnabled);

            if (tagVersion >= 4)
            {
                // The count is stored in one byte, so a list longer than 255 writes a wrapped
                // count while still writing every value.
                TmpData.Add((byte)AlarmValues.Count);
                foreach (int av in AlarmValues)
                {
                    TmpData.Add((byte)(av >> 24));
                    TmpData.Add((byte)(av >> 16));
                    TmpData.Add((byte)(av >> 8));
                    TmpData.Add((byte)(av));
                }
            }

            int iMax = Limits.WRTU_TAG_ALARM_COUNT;
            if (tagVersion < 4)
                iMax = 6;

            // Conditions missing from Contacts get every slot filled with 0xFFFF; present ones
            // write their entries and pad the rest, so with a limit of four, two contacts write
            // two numbers and then two 0xFFFF pairs.
            for (int i = 0; i < iMax; i++)
            {
                AlarmCondition ac = (AlarmCondition)((byte)(i + 1));
                if (!Contacts.ContainsKey(ac))
                {
                    for (int j = 0; j < Limits.WRTU_MAX_CONTACTS_PER_ALARM; j++)
                    {
                        TmpData.Add(0xFF);
                        TmpData.Add(0xFF);
                    }
                }
                else
                {
                    int j = 0;
                    foreach (int ci in Contacts[ac])
                    {
                        // Only the low 16 bits of each contact are written, and a contact equal to
                        // 0xFFFF reads back as an empty slot.
                        TmpData.Add((byte)(ci >> 8));
                        TmpData.Add((byte)(ci));
                        j++;
                    }

                    for (; j < Limits.WRTU_MAX_CONTACTS_PER_ALARM; j++)
                    {
                        TmpData.Add(0xFF);
                        TmpData.Add(0xFF);
                    }
                }
            }

            // Keys outside 1 to iMax are never written.
            for (int i = 0; i < iMax; i++)
            {
                AlarmCondition ac = (AlarmCondition)((byte)(i + 1));

                if (!Messages.ContainsKey(ac))
                {
                    TmpData.Add(0xFF);
                    TmpData.Add(0xFF);
                }
                else
                {
                    int msgz = Messages[ac];
                    TmpData.Add((byte)(msgz >> 8));
                    TmpData.Add((byte)(msgz));
                }
            }

            return TmpData.ToArray();
        }

        /// <summary>
        /// The getter joins the values with commas, so 3, 7 and 12 give "3,7,12", and an empty list
        /// gives an empty string. The setter splits on commas and appends to the current list each
        /// piece that Int32.TryParse accepts, skipping the others.
        /// </summary>
        public string AlarmValuesList
        {
            get
            {
                string ret = "";
                foreach(int av in AlarmValues)
                {
                    if (ret.Length > 0)
                        ret += ',';

                    ret += av.ToString();
                }
                return ret;
            }

            set
            {
                string[] vals = value.Split(',');
                foreach (string s in vals)
                {
                    int av;
                    if (Int32.TryParse(s, out av))
                        AlarmValues.Add(av);
                }
            }
        }

        /// <summary>
        /// Shows only the type, the timeout and the five float values, each float to two decimals;
        /// enables, alarm values, contacts and messages are left out.
        /// </summary>
        public override string ToString()
        {
            var str = new StringBuilder();

            str.AppendFormat("\nALARM CONFIG\n");

            str.AppendFormat("Type: {0}\n", Type); 
            str.AppendFormat("Timeout: {0}\n", Timeout);
            str.AppendFormat("Deadband: {0:0.00}\n", Deadband);
            str.AppendFormat("LowLow: {0:0.00}\n", LowLow); 
            str.AppendFormat("Low: {0:0.00}\n", Low); 
            str.AppendFormat("High: {0:0.00}\n", High); 
            str.AppendFormat("HighHigh: {0:0.00}\n", HighHigh);

            return str.ToString();
        }
    }
}
