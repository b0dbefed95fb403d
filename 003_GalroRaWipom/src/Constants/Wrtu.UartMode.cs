/*
 * Serial port modes; the default value 0 is RS232.
 */
namespace GalroRa.Wipom.Constants
{
    public enum UartMode : int
    {
        RS232 = 0,
        RS485 = 1,
    }
}
