/*
 * Two enums with NotSet at 0, so a default value means not set. The sensor kind is a byte and the
 * value kind is an int.
 */
namespace GalroRa.Wipom.Constants
{
    public enum SDI12SensorType : byte
    {
        NotSet = 0,
        EnviroPro = 1,
        Sentek = 2,
    }

    public enum SDI12ValueType : int
    {
        NotSet = 0,
        Moisture = 1,
        Salinity = 2,
        Temperature = 3,
        Humidity = 4,
        MoistureWithSalinity = 5,
        MoistureWithoutSalinity = 6,
    }
}
