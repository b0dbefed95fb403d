/*
 * Holds a connection's name, device name and device id, read from an XML element or set directly,
 * and turns them into list-view rows: an IP address row with name, device name and id columns, or
 * a serial port row with the name alone. Each row's Tag points back to the item.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace GalroRa.WipomClient.Helpers
{
    public class ConnectionItem
    {
        public string Name { get; set; }
        public string DeviceName { get; set; }
        public string DeviceID { get; set; }

        public ListViewItem GetIPAddressListItem()
        {
            return new ListViewItem
            {
                Tag = this,
                Text = Name,
                SubItems =
                {
                    string.Format("{0}", DeviceName),
                    string.Format("{0}", DeviceID)
                }
            };
        }

        public ListViewItem GetSerialPortListItem()
        {
            return new ListViewItem
            {
                Tag = this,
                Text = Name
            };
        }

        public ConnectionItem() { }
        public ConnectionItem(XElement element)
        {
            // The first descendant with each name supplies the value, so all three elements must
            // be present.
            Name = element.Descendants("Name").FirstOrDefault().Value;
            DeviceID = element.Descendants("DeviceID").FirstOrDefault().Value;
            DeviceName = element.Descendants("DeviceName").FirstOrDefault().Value;            
        }
    }
}
