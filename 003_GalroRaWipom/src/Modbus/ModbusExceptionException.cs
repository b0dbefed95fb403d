using System;

namespace GalroRa.Modbus
{
    /// <summary>
    /// A Modbus exception reply from the device, or no reply within ReadTimeout
    /// (then ExceptionCode is TimeoutCode).
    /// </summary>
    public class ModbusExceptionException : Exception
    {
        /// <summary>
        /// Code used for a reply timeout: 0x0B, "gateway target device failed to respond".
        /// </summary>
        public const byte TimeoutCode = 0x0B;

        public byte ExceptionCode { get; }

        public ModbusExceptionException(byte exceptionCode, string message = null)
            : base(message ?? string.Format("Modbus exception code {0}.", exceptionCode))
        {
            ExceptionCode = exceptionCode;
        }
    }
}
