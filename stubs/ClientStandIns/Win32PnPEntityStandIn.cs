// Stand-in for WMI (System.Management): the Win32_PnPEntity query of Program.DetectCommPorts.
// Under Mono ManagementObjectSearcher.Get() throws NotImplementedException; then the entities are
// made from the serial ports this machine has, captioned as Windows names them:
// "<device description> (<port>)", where a port of a USB device with STMicroelectronics' vendor id
// (0483, the WiPOM's virtual COM port) is described as "STMicroelectronics Virtual COM Port" and any
// other port as "Communications Port".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Management;

namespace GalroRa.WipomClient.Helpers
{
    public class PnPEntity
    {
        private readonly Func<string, object> _GetProperty;

        public PnPEntity(Func<string, object> getProperty)
        {
            _GetProperty = getProperty;
        }

        public object this[string propertyName]
        {
            get { return _GetProperty(propertyName); }
        }
    }

    public static class PnPEntitySearch
    {
        /// <summary>
        /// The searcher's results where WMI runs; else one Win32_PnPEntity per serial port.
        /// </summary>
        public static IEnumerable<PnPEntity> Get(ManagementObjectSearcher searcher)
        {
            var entities = new List<PnPEntity>();
            try
            {
                foreach (ManagementBaseObject entity in searcher.Get())
                {
                    entities.Add(new PnPEntity(name => entity[name]));
                }
                return entities;
            }
            catch (NotImplementedException)
            {
            }

            foreach (string port in SerialPort.GetPortNames())
            {
                string caption = DescribePort(port) + " (" + port + ")";
                entities.Add(new PnPEntity(name => name == "Caption" ? caption : null));
            }
            return entities;
        }

        private static string DescribePort(string port)
        {
            // /sys/class/tty/ttyACM0/device is the USB interface; its parent is the USB device.
            string vendorFile = "/sys/class/tty/" + Path.GetFileName(port) + "/device/../idVendor";
            if (File.Exists(vendorFile) && File.ReadAllText(vendorFile).Trim() == "0483")
            {
                return "STMicroelectronics Virtual COM Port";
            }
            return "Communications Port";
        }
    }
}
