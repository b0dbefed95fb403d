/*
 * Maps a tag value to a text string and converts that mapping to and from a record. Parse accepts
 * several layouts, chosen by record version, hardware and firmware. ToArray always writes version
 * 3 with a 32-bit value and length-prefixed text. As an equality comparer it matches on tag, value
 * and text and ignores Id.
 */
using System.Collections.Generic;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.Wipom.Configuration
{
    public class VMapItem : IEqualityComparer<VMapItem>
    {
        public int Id { get; set; }
        public int TagId { get; set; }
        public int Value { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Layout: a version byte, a 16-bit big-endian Id, a 32-bit big-endian TagId, Value as 32
        /// bits from version 3 or 16 bits before that, then Text.
        /// </summary>
        public void Parse(byte[] RawData, int Offset, HardwareId hardwareId, int firmwareVersion)
        {
            int Index = Offset;

            byte RecordVer = RawData[Index++];

            Id = 0;
            Id = Id | (RawData[Index++] << 8);
            Id = Id | (RawData[Index++] << 0);

            TagId = 0;
            TagId = TagId | (RawData[Index++] << 24);
            TagId = TagId | (RawData[Index++] << 16);
            TagId = TagId | (RawData[Index++] << 8);
            TagId = TagId | (RawData[Index++] << 0);

            Value = 0;
            if (RecordVer >= 3)
            {
                Value = Value | (RawData[Index++] << 24);
                Value = Value | (RawData[Index++] << 16);
                Value = Value | (RawData[Index++] << 8);
                Value = Value | (RawData[Index++] << 0);
            }
            else
            {
                Value = Value | (RawData[Index++] << 8);
                Value = Value | (RawData[Index++] << 0);
            }

            // These three hardware ids always use length-prefixed text and skip the firmware
            // check.
            if (hardwareId == HardwareId.FX30 || 
                hardwareId == HardwareId.CloudgateMini || 
                hardwareId == HardwareId.CELIA)
            {
                int len = RawData[Index++];
                Text = Utils.GetString(RawData, Index, len);
                Index += len;
                return;
            }
            
            // Other hardware before firmware 226 uses a fixed text field of
            // Limits.WRTU_VMAP_ITEM_TEXT_LEN bytes.
            if (firmwareVersion < 226)
            {
                Text = Utils.GetString(RawData, Index, Limits.WRTU_VMAP_ITEM_TEXT_LEN);
                Index += Limits.WRTU_VMAP_ITEM_TEXT_LEN;
            }
            else
            {
                int len = RawData[Index++];
                Text = Utils.GetString(RawData, Index, len);
                Index += len;
            }
        }

        public byte[] ToArray(int firmwareVersion, HardwareId hardwareId)
        {
            List<byte> TmpData = new List<byte>();

            TmpData.Add(3);                     // RecVer

            TmpData.Add((byte)(Id >> 8));
            TmpData.Add((byte)(Id >> 0));

            TmpData.Add((byte)(TagId >> 24));
            TmpData.Add((byte)(TagId >> 16));
            TmpData.Add((byte)(TagId >> 8));
            TmpData.Add((byte)(TagId >> 0));

            TmpData.Add((byte)(Value >> 24));
            TmpData.Add((byte)(Value >> 16));
            TmpData.Add((byte)(Value >> 8));
            TmpData.Add((byte)(Value >> 0));

            // The length goes in one byte, so Text must not be null and must stay within 255
            // characters.
            TmpData.Add((byte)Text.Length);
            Utils.AddStringToBytesList(Text, TmpData, Text.Length);

            return TmpData.ToArray();
        }

        public bool Equals(VMapItem x, VMapItem y)
        {
            if (x.TagId == y.TagId &&
                x.Value == y.Value &&
                x.Text == y.Text)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Combines TagId with Value shifted into the upper half, so TagId 5 and Value 2 give 5 |
        /// 0x20000 = 131077. Text is left out, so items that differ only in text share a hash.
        /// </summary>
        public int GetHashCode(VMapItem obj)
        {
            return (obj.TagId | (obj.Value << 16));
        }
    }
}
