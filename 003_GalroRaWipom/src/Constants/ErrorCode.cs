namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Answers of InitLogReading (0x09); the same codes as in Errors.
    /// </summary>
    public enum ErrorCode
    {
        ERR_OK = 0,
        ERR_MODBUS_NO_DATA = Errors.E_DS_FIND_EOF,
        ERR_MODBUS_DATA_LOCKED = Errors.E_DATA_IS_LOCKED
    }
}
