/*
 * Holds a server address, port, login, password, sender address and alarm subject, and converts
 * them to and from a versioned record. The record's version byte selects the body. Version 1 uses
 * fixed-width strings whose widths depend on firmware. Version 2 and later use one-byte length
 * prefixes, and version 3 adds the subject. ToArray picks the version from hardware and firmware.
 */
using System;
using System.Collections.Generic;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.Wipom.Configuration
{
    public class SmtpConfig
    {
        public string Address;
        public int Port;
        public string Login;
        public string Password;
        public string FromEmail;
        public string AlarmEmailSubject;

        public SmtpConfig()
        {
            SetDefaults();
        }

        public void SetDefaults()
        {
            Address = "smtp.mail.example";
            Port = 24025;
            Login = "alarm@mail.example";
            Password = "YOUR_SMTP_PASSWORD";
            FromEmail = "alarm@mail.example";
            AlarmEmailSubject = "{MB}";
        }

        /// <summary>
        /// Reads the record at Offset and does not return an end index. FromEmail is read only from
        /// version 2 and AlarmEmailSubject only from version 3; older records leave those fields as
        /// they were, which is the defaults on a new instance.
        /// </summary>
        public void Parse(byte[] RawData, int Offset, int firmwareVersion)
        {
            int Index = Offset;

            byte recordVersion = RawData[Index];
            Index++;

            Port = 0;
            // Port is 16-bit big-endian, 0 to 65535.
            Port |= RawData[Index++] << 8;
            Port |= RawData[Index++];

            int len = 0;
            if (recordVersion >= 2)
            {
                // Each string is one length byte followed by that many bytes, so a length of 5
                // moves Index by 6 in total.
                len = RawData[Index++];
                Address = Utils.GetString(RawData, Index, len);
                Index += len;

                len = RawData[Index++];
                Login = Utils.GetString(RawData, Index, len);
                Index += len;

                len = RawData[Index++];
                Password = Utils.GetString(RawData, Index, len);
                Index += len;

                len = RawData[Index++];
                FromEmail = Utils.GetString(RawData, Index, len);
                Index += len;
            }
            else
            {
                Address = Utils.GetString(RawData, Index, 128);
                Index += 128;

                // In version 1 records the login and password widths depend on firmware: 24 bytes
                // each up to 209 and 128 after that. The body after the port is therefore 128 + 24
                // + 24 or 128 + 128 + 128 bytes.
                if (firmwareVersion <= 209)
                {
                    Login = Utils.GetString(RawData, Index, 24);
                    Index += 24;
                    Password = Utils.GetString(RawData, Index, 24);
                    Index += 24;
                }
                else
                {
                    Login = Utils.GetString(RawData, Index, 128);
                    Index += 128;
                    Password = Utils.GetString(RawData, Index, 128);
                    Index += 128;
                }
            }

            if (recordVersion >= 3)
            {
                len = RawData[Index++];
                AlarmEmailSubject = Utils.GetString(RawData, Index, len);
                Index += len;
            }
        }

        public byte[] ToArray(HardwareId hwId, int firmwareVersion)
        {
            List<byte> TmpData = new List<byte>();

            // The version byte names the body written below, as Parse reads it: 1 for the
            // fixed-width fields, 2 for length-prefixed strings without the subject, 3 with it.
            bool alwaysPrefixed = hwId == HardwareId.FX30 || hwId == HardwareId.CloudgateMini || hwId == HardwareId.CELIA;
            // Other hardware at firmware 280 gets version 1, at 288 gets 2 and at 291 gets 3; the
            // three listed hardware ids always get 3.
            TmpData.Add((byte)(alwaysPrefixed || firmwareVersion >= 291 ? 3 : firmwareVersion > 285 ? 2 : 1)); // RecVersion

            TmpData.Add((byte)(Port >> 8));
            TmpData.Add((byte)(Port >> 0));

            if (alwaysPrefixed)
            {
                // Each length is written as one byte, so these strings must stay within 255
                // characters for Parse to read them back.
                TmpData.Add((byte)Address.Length);
                Utils.AddStringToBytesList(Address, TmpData, Address.Length);

                TmpData.Add((byte)Login.Length);
                Utils.AddStringToBytesList(Login, TmpData, Login.Length);

                TmpData.Add((byte)Password.Length);
                Utils.AddStringToBytesList(Password, TmpData, Password.Length);

                TmpData.Add((byte)FromEmail.Length);
                Utils.AddStringToBytesList(FromEmail, TmpData, FromEmail.Length);

                TmpData.Add((byte)AlarmEmailSubject.Length);
                Utils.AddStringToBytesList(AlarmEmailSubject, TmpData, AlarmEmailSubject.Length);
            }
            else
            {
                // Firmware up to 285 gets the fixed-width version 1 body without FromEmail, using
                // the same widths Parse picks for that firmware.
                if (firmwareVersion <= 285)
                {
                    Utils.AddStringToBytesList(Address, TmpData, 128);
                    if (firmwareVersion <= 209)
                    {
                        Utils.AddStringToBytesList(Login, TmpData, 24);
                        Utils.AddStringToBytesList(Password, TmpData, 24);
                    }
                    else
                    {
                        Utils.AddStringToBytesList(Login, TmpData, 128);
                        Utils.AddStringToBytesList(Password, TmpData, 128); ;
                    }
                }
                else
                {
                    TmpData.Add((byte)Address.Length);
                    Utils.AddStringToBytesList(Address, TmpData, Address.Length);

                    TmpData.Add((byte)Login.Length);
                    Utils.AddStringToBytesList(Login, TmpData, Login.Length);

                    TmpData.Add((byte)Password.Length);
                    Utils.AddStringToBytesList(Password, TmpData, Password.Length);

                    TmpData.Add((byte)FromEmail.Length);
                    Utils.AddStringToBytesList(FromEmail, TmpData, FromEmail.Length);
                }

                // Firmware 286 to 290 skips this step, which matches a version 2 body with no
                // subject.
                if (firmwareVersion >= 291)
                {
                    TmpData.Add((byte)AlarmEmailSubject.Length);
                    Utils.AddStringToBytesList(AlarmEmailSubject, TmpData, AlarmEmailSubject.Length);
                }
            }

            return TmpData.ToArray();
        }
    }
}
