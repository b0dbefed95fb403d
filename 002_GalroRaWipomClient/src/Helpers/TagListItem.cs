/*
 * Pairs a tag id with a name; list controls display the name through ToString.
 */
using GalroRa.Wipom.Configuration;

namespace GalroRa.WipomClient.Helpers
{
    public class TagListItem
    {
        public int Id;
        public string Name;

        public override string ToString()
        {
            return Name;
        }
    }
}
