/*
 * Decodes a device's hardware status reply into one boolean flag per subsystem. Parse skips one
 * leading byte and builds a 32-bit Status from the next four bytes, most significant first. It
 * then tests one bit per subsystem. Where the TLC2543 and cell modem bits sit depends on the
 * firmware version and the HardwareId. Until Parse runs, IsValid is false and most subsystem flags
 * read true.
 */
using GalroRa.Wipom.Constants;

namespace GalroRa.Wipom.ClientProtocol
{
    public class HardwareStatus
    {
        /// <summary>
        /// Bit positions within Status, counted from the least significant bit, so bit N is tested
        /// with mask 1 &lt;&lt; N.
        /// </summary>
        private const int HW_STATE_CORE = 0;
        private const int HW_STATE_UART0 = 1;
        private const int HW_STATE_UART1 = 2;
        private const int HW_STATE_UART2 = 3;
        private const int HW_STATE_UART3 = 4;
        private const int HW_STATE_USB = 5; 
        private const int HW_STATE_IO = 6;
        private const int HW_STATE_ADC = 7; 
        private const int HW_STATE_UART0_DRV = 8;
        private const int HW_STATE_RS485_DRV = 9;
        private const int HW_STATE_CELL_DRV = 10;
        private const int HW_STATE_USB_DRV = 11;
        private const int HW_STATE_DISPLAY = 12;
        private const int HW_STATE_TLC2543 = 13;
        private const int HW_STATE_CELL_MODEM = 14;
        private const int HW_STATE_SYS_REBOOT_REQUIRED = 15;

        private bool _IsValid;
        private bool _Core;
        private bool _Uart0;
        private bool _Uart1;
        private bool _Uart2;
        private bool _Uart3;
        private bool _Usb;
        private bool _IO;
        private bool _Adc;
        private bool _Uart0Drv;
        private bool _RS485Drv;
        private bool _CellDrv;
        private bool _UsbDrv;
        private bool _Display;
        /// <summary>
        /// Three TLC2543 flags. Firmware before 348 writes only index 0, so indexes 1 and 2 keep
        /// their earlier values, which are false after construction.
        /// </summary>
        private bool[] _Tlc2543;
        private bool _CellModem;
        private bool _SysRebootRequired;

        /// <summary>
        /// This is the raw status word. Setting it from outside does not update the flags, which
        /// are only derived inside Parse.
        /// </summary>
        public int Status { get; set; }
        public bool IsValid { get { return _IsValid; } }
        public bool Core { get { return _Core; } }
        public bool Uart0 { get { return _Uart0; } }
        public bool Uart1 { get { return _Uart1; } }
        public bool Uart2 { get { return _Uart2; } }
        public bool Uart3 { get { return _Uart3; } }
        public bool Usb { get { return _Usb; } }
        public bool IO { get { return _IO; } }
        public bool Adc { get { return _Adc; } }
        public bool Uart0Drv { get { return _Uart0Drv; } }
        public bool RS485Drv { get { return _RS485Drv; } }
        public bool CellDrv { get { return _CellDrv; } }
        public bool UsbDrv { get { return _UsbDrv; } }
        public bool Display { get { return _Display; } }
        public bool[] Tlc2543 { get { return _Tlc2543; } }
        public bool CellModem { get { return _CellModem; } }
        public bool IsSysRebootRequired { get { return _SysRebootRequired; } }

        /// <summary>
        /// Defaults before any reply is parsed: every subsystem flag is true, IsValid and
        /// SysRebootRequired are false, and the three Tlc2543 entries are false.
        /// </summary>
        public HardwareStatus()
        {
            _IsValid = false;
            _Core = true;
            _Uart0 = true;
            _Uart1 = true;
            _Uart2 = true;
            _Uart3 = true;
            _Usb = true;
            _IO = true;
            _Adc = true;
            _Uart0Drv = true;
            _RS485Drv = true;
            _CellDrv = true;
            _UsbDrv = true;
            _Display = true;
            _Tlc2543 = new bool[3];
            _CellModem = true;
            _SysRebootRequired = false;
        }

        /// <summary>
        /// Data must hold at least Offset + 5 bytes, or indexing throws. Example: the bytes after
        /// the leading one are 00 00 20 41, so Status = 0x2041 with bits 0, 6 and 13 set. That
        /// makes Core and IO true, and bit 13 becomes Tlc2543[0] below firmware 348 or CellModem
        /// from 348 on.
        /// </summary>
        public void Parse(byte[] Data, int Offset, HardwareId _HardwareId, int firmwareVersion)
        {
            int p = Offset;

            ++p; //fc = 0x0A (10)
            Status = 0;
            // Each byte is promoted to int before shifting. A first byte of 0x80 or more makes
            // Status negative, and the single-bit tests below are unaffected.
            Status |= (Data[p++] << 24);
            Status |= (Data[p++] << 16);
            Status |= (Data[p++] << 8);
            Status |= Data[p++];

            _Core = ((Status & (1 << HW_STATE_CORE)) != 0);
            _Uart0 = ((Status & (1 << HW_STATE_UART0)) != 0);
            _Uart1 = ((Status & (1 << HW_STATE_UART1)) != 0);
            _Uart2 = ((Status & (1 << HW_STATE_UART2)) != 0);
            _Uart3 = ((Status & (1 << HW_STATE_UART3)) != 0);
            _Usb = ((Status & (1 << HW_STATE_USB)) != 0);
            _IO = ((Status & (1 << HW_STATE_IO)) != 0);
            _Adc = ((Status & (1 << HW_STATE_ADC)) != 0);
            _Uart0Drv = ((Status & (1 << HW_STATE_UART0_DRV)) != 0);
            _RS485Drv = ((Status & (1 << HW_STATE_RS485_DRV)) != 0);
            _CellDrv = ((Status & (1 << HW_STATE_CELL_DRV)) != 0);
            _UsbDrv = ((Status & (1 << HW_STATE_USB_DRV)) != 0);
            _Display = ((Status & (1 << HW_STATE_DISPLAY)) != 0);

            // Below firmware 348, bit 13 is TLC2543 and bit 14 is the cell modem. From 348, bit 13
            // is the cell modem, bits 16 to 18 are three TLC2543 flags, and bit 14 is not read.
            if (firmwareVersion < 348) {
                _Tlc2543[0] = ((Status & (1 << HW_STATE_TLC2543)) != 0);
                _CellModem = ((Status & (1 << HW_STATE_CELL_MODEM)) != 0);
            }
            else {
                _CellModem = ((Status & (1 << HW_STATE_TLC2543)) != 0);
                _Tlc2543[0] = ((Status & (1 << 16)) != 0);
                _Tlc2543[1] = ((Status & (1 << 17)) != 0);
                _Tlc2543[2] = ((Status & (1 << 18)) != 0);
            }

            // Only a CloudgateMini at firmware 178 or later reads bit 15. Otherwise
            // _SysRebootRequired keeps its previous value.
            if (_HardwareId == HardwareId.CloudgateMini && firmwareVersion >= 178)
            {
                _SysRebootRequired = ((Status & (1 << HW_STATE_SYS_REBOOT_REQUIRED)) != 0);
            }

            // Compensation to display correct values for fieldgate probe because it has different hardware status format comparing to other devices.
            if (_HardwareId == HardwareId.CloudGateProbe)
            {
                // This runs after the firmware branch, so for this device bit 13 always sets
                // CellModem and all TLC2543 flags are forced false, whatever the firmware version.
                _CellModem = ((Status & (1 << 13)) != 0);
                _Tlc2543[0] = false;
                _Tlc2543[1] = false;
                _Tlc2543[2] = false;
            }

            // IsValid is set only after every bit is read. If Data is too short, the exception
            // leaves IsValid as it was, although Status and some flags may already be overwritten.
            _IsValid = true;
        }
    }
}
