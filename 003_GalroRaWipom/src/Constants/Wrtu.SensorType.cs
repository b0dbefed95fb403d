/*
 * Sensor kinds; the default value 0 is Generic.
 */
namespace GalroRa.Wipom.Constants
{
    public enum SensorType : int
    {
        Generic = 0,
        TriVibe = 1,
        TwinProx = 2,
    }
}
