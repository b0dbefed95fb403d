/*
 * Pairs a HardwareId with a name and returns the name from ToString for list display.
 */
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Helpers
{
    public class HardwareIdListItem
    {
        public HardwareId Id;
        public string Name;
        public override string ToString()
        {
            return this.Name;
        }
    }
}
