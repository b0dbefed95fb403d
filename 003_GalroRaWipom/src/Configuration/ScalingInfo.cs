/*
 * Holds a two-point scaling setting with an enable flag: a zero point and a full point in counts,
 * plus a matching pair of float outputs. It converts this to and from a 13-byte record. Parse
 * reports the index after the record through NewOffset, so the record can sit inside a larger one.
 */
using GalroRa.Wipom.Constants;
using System;
using System.Collections.Generic;

namespace GalroRa.Wipom.Configuration
{
    public class ScalingInfo
    {
        public bool IsEnabled;
        public UInt16 ZeroScaleCounts;
        public UInt16 FullScaleCounts;
        public float ZeroScaleOutput;
        public float FullScaleOutput;

        /// <summary>
        /// Starts disabled; counts and outputs both run from 0 to Limits.WRTU_MAX_16BIT_ADC_VALUE.
        /// </summary>
        public ScalingInfo()
        {
            IsEnabled = false;
            ZeroScaleCounts = 0;
            FullScaleCounts = Limits.WRTU_MAX_16BIT_ADC_VALUE;
            ZeroScaleOutput = 0;
            FullScaleOutput = Limits.WRTU_MAX_16BIT_ADC_VALUE;
        }

        /// <summary>
        /// Copies all five fields; the source must not be null.
        /// </summary>
        public ScalingInfo(ScalingInfo _scalingInfo)
        {
            IsEnabled = _scalingInfo.IsEnabled;
            ZeroScaleCounts = _scalingInfo.ZeroScaleCounts;
            FullScaleCounts = _scalingInfo.FullScaleCounts;
            ZeroScaleOutput = _scalingInfo.ZeroScaleOutput;
            FullScaleOutput = _scalingInfo.FullScaleOutput;
        }

        /// <summary>
        /// Layout: enable byte, zero and full counts as 16-bit big-endian values, then the two
        /// outputs as floats in BitConverter's host byte order; 1 + 2 + 2 + 4 + 4 = 13 bytes.
        /// </summary>
        public void Parse(byte[] RawData, int tagVersion, int Offset, out int NewOffset)
        {
            int Index = Offset;

            IsEnabled = RawData[Index++] != 0;
            ZeroScaleCounts = 0;
            // Each byte is shifted and cast before the OR, so bytes 0x01 and 0x2C give 0x012C =
            // 300.
            ZeroScaleCounts |= (UInt16)((RawData[Index++] << 8));
            ZeroScaleCounts |= (UInt16)((RawData[Index++] << 0));
            FullScaleCounts = 0;
            FullScaleCounts |= (UInt16)((RawData[Index++] << 8));
            FullScaleCounts |= (UInt16)((RawData[Index++] << 0));

            ZeroScaleOutput = BitConverter.ToSingle(RawData, Index);
            Index += 4;

            FullScaleOutput = BitConverter.ToSingle(RawData, Index);
            Index += 4;

            NewOffset = Index;
        }


        /// <summary>
        /// Writes the same 13-byte layout that Parse reads.
        /// </summary>
        public byte[] ToArray(int tagVersion)
        {
            List<byte> TmpData = new List<byte>();

            TmpData.Add((byte)(IsEnabled ? 1 : 0));
            TmpData.Add((byte)(ZeroScaleCounts >> 8));
            TmpData.Add((byte)(ZeroScaleCounts >> 0));
            TmpData.Add((byte)(FullScaleCounts >> 8));
            TmpData.Add((byte)(FullScaleCounts >> 0));

            byte[] floatdata = BitConverter.GetBytes(ZeroScaleOutput);
            TmpData.Add(floatdata[0]);
            TmpData.Add(floatdata[1]);
            TmpData.Add(floatdata[2]);
            TmpData.Add(floatdata[3]);

            floatdata = BitConverter.GetBytes(FullScaleOutput);
            TmpData.Add(floatdata[0]);
            TmpData.Add(floatdata[1]);
            TmpData.Add(floatdata[2]);
            TmpData.Add(floatdata[3]);

            return TmpData.ToArray();
        }
    }
}
