/*
 * Holds the FX30 serial port mode and its line termination setting, and maps them to a three-byte
 * block of a leading byte, the mode byte and a termination flag.
 */
using GalroRa.Wipom.Constants;
using System.Collections.Generic;

namespace GalroRa.Wipom.Configuration {
    public class FX30PeripheralsConfig {
        public enum FX30UartMode : int {
            RS232 = 0, RS485 = 1
        }

        public bool EnableTermination {
            get;
            set;
        }

        public FX30UartMode UartMode {
            get;
            set;
        }

        /// <summary>
        /// A new instance starts as RS485 with termination on until Parse or the setters change it.
        /// </summary>
        public FX30PeripheralsConfig() {
            SetDefaults();
        }

        public void SetDefaults() {
            EnableTermination = true;
            UartMode = FX30UartMode.RS485;
        }

        public void Parse(byte[] data, int offset, HardwareId hardwareId, int firmwareVersion) {
            int i = offset;
            var length = data[i++];
            UartMode = (FX30UartMode)data[i++];
            // Any nonzero byte turns termination on, and ToArray writes it back as exactly 1 or 0.
            EnableTermination = data[i++] != 0x00;
        }

        public byte[] ToArray(HardwareId hardwareId, int firmwareVersion) {
            var configBuf = new List<byte>
            {
                (byte)1,
                (byte)UartMode,
                (byte)(EnableTermination ? 1 : 0)
            };

            return configBuf.ToArray();
        }
    }
}
