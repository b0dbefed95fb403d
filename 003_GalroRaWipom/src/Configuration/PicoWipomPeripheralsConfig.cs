/*
 * Keeps one DIO function for each of four channels and converts them to and from a block of one
 * leading byte followed by one byte per channel.
 */
using GalroRa.Wipom.Constants;
using System.Collections.Generic;

namespace GalroRa.Wipom.Configuration {
    public class PicoWipomPeripheralsConfig {
        public static readonly int PICO_WIPOM_MAX_CHANNELS = 4;

        public DioFunction[] DioFunction { get; }
        
        public PicoWipomPeripheralsConfig() {
            // The array length is fixed here, and the getter exposes this same array, so callers
            // change entries in place rather than replacing it.
            DioFunction = new DioFunction[PICO_WIPOM_MAX_CHANNELS];
            SetDefaults();
        }
        public void SetDefaults() {
            for (int i = 0; i < PICO_WIPOM_MAX_CHANNELS; i++) {
                DioFunction[i] = Constants.DioFunction.AI;
            }
        }

        public void Parse(byte[] data, int offset, HardwareId hardwareId, int firmwareVersion) {
            int i = offset;
            var length = data[i++];
            // Reads exactly four channel bytes after the leading byte, so data must hold at least
            // offset plus five bytes.
            for (int ch = 0; ch < PICO_WIPOM_MAX_CHANNELS; ch++) {
                DioFunction[ch] = (DioFunction)data[i++];
            }
        }

        public byte[] ToArray(HardwareId hardwareId, int firmwareVersion) {
            var configBuf = new List<byte>
            {
                (byte)1
            };

            // The output is always five bytes: 1, then the channel functions in channel order.
            for (int i = 0; i < PICO_WIPOM_MAX_CHANNELS; i++) {
                configBuf.Add((byte)DioFunction[i]);
            }

            return configBuf.ToArray();
        }
    }
}
