/*
 * Holds the DIO settings of three channels plus the UART settings. It converts them to and from a
 * fixed 36-byte block: one version byte, eleven bytes per channel and two UART bytes. Parse and
 * ToArray walk the channels in the same order and use big-endian 32-bit counters. The arrays are
 * created once with a length of CG_MINI_MAX_CHANNELS and have no setters, so callers change their
 * elements in place.
 */
using GalroRa.Wipom.Constants;
using System.Collections.Generic;

namespace GalroRa.Wipom.Configuration
{
    /// <summary>
    /// The Cloudgate-Mini DIO configuration.
    /// Layout: [version] then per channel [function u8][DO mode u8][pull-up/down u8]
    /// [S0 period ms u32 BE][S0 samples u32 BE], then [UART mode u8][termination u8].
    /// </summary>
    public class CGMiniPeripheralsConfig
    {
        /// <summary>
        /// Sets the array lengths and both loop counts, and so the block size: each extra channel
        /// adds 11 bytes.
        /// </summary>
        public static readonly int CG_MINI_MAX_CHANNELS = 3;

        public DioFunction[] DioFunction { get; }
        public DOMode[] DOMode { get; }
        public DIPullUpDownMode[] DIPullUpDownMode { get; }
        public int[] S0CounterPeriodMs { get; }
        public int[] S0CounterSamples { get; }
        public UartMode UartMode { get; set; }
        public bool EnableTermination { get; set; }

        public CGMiniPeripheralsConfig()
        {
            DioFunction = new DioFunction[CG_MINI_MAX_CHANNELS];
            DOMode = new DOMode[CG_MINI_MAX_CHANNELS];
            DIPullUpDownMode = new DIPullUpDownMode[CG_MINI_MAX_CHANNELS];
            S0CounterPeriodMs = new int[CG_MINI_MAX_CHANNELS];
            S0CounterSamples = new int[CG_MINI_MAX_CHANNELS];
            // The same defaults the project loader uses for a missing pin.
            for (int i = 0; i < CG_MINI_MAX_CHANNELS; i++)
            {
                // Defaults for each channel: function DI, PushPull, NoPullUpDown, a 1000 ms S0
                // period and one sample.
                DioFunction[i] = Constants.DioFunction.DI;
                DOMode[i] = Constants.DOMode.PushPull;
                DIPullUpDownMode[i] = Constants.DIPullUpDownMode.NoPullUpDown;
                S0CounterPeriodMs[i] = 1000;
                S0CounterSamples[i] = 1;
            }
            UartMode = UartMode.RS485;
            EnableTermination = true;
        }

        public void Parse(byte[] data, int offset, HardwareId hardwareId, int firmwareVersion)
        {
            // Needs 36 bytes from offset. A shorter buffer throws IndexOutOfRangeException after
            // the fields already read have been overwritten.
            int i = offset;
            // The version byte is skipped.
            var version = data[i++];
            for (int ch = 0; ch < CG_MINI_MAX_CHANNELS; ch++)
            {
                DioFunction[ch] = (DioFunction)data[i++];
                DOMode[ch] = (DOMode)data[i++];
                DIPullUpDownMode[ch] = (DIPullUpDownMode)data[i++];
                // Big-endian: 00 00 03 E8 gives 1000, and a top byte of 0x80 or more gives a
                // negative int.
                S0CounterPeriodMs[ch] = (data[i] << 24) | (data[i + 1] << 16) | (data[i + 2] << 8) | data[i + 3];
                i += 4;
                S0CounterSamples[ch] = (data[i] << 24) | (data[i + 1] << 16) | (data[i + 2] << 8) | data[i + 3];
                i += 4;
            }
            UartMode = (UartMode)data[i++];
            // Any nonzero byte enables termination; ToArray writes it back as 1.
            EnableTermination = data[i++] != 0x00;
        }

        public byte[] ToArray(HardwareId hardwareId, int firmwareVersion)
        {
            var configBuf = new List<byte>
            {
                Limits.WRTU_CGMINI_DIO_CFG_VER
            };

            for (int ch = 0; ch < CG_MINI_MAX_CHANNELS; ch++)
            {
                configBuf.Add((byte)DioFunction[ch]);
                configBuf.Add((byte)DOMode[ch]);
                configBuf.Add((byte)DIPullUpDownMode[ch]);
                // Shifting a negative int keeps its bit pattern, so Parse restores the same value.
                configBuf.Add((byte)(S0CounterPeriodMs[ch] >> 24));
                configBuf.Add((byte)(S0CounterPeriodMs[ch] >> 16));
                configBuf.Add((byte)(S0CounterPeriodMs[ch] >> 8));
                configBuf.Add((byte)S0CounterPeriodMs[ch]);
                configBuf.Add((byte)(S0CounterSamples[ch] >> 24));
                configBuf.Add((byte)(S0CounterSamples[ch] >> 16));
                configBuf.Add((byte)(S0CounterSamples[ch] >> 8));
                configBuf.Add((byte)S0CounterSamples[ch]);
            }
            configBuf.Add((byte)UartMode);
            configBuf.Add((byte)(EnableTermination ? 1 : 0));

            return configBuf.ToArray();
        }
    }
}
