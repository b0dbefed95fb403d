/*
 * Reads and writes the CG-Probe's two DIO function choices as a three-byte block: a leading byte,
 * then the AI function, then the DI function.
 */
using GalroRa.Wipom.Constants;
using System.Collections.Generic;

namespace GalroRa.Wipom.Configuration {
    /// <summary>
    /// The configuration for the CG-Probe DIO.
    /// </summary>
    public class CGProbeDIOConfig {
        public DioFunction AIFunction { get; set; } = DioFunction.AI_3_3V;

        public DioFunction DIFunction { get; set; } = DioFunction.DryContact;

        /// <summary>
        /// Parse steps over the leading byte and then reads the two functions, while ToArray writes
        /// 1 into that slot, so both sides share one layout.
        /// </summary>
        public void Parse(byte[] data, int offset, HardwareId hardwareId, int firmwareVersion) {
            int i = offset;
            var length = data[i++];
            AIFunction = (DioFunction)data[i++];
            DIFunction = (DioFunction)data[i++];
        }

        public byte[] ToArray(HardwareId hardwareId, int firmwareVersion) {
            var configBuf = new List<byte>
            {
                (byte)1,
                (byte)AIFunction,
                (byte)DIFunction
            };

            return configBuf.ToArray();
        }
    }
}
