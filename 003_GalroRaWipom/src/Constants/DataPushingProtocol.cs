/*
 * Lists data-pushing protocols as byte values, with Undefined at zero.
 */
namespace GalroRa.Wipom.Constants
{
    public enum DataPushingProtocol : byte
    {
        Undefined = 0,
        Http = 1,
        Https = 2,
        Ftp = 3,
        MqttKeyValue = 4
    }
}
