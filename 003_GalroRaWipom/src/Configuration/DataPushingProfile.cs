/*
 * Numbers the data-pushing profiles 0 to 9 as bytes, nested as Id in an otherwise empty class.
 */
using GalroRa.Wipom.Constants;


namespace GalroRa.Wipom.Configuration
{
    public class DataPushingProfile
    {
        /// <summary>
        /// Each value is set explicitly, so reordering members keeps its number.
        /// </summary>
        public enum Id : byte
        {
            GalroRa_HTTP = 0,
            GalroRa_HTTPS = 1,
            GalroRa_OVER_OPENVPN = 2,
            GalroRa_MQTT = 3,
            GalroRa_MQTT_OVER_OPENVPN = 4,

            HTTP_CUSTOM = 5,
            MQTT_CUSTOM = 6,

            METROLOGICS_HTTP = 7,
            METROLOGICS_HTTPS = 8,

            WIPOM_JSON_HTTP = 9,
        }
    }
}
