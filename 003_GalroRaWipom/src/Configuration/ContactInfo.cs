/*
 * Converts one contact record between a fixed-layout device byte buffer and the object's
 * properties. Parse reads a 16-bit Id followed by seven fixed-width text fields, and ToArray
 * writes the same fields back in the same order. The width of each field comes from the Limits
 * constants, so a read buffer and a written one share one layout. Two contacts count as equal when
 * their trimmed first and last names match case-insensitively. Hashing uses the Id instead.
 */
using System;
using System.Collections.Generic;
using System.Text;

#region Namespaces

using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

#endregion

namespace GalroRa.Wipom.Configuration
{
    public class ContactInfo : IEqualityComparer<ContactInfo>, IEquatable<ContactInfo>
    {
        public int Id
        {
            get;
            set;
        }
        public string FirstName
        {
            get;
            set;
        }
        public string LastName
        {
            get;
            set;
        }
        public string Phone1
        {
            get;
            set;
        }
        public string Phone2
        {
            get;
            set;
        }
        public string Email1
        {
            get;
            set;
        }
        public string Email2
        {
            get;
            set;
        }
        public string Title
        {
            get;
            set;
        }

        #region Constructor

        public ContactInfo()
        {
        }

        /// <summary>
        /// Copies the seven text properties but not Id, so the new object's Id stays 0 until it is
        /// set.
        /// </summary>
        public ContactInfo(ContactInfo _contact)
        {
            FirstName = _contact.FirstName;
            LastName = _contact.LastName;
            Phone1 = _contact.Phone1;
            Phone2 = _contact.Phone2;
            Email1 = _contact.Email1;
            Email2 = _contact.Email2;
            Title = _contact.Title;
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Parsing the configuration data received from the device.
        /// </summary>
        /// <param name="RawData">The raw data.</param>
        /// <param name="Offset">The offset.</param>
        public void Parse(byte[] RawData, int Offset)
        {
            // Reading starts at Offset. The buffer must hold the 2 Id bytes plus every field width
            // from there on. If fewer than two bytes remain, the direct Id reads throw
            // IndexOutOfRangeException.
            int index = Offset;
            Id = 0;
            // The Id is big-endian: bytes 0x01, 0x2C give (1 << 8) | 44 = 300.
            Id = Id | (int)(RawData[index++] << 8);
            Id = Id | (int)(RawData[index++]);
            // Each field moves the index by its full width, however long the stored text is, so
            // every later field begins at a fixed offset.
            FirstName = Utils.GetString(RawData, index, Limits.WRTU_CONTACT_FIRST_NAME_LEN);
            index += Limits.WRTU_CONTACT_FIRST_NAME_LEN;
            LastName = Utils.GetString(RawData, index, Limits.WRTU_CONTACT_LAST_NAME_LEN);
            index += Limits.WRTU_CONTACT_LAST_NAME_LEN;
            Phone1 = Utils.GetString(RawData, index, Limits.WRTU_CONTACT_PHONE_LEN);
            index += Limits.WRTU_CONTACT_PHONE_LEN;
            Phone2 = Utils.GetString(RawData, index, Limits.WRTU_CONTACT_PHONE_LEN);
            index += Limits.WRTU_CONTACT_PHONE_LEN;
            Email1 = Utils.GetString(RawData, index, Limits.WRTU_CONTACT_EMAIL_LEN);
            index += Limits.WRTU_CONTACT_EMAIL_LEN;
            Email2 = Utils.GetString(RawData, index, Limits.WRTU_CONTACT_EMAIL_LEN);
            index += Limits.WRTU_CONTACT_EMAIL_LEN;
            Title = Utils.GetString(RawData, index, Limits.WRTU_CONTACT_TITLE_LEN);
            index += Limits.WRTU_CONTACT_TITLE_LEN;
        }

        /// <summary>
        ///     Prepare data to be sent to the device.
        /// </summary>
        /// <returns></returns>
        public byte[] ToArray()
        {
            // Writes the same layout that Parse reads. The Id goes high byte first, so 300 becomes
            // 0x01, 0x2C. Only the low 16 bits of Id survive the round trip.
            List<byte> lst = new List<byte>
            {
                (byte)(Id >> 8),
                (byte)Id
            };
            // The fields are passed in Parse's order with the same width constants, so a change to
            // one method must be mirrored in the other.
            Utils.AddStringToBytesList(FirstName, lst, Limits.WRTU_CONTACT_FIRST_NAME_LEN);
            Utils.AddStringToBytesList(LastName, lst, Limits.WRTU_CONTACT_LAST_NAME_LEN);
            Utils.AddStringToBytesList(Phone1, lst, Limits.WRTU_CONTACT_PHONE_LEN);
            Utils.AddStringToBytesList(Phone2, lst, Limits.WRTU_CONTACT_PHONE_LEN);
            Utils.AddStringToBytesList(Email1, lst, Limits.WRTU_CONTACT_EMAIL_LEN);
            Utils.AddStringToBytesList(Email2, lst, Limits.WRTU_CONTACT_EMAIL_LEN);
            Utils.AddStringToBytesList(Title, lst, Limits.WRTU_CONTACT_TITLE_LEN);
            return lst.ToArray();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("\nCONTACT CONFIG\n");
            sb.AppendFormat("Id: {0}\n", Id);
            sb.AppendFormat("FirstName: {0}\n", FirstName);
            sb.AppendFormat("LastName : {0}\n", LastName);
            // The text output lists Title before the phones, unlike the byte layout, where Title
            // comes last.
            sb.AppendFormat("Title    : {0}\n", Title);
            sb.AppendFormat("Phone1   : {0}\n", Phone1);
            sb.AppendFormat("Phone2   : {0}\n", Phone2);
            sb.AppendFormat("Email1   : {0}\n", Email1);
            sb.AppendFormat("Email2   : {0}\n", Email2);
            return sb.ToString();
        }

        #endregion

        #region IEqualityComparer

        public bool Equals(ContactInfo Other)
        {
            // Delegates to the two-argument comparer, with this instance as the left side.
            return Equals(this, Other);
        }

        public bool Equals(ContactInfo x, ContactInfo y)
        {
            // The "+" separator keeps "Ann"+"Lee" apart from "An"+"nLee". A null FirstName or
            // LastName on either side is treated as empty.
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            // Only the names take part. Id, phones, emails and Title are ignored. For example, "
            // ann " / "LEE" and "Ann" / "lee" both lower-case to "ann+lee" and match.
            var val1 = (x.FirstName ?? "").Trim() + "+" + (x.LastName ?? "").Trim();
            var val2 = (y.FirstName ?? "").Trim() + "+" + (y.LastName ?? "").Trim();
            if (val1.ToLower() == val2.ToLower())
                return true;
            return false;
        }

        public int GetHashCode(ContactInfo obj)
        {
            return Id.GetHashCode();
        }

        #endregion
    }
}
