/*
 * Holds a register address with a 19-entry expression and converts them to and from a 43-byte
 * record: a version byte, a 32-bit big-endian address, then nineteen 16-bit big-endian entries. As
 * an equality comparer it treats two items as equal when their addresses match.
 */
using System.Collections.Generic;

namespace GalroRa.Wipom.Configuration
{
    public class UserDefinedExpression : IEqualityComparer<UserDefinedExpression>
    {
        public int RegAddress;
        public short[] Expression;

        public UserDefinedExpression()
        {
            Expression = new short[19];
        }

        public void Parse(byte[] rawData, int offset)
        {
            int Index = offset;

            // The version byte is skipped unchecked.
            Index++;

            RegAddress = 0;
            RegAddress |= rawData[Index++] << 24;
            RegAddress |= rawData[Index++] << 16;
            RegAddress |= rawData[Index++] << 8;
            RegAddress |= rawData[Index++];

            int x = 0;
            for (int i = 0; i < 19; i++)
            {
                int val = 0;

                val |= rawData[Index++] << 8;
                val |= rawData[Index++];

                // The cast keeps the 16 bits as a signed value, so 0xFFFF becomes -1, and ToArray
                // writes the same two bytes back.
                Expression[x] = (short)val;
                x++;
            }
        }

        public byte[] ToArray()
        {
            List<byte> TmpData = new List<byte>();

            TmpData.Add(1);                             //RecVer
            TmpData.Add((byte)(RegAddress >> 24));
            TmpData.Add((byte)(RegAddress >> 16));
            TmpData.Add((byte)(RegAddress >> 8));
            TmpData.Add((byte)(RegAddress));

            // Writes Expression.Length entries, so the array must keep 19 entries for Parse to
            // read it back.
            for (int i = 0; i < Expression.Length; i++)
            {
                TmpData.Add((byte)(Expression[i] >> 8));
                TmpData.Add((byte)(Expression[i]));
            }

            return TmpData.ToArray();
        }

        public bool Equals(UserDefinedExpression x, UserDefinedExpression y)
        {
            return x.RegAddress == y.RegAddress;
        }

        public int GetHashCode(UserDefinedExpression obj)
        {
            return RegAddress;
        }
    }
}
