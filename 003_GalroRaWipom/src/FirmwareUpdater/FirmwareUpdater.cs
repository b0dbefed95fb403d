using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using GalroRa.Modbus;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;
using GalroRa.WinMLib.Loaders;

namespace GalroRa.Wipom.FirmwareUpdater
{
    /// <summary>
    /// Writes a firmware image to the device's DataFlash, where the bootloader takes it from after
    /// a SoftwareUpgrade restart. DataFlash layout from FIRST_SECTOR: the 64-byte AppInfo header
    /// (packed, fields little-endian), then the image (the HEX file's bytes from its lowest address,
    /// gaps filled with 0xFF), padded with 0xFF to whole 512-byte sectors.
    /// AppInfo: update = 1 (new image waiting), size = image length in bytes, checkSum = 16-bit sum
    /// of the image bytes, crc16 = CRC-16/MODBUS of the image bytes, reserved fields 0.
    /// The written sectors are checked with ReadDFCrc16 against CRC-16/MODBUS of the same bytes.
    /// </summary>
    public class FirmwareUpdater
    {
        private const int FIRST_SECTOR = 0;

        public event ProgressUpdatedEventHandler ProgressUpdated;
        public event AddMessageEventHandler AddMessage;

        private HexFileInfo2 _Image;

        public void LoadHexFile(string path)
        {
            _Image = HexFileLoader.Load(path);
            OnAddMessage($"Firmware image loaded: {_Image.Size} bytes in {_Image.Chunks.Count} block(s).");
        }

        /// <summary>
        /// The AppInfo header followed by the image, padded to whole sectors.
        /// </summary>
        private byte[] BuildDFImage()
        {
            int start = _Image.Chunks.Min(c => c.StartAddress);
            int length = _Image.Chunks.Max(c => c.StartAddress + c.Size) - start;
            byte[] image = Enumerable.Repeat((byte)0xFF, length).ToArray();
            foreach (HexFileInfo chunk in _Image.Chunks)
            {
                Array.Copy(chunk.Data, 0, image, chunk.StartAddress - start, chunk.Size);
            }

            AppInfo info = new AppInfo
            {
                update = 1,
                size = (uint)length,
                checkSum = (ushort)image.Sum(b => (int)b),
                crc16 = ModbusFraming.Crc16(image, 0, image.Length)
            };
            int headerSize = Marshal.SizeOf(typeof(AppInfo));
            int total = (headerSize + length + Limits.DATA_SECTOR_SIZE - 1) / Limits.DATA_SECTOR_SIZE * Limits.DATA_SECTOR_SIZE;
            byte[] df = Enumerable.Repeat((byte)0xFF, total).ToArray();

            IntPtr ptr = Marshal.AllocHGlobal(headerSize);
            try
            {
                Marshal.StructureToPtr(info, ptr, false);
                Marshal.Copy(ptr, df, 0, headerSize);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            Array.Copy(image, 0, df, headerSize, length);
            return df;
        }

        /// <summary>
        /// Writes the loaded image, checks the CRC and restarts the device. Throws
        /// TaskCancelException when the token is cancelled between sectors.
        /// </summary>
        public void UpdateFirmware(WipomDevice device, CancellationToken token)
        {
            byte[] df = BuildDFImage();
            int sectors = df.Length / Limits.DATA_SECTOR_SIZE;
            OnAddMessage($"Writing {sectors} sectors ...");

            for (int s = 0; s < sectors; s++)
            {
                if (token.IsCancellationRequested)
                {
                    throw new TaskCancelException("Firmware upgrade was cancelled by user.");
                }

                byte[] sector = new byte[Limits.DATA_SECTOR_SIZE];
                Array.Copy(df, s * Limits.DATA_SECTOR_SIZE, sector, 0, Limits.DATA_SECTOR_SIZE);
                for (int attempt = 1; ; attempt++)
                {
                    try
                    {
                        device.WriteDFSector(FIRST_SECTOR + s, sector);
                        break;
                    }
                    catch (Exception ex)
                    {
                        OnAddMessage($"Writing sector {FIRST_SECTOR + s} failed (attempt {attempt}): {ex.Message}");
                        if (attempt >= Limits.WRITE_DF_SECTOR_ATTEMPTS)
                        {
                            throw;
                        }
                    }
                }
                OnProgressUpdated((s + 1) * 95 / sectors);
            }

            OnAddMessage("Checking CRC ...");
            ushort expected = ModbusFraming.Crc16(df, 0, df.Length);
            ushort actual = device.ReadDFCrc16(FIRST_SECTOR, (ushort)sectors);
            if (actual != expected)
            {
                throw new InvalidOperationException($"Firmware CRC mismatch: device 0x{actual:X4}, image 0x{expected:X4}.");
            }
            OnAddMessage($"CRC is correct (0x{actual:X4}).");

            OnAddMessage("Restarting device ...");
            try
            {
                device.Restart(RestartReason.SoftwareUpgrade);
            }
            catch
            {
                // The device restarts without answering.
            }
            OnProgressUpdated(100);
            OnAddMessage("Firmware was written. The device installs it while restarting.");
        }

        protected virtual void OnProgressUpdated(int progress)
        {
            ProgressUpdated?.Invoke(this, new ProgressUpdatedEventArgs(progress));
        }

        protected virtual void OnAddMessage(string message)
        {
            AddMessage?.Invoke(this, new AddMessageEventArgs(message));
        }
    }
}
