/*
 * Holds one action's settings and converts them to and from two forms. One is an ActionItem XML
 * element, written by ToXML and read by the XElement constructor. The other is the device's byte
 * layout, written by ToArray and read by Parse. Both forms store the three times as hour, minute
 * and second only, so a round trip drops any date part. Parse and ToArray walk the fields in the
 * same order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.Wipom.Configuration
{
    /// <summary>
    /// An action run on a tag alarm or by a timer.
    /// Layout: [version][Id u16 BE][TagId u32 BE][enabled u8][event trigger u8][alarm u8]
    /// [action time h,m,s][work hours start h,m,s][work hours end h,m,s]
    /// [repeat interval minutes u16 BE][name length u8][name].
    /// The times keep only the time of day, on the date DateTime.MinValue.
    /// </summary>
    public class ActionConfig
    {
        /// <summary>
        /// Sent as two bytes, so only 0-65535 survives ToArray and Parse; for example, 70000 is
        /// written as 4464.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Four bytes with the sign included, so Parse turns FF FF FF FF back into -1.
        /// </summary>
        public int TagId { get; set; }
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public ActionEventTrigger EventTrigger { get; set; }
        public ActionAlarm ActionAlarm { get; set; }
        /// <summary>
        /// Only the time of day is used. The date stays DateTime.MinValue, as set by the
        /// constructor and by both loaders.
        /// </summary>
        public DateTime ActionTime { get; set; }
        public DateTime WorkHoursStart { get; set; }
        public DateTime WorkHoursEnd { get; set; }
        public int RepeatIntervalInMinutes { get; set; }

        public string EventTriggerAsText
        {
            get
            {
                switch (EventTrigger)
                {
                    case ActionEventTrigger.TagAlarm: return "Tag Alarm";
                    case ActionEventTrigger.Timer: return "Timer";
                }
                // Any other value shows its enum name, or its number if it has none.
                return EventTrigger.ToString();
            }
        }

        public string ActionAlarmrAsText
        {
            get
            {
                switch (ActionAlarm)
                {
                    case ActionAlarm.ValueChanged: return "Value Changed";
                    case ActionAlarm.ExactValue: return "On Exact Value";
                    case ActionAlarm.LimitLowLow: return "Low Low";
                    case ActionAlarm.LimitLow: return "Low";
                    case ActionAlarm.LimitNormal: return "Normal";
                    case ActionAlarm.LimitHigh: return "High";
                    case ActionAlarm.LimitHighHigh: return "High High";
                }
                return ActionAlarm.ToString();
            }
        }

        /// <summary>
        /// The defaults describe an enabled action on a value-change alarm, working all day from
        /// 00:00:00 to 23:59:59.
        /// </summary>
        public ActionConfig()
        {
            Name = "";
            Enabled = true;
            EventTrigger = ActionEventTrigger.TagAlarm;
            ActionAlarm = ActionAlarm.ValueChanged;
            ActionTime = DateTime.MinValue;
            WorkHoursStart = DateTime.MinValue;
            WorkHoursEnd = DateTime.MinValue + new TimeSpan(23, 59, 59);
        }

        /// <summary>
        /// Builds the action from an ActionItem element written by ToXML.
        /// </summary>
        public ActionConfig(XElement actionNode) : this()
        {
            // Every element must be present: a missing one makes FirstOrDefault return null, and
            // .Value then throws NullReferenceException. A malformed value makes its Parse call
            // throw.
            Id = Int32.Parse(actionNode.Descendants("Id").FirstOrDefault().Value);
            TagId = Int32.Parse(actionNode.Descendants("TagId").FirstOrDefault().Value);
            Name = actionNode.Descendants("Name").FirstOrDefault().Value;
            Enabled = Boolean.Parse(actionNode.Descendants("Enabled").FirstOrDefault().Value);
            EventTrigger = (ActionEventTrigger)Enum.Parse(typeof(ActionEventTrigger), actionNode.Descendants("EventTrigger").FirstOrDefault().Value);
            ActionAlarm = (ActionAlarm)Enum.Parse(typeof(ActionAlarm), actionNode.Descendants("ActionAlarm").FirstOrDefault().Value);
            // The "HH:mm:ss" text written by ToXML parses as a TimeSpan, for example 07:30:05,
            // which is then added to DateTime.MinValue.
            ActionTime = DateTime.MinValue + TimeSpan.Parse(actionNode.Descendants("ActionTime").FirstOrDefault().Value, CultureInfo.InvariantCulture);
            WorkHoursStart = DateTime.MinValue + TimeSpan.Parse(actionNode.Descendants("WorkHoursStart").FirstOrDefault().Value, CultureInfo.InvariantCulture);
            WorkHoursEnd = DateTime.MinValue + TimeSpan.Parse(actionNode.Descendants("WorkHoursEnd").FirstOrDefault().Value, CultureInfo.InvariantCulture);
            RepeatIntervalInMinutes = Int32.Parse(actionNode.Descendants("RepeatIntervalInMinutes").FirstOrDefault().Value);
        }

        public XElement ToXML()
        {
            XElement xmlActionItem = new XElement("ActionItem");

            xmlActionItem.Add(new XElement("Id", this.Id));
            xmlActionItem.Add(new XElement("TagId", this.TagId));
            xmlActionItem.Add(new XElement("Name", this.Name));
            xmlActionItem.Add(new XElement("Enabled", this.Enabled));
            xmlActionItem.Add(new XElement("EventTrigger", this.EventTrigger));
            xmlActionItem.Add(new XElement("ActionAlarm", this.ActionAlarm));
            // Only the time of day is written, in the invariant culture, so the XElement
            // constructor reads it back on any locale.
            xmlActionItem.Add(new XElement("ActionTime", this.ActionTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture)));
            xmlActionItem.Add(new XElement("WorkHoursStart", this.WorkHoursStart.ToString("HH:mm:ss", CultureInfo.InvariantCulture)));
            xmlActionItem.Add(new XElement("WorkHoursEnd", this.WorkHoursEnd.ToString("HH:mm:ss", CultureInfo.InvariantCulture)));
            xmlActionItem.Add(new XElement("RepeatIntervalInMinutes", this.RepeatIntervalInMinutes));

            return xmlActionItem;
        }

        /// <summary>
        /// Reads from Offset without checking the array length, so a short buffer throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void Parse(byte[] RawData, int Offset, HardwareId hardwareId, int firmwareVersion)
        {
            int Index = Offset;

            // The version byte is skipped.
            byte RecordVer = RawData[Index++];

            // Big-endian: bytes 01 2C give 300.
            Id = (RawData[Index] << 8) | RawData[Index + 1];
            Index += 2;
            TagId = (RawData[Index] << 24) | (RawData[Index + 1] << 16) | (RawData[Index + 2] << 8) | RawData[Index + 3];
            Index += 4;
            Enabled = RawData[Index++] != 0;
            EventTrigger = (ActionEventTrigger)RawData[Index++];
            ActionAlarm = (ActionAlarm)RawData[Index++];
            // Takes hour, minute and second bytes; for example, 07 1E 05 gives 07:30:05. TimeSpan
            // accepts an hour byte above 23, which moves the value onto the next day.
            ActionTime = DateTime.MinValue + new TimeSpan(RawData[Index], RawData[Index + 1], RawData[Index + 2]);
            Index += 3;
            WorkHoursStart = DateTime.MinValue + new TimeSpan(RawData[Index], RawData[Index + 1], RawData[Index + 2]);
            Index += 3;
            WorkHoursEnd = DateTime.MinValue + new TimeSpan(RawData[Index], RawData[Index + 1], RawData[Index + 2]);
            Index += 3;
            RepeatIntervalInMinutes = (RawData[Index] << 8) | RawData[Index + 1];
            Index += 2;
            // One length byte, then that many name bytes handed to Utils.GetString; Index ends
            // just past the record.
            int len = RawData[Index++];
            Name = Utils.GetString(RawData, Index, len);
            Index += len;
        }

        public byte[] ToArray(HardwareId hardwareId, int firmwareVersion)
        {
            List<byte> TmpData = new List<byte>();

            // Parse skips the version written here.
            TmpData.Add(Limits.WRTU_ACTION_ITEM_VER);

            TmpData.Add((byte)(Id >> 8));
            TmpData.Add((byte)Id);

            TmpData.Add((byte)(TagId >> 24));
            TmpData.Add((byte)(TagId >> 16));
            TmpData.Add((byte)(TagId >> 8));
            TmpData.Add((byte)TagId);

            TmpData.Add((byte)(Enabled ? 1 : 0));
            TmpData.Add((byte)EventTrigger);
            TmpData.Add((byte)ActionAlarm);

            // Same order that Parse reads: action time, work hours start, work hours end, three
            // bytes each.
            foreach (DateTime t in new[] { ActionTime, WorkHoursStart, WorkHoursEnd })
            {
                TmpData.Add((byte)t.Hour);
                TmpData.Add((byte)t.Minute);
                TmpData.Add((byte)t.Second);
            }

            // Writes the low 16 bits only, big-endian; Parse reads them back as 0-65535.
            TmpData.Add((byte)(RepeatIntervalInMinutes >> 8));
            TmpData.Add((byte)RepeatIntervalInMinutes);

            // The length byte is Name.Length cast to a byte, so 300 characters would be recorded
            // as 44.
            TmpData.Add((byte)Name.Length);
            Utils.AddStringToBytesList(Name, TmpData, Name.Length);

            return TmpData.ToArray();
        }
    }
}
