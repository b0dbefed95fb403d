/*
 * Converts one bitmap entry to and from a byte record: a version byte, a big-endian 16-bit Id, a
 * position byte, a big-endian 16-bit TagId, two length bytes, then the two strings. Parse and
 * ToArray walk the fields in the same order. The class also serves as its own equality comparer,
 * keyed on TagId, Position and both values.
 */
using GalroRa.Wipom.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GalroRa.Wipom.Configuration {
    public class BitMapItem : IEqualityComparer<BitMapItem> {
        public byte Version;
        public byte Position;
        public short Id;
        public int TagId;
        public string Value0;
        public string Value1;

        public void Parse(byte[] rawData, int offset) {
            int i = offset;
            Version = rawData[i++];
            Id = 0;
            // Id is built high byte first, so the bytes 0x01 then 0x02 give Id 0x0102 (258).
            Id |= (short)(rawData[i++] << 8);
            Id |= (short)(rawData[i++]);

            Position = rawData[i++];
            TagId = 0;
            TagId |= (int)((int)(rawData[i++] << 8));
            TagId |= (int)((int)(rawData[i++]));
            int Value0Length = rawData[i++];
            int Value1Length = rawData[i++];
            Value0 = Utils.GetString(rawData, i, Value0Length);
            i += Value0Length;
            Value1 = Utils.GetString(rawData, i, Value1Length);
            i += Value1Length;
        }

        public byte[] ToArray() {
            // The version byte is written as 1 whatever Version holds, and each string length is
            // cast to a single byte. The 8-byte header therefore comes before the string bytes.
            var rawData = new List<Byte> {
                (byte)(1),
                (byte)(Id >> 8),
                (byte)(Id),
                (Position),
                (byte)(TagId >> 8),
                (byte)(TagId),
                (byte)(Value0.Length),
                (byte)(Value1.Length)
            };
            Utils.AddStringToBytesList(Value0, rawData, Value0.Length);
            Utils.AddStringToBytesList(Value1, rawData, Value1.Length);
            return rawData.ToArray();
        }

        public bool Equals(BitMapItem x, BitMapItem y) {
            // Id and Version take no part here, so two items that differ only in those fields
            // count as equal.
            if (x.TagId == y.TagId && x.Position == y.Position && x.Value0 == y.Value0 && x.Value1 == y.Value1) {
                return true;
            }

            return false;
        }

        public int GetHashCode(BitMapItem obj) {
            // Leaves out Id, which Equals ignores.
            return (int)(obj.TagId | (obj.Position << 24));
        }
    }
}
