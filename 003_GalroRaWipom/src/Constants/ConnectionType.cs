namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Defines IPC communication type
    /// </summary>
    public enum ConnectionType : int
    {
        /// <summary>
        /// Zero marks a connection kind that has not been chosen yet.
        /// </summary>
        Undefined = 0,
        ModbusRtu = 1,
        ModbusTcp = 2,
    } ;
}
