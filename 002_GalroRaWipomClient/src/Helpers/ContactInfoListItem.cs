/*
 * Wraps a contact record for list controls, showing the first and last name joined by a space and
 * treating two items as equal when their contact Ids match.
 */
using System.Collections.Generic;

namespace GalroRa.WipomClient.Helpers
{
    public class ContactInfoListItem : IEqualityComparer<ContactInfoListItem> ,System.IEquatable<ContactInfoListItem>
    {
        public Wipom.Configuration.ContactInfo ContactInfo;

        public ContactInfoListItem(Wipom.Configuration.ContactInfo ci)
        {
            ContactInfo = ci;
        }

        public override string ToString()
        {
            return ContactInfo.FirstName + " " + ContactInfo.LastName;
        }

        /// <summary>
        /// Names are ignored here: two items with the same Id but different names count as equal.
        /// </summary>
        public bool Equals(ContactInfoListItem other)
        {
            if (this.ContactInfo.Id == other.ContactInfo.Id)
                return true;
            else
                return false;
        }

        public bool Equals(ContactInfoListItem x, ContactInfoListItem y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(ContactInfoListItem obj)
        {
            return this.ContactInfo.Id.GetHashCode();
        }
    }
}
