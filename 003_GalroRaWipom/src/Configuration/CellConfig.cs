/*
 * Reads and writes the APN and cell modem record as fixed-width fields. Parse walks an index from
 * Offset through the version, APN, user, password and modem type. ToArray emits the same sequence
 * after the WRTU_CELL_CFG_VER byte. The field widths come from Limits rather than from the data,
 * so both methods must change together.
 */
using System.Collections.Generic;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.Wipom.Configuration
{
    /// <summary>
    /// APN and cell modem settings.
    /// Layout: [version][APN, WRTU_APN_SERVER_LEN bytes][user, WRTU_APN_USER_LEN bytes]
    /// [password, WRTU_APN_PASSWORD_LEN bytes][modem type u8]; strings are NUL-padded.
    /// </summary>
    public class CellConfig
    {
        public string Apn = "";
        public string UserName = "";
        public string Password = "";
        public int ModemType = (int)CellModemTypes.Unknown;

        /// <summary>
        /// Needs 1 + WRTU_APN_SERVER_LEN + WRTU_APN_USER_LEN + WRTU_APN_PASSWORD_LEN + 1 bytes from
        /// Offset. The modem byte is read by direct indexing, so an array ending early throws
        /// IndexOutOfRangeException there.
        /// </summary>
        public void Parse(byte[] RawData, int Offset)
        {
            int Index = Offset;

            // The version byte is skipped.
            byte recordVersion = RawData[Index++];

            Apn = Utils.GetString(RawData, Index, Limits.WRTU_APN_SERVER_LEN);
            Index += Limits.WRTU_APN_SERVER_LEN;
            UserName = Utils.GetString(RawData, Index, Limits.WRTU_APN_USER_LEN);
            Index += Limits.WRTU_APN_USER_LEN;
            Password = Utils.GetString(RawData, Index, Limits.WRTU_APN_PASSWORD_LEN);
            Index += Limits.WRTU_APN_PASSWORD_LEN;
            ModemType = RawData[Index++];
        }

        /// <summary>
        /// Writes the fields in the same order and widths that Parse reads.
        /// </summary>
        public byte[] ToArray(HardwareId hwId, int firmwareVersion)
        {
            List<byte> TmpData = new List<byte>();

            TmpData.Add(Limits.WRTU_CELL_CFG_VER);
            Utils.AddStringToBytesList(Apn, TmpData, Limits.WRTU_APN_SERVER_LEN);
            Utils.AddStringToBytesList(UserName, TmpData, Limits.WRTU_APN_USER_LEN);
            Utils.AddStringToBytesList(Password, TmpData, Limits.WRTU_APN_PASSWORD_LEN);
            TmpData.Add((byte)ModemType);

            return TmpData.ToArray();
        }
    }
}
