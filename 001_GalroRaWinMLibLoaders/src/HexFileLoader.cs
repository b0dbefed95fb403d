/*
 * Parses an Intel-HEX text file line by line into a list of contiguous chunks. Each non-blank line
 * is decoded from hex pairs into a byte record, checked for its length and for a zero checksum,
 * and then handled by its record type. A data record either extends the open chunk, when it
 * follows on from that chunk's last byte, or has AddChunk close the chunk before a new one opens.
 * The base address set by a type 02 or 04 record applies to every later data record. The open
 * chunk is flushed at the end-of-file record or, if there is none, at the end of the input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GalroRa.WinMLib.Loaders
{
    /// <summary>
    /// Reads an Intel-HEX file (record types 00 data, 01 end of file, 02 extended segment address,
    /// 04 extended linear address, 03/05 start address) into a HexFileInfo2: consecutive data
    /// records are joined into one chunk.
    /// </summary>
    public static class HexFileLoader
    {
        public static HexFileInfo2 Load(string path)
        {
            HexFileInfo2 info = new HexFileInfo2 { Chunks = new List<HexFileInfo>() };
            // data holds the open chunk's bytes and is null until the first data record;
            // chunkStart is the address of its first byte.
            List<byte> data = null;
            int chunkStart = 0;
            int baseAddress = 0;
            int lineNumber = 0;

            foreach (string rawLine in File.ReadAllLines(path))
            {
                lineNumber++;
                string line = rawLine.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                // The shortest record is a colon plus five hex pairs (count, two address bytes,
                // type, checksum), which makes 11 characters, and an odd number of hex digits
                // cannot form whole bytes. byte.Parse throws FormatException on non-hex
                // characters.
                if (line[0] != ':' || line.Length < 11 || (line.Length - 1) % 2 != 0)
                {
                    throw new FormatException($"Line {lineNumber} is not an Intel-HEX record.");
                }

                byte[] rec = new byte[(line.Length - 1) / 2];
                byte sum = 0;
                for (int i = 0; i < rec.Length; i++)
                {
                    rec[i] = byte.Parse(line.Substring(1 + i * 2, 2), NumberStyles.HexNumber);
                    sum += rec[i];
                }
                int count = rec[0];
                // The declared count plus five header and checksum bytes must match the record
                // length, and all bytes, checksum included, must add up to 0 modulo 256:
                // ":00000001FF" gives 0x01 + 0xFF = 0x100, which is byte 0.
                if (rec.Length != count + 5 || sum != 0)
                {
                    throw new FormatException($"Line {lineNumber}: wrong record length or checksum.");
                }

                int offset = (rec[1] << 8) | rec[2];
                switch (rec[3])
                {
                    case 0x00:
                        int address = baseAddress + offset;
                        // A record continues the chunk only if it starts right after the chunk's
                        // last byte. A chunk at 0x0100 holding 16 bytes takes a record at 0x0110,
                        // but a record at 0x0200 closes it and starts a new one.
                        if (data == null || chunkStart + data.Count != address)
                        {
                            AddChunk(info, data, chunkStart);
                            data = new List<byte>();
                            chunkStart = address;
                        }
                        for (int i = 0; i < count; i++)
                        {
                            data.Add(rec[4 + i]);
                        }
                        break;
                    case 0x01:
                        AddChunk(info, data, chunkStart);
                        // Lines after the end-of-file record are never parsed.
                        return info;
                    case 0x02:
                        // This sets a segment base: 0x1000 shifted left by 4 gives 0x10000.
                        baseAddress = ((rec[4] << 8) | rec[5]) << 4;
                        break;
                    case 0x04:
                        // This sets the upper 16 address bits: 0x0800 gives 0x08000000.
                        baseAddress = ((rec[4] << 8) | rec[5]) << 16;
                        break;
                    case 0x03:
                    case 0x05:
                        info.StartLinearAddress = (rec[4] << 24) | (rec[5] << 16) | (rec[6] << 8) | rec[7];
                        break;
                }
            }
            AddChunk(info, data, chunkStart);
            return info;
        }

        private static void AddChunk(HexFileInfo2 info, List<byte> data, int start)
        {
            // Chunks that never started or hold no bytes are dropped, so zero-length data records
            // add nothing.
            if (data != null && data.Count > 0)
            {
                info.Chunks.Add(new HexFileInfo { StartAddress = start, Data = data.ToArray() });
            }
        }
    }
}
