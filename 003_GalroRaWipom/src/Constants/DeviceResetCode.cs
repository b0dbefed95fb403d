/*
 * Integer codes 1 to 6 for the cause of a device reset: power-on, external, low power, watchdog,
 * window watchdog or software. No code 0 exists.
 */
namespace GalroRa.Wipom.Constants
{
    public class DeviceResetCode
    {
        public const int STM32_RESET_POR = 1;
        public const int STM32_RESET_EXTERNAL = 2;
        public const int STM32_RESET_LOW_POWER = 3;
        public const int STM32_RESET_WDT = 4;
        public const int STM32_RESET_WINDOW_WDT = 5;
        public const int STM32_RESET_SOFTWARE = 6;
    }
}
