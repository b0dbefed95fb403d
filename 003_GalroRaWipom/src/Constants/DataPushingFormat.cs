namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Defines how to push output data
    /// </summary>
    public enum DataPushingFormat : int
    {
        /// <summary>
        /// Zero, the default for an unset field, selects the custom register layout; other values
        /// are explicit.
        /// </summary>
        Custom = 0,     /// outputs data according to customized registers
        GalroRa = 1,      /// outputs data according to legacy GalroRa protocol
        GALRORA_MQTT_JSON = 2,     /// outputs data according to json protocol
        Text = 3,     /// output data with plain text
        Json = 4   /// output data with json format
    } ;
}
