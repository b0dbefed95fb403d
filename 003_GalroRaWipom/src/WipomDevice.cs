using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;

using GalroRa.Wipom.Configuration;
using GalroRa.Modbus;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.Wipom
{
    public partial class WipomDevice : IDisposable
    {
        public static readonly byte UniversalWipomRtu;
        private IModbusClient _ModbusClient;
        private string _FirmwareVersion;
        private int _FirmwareVersionNumber;
        private HardwareId _HardwareId;
        public ConnectionType _ConnectionType;
        private SerialPort _ComPort;
        private string _ComPortName;
        private byte _Rtu;
        private int _Baudrate;
        private int _ReadTimeout;
        private int _InteracketDelay;
        private string _IPAddr;
        private int _Port;
        private int _ConnectTimeout;
        private int _WriteTimeout;

        /// <summary>
        /// Length of the last request sent to the device
        /// </summary>
        public int TXBytes
        {
            // This reads from the current client and throws NullReferenceException before any Init
            // call or after Disconnect.
            get
            {
                return _ModbusClient.LastRequestLen;
            }
        }

        /// <summary>
        /// Length of the last reply received from the device
        /// </summary>
        public int RXBytes
        {
            // Like TXBytes, this needs a client to be present.
            get
            {
                return _ModbusClient.LastReplyLen;
            }
        }

        /// <summary>
        /// The Modbus transport of the current connection (null before any Init call and after Disconnect)
        /// </summary>
        public IModbusClient ModbusClient => _ModbusClient;

        /// <summary>
        /// Create a new WipomRTU object
        /// </summary>
        public WipomDevice()
        {
            _ModbusClient = null;
            _FirmwareVersion = null;
            _FirmwareVersionNumber = 0;
            _ComPortName = null;
            _ConnectionType = ConnectionType.Undefined;
        }

        /// <summary>
        /// Creates communication layer object and connects to the device
        /// Device is connected to local computer COM port
        /// ModbusRtuClient object is used for the communication layer with defaul RTU address (1) and communication speed (115200)
        /// </summary>
        /// <param name="ComPortName">Name of the PC COM port connected to the device ("COM1","COM2",etc.)</param>
        public void InitWithPortName(string ComPortName)
        {
            InitWithPortName(ComPortName, 1);
        }

        /// <summary>
        /// Creates communication layer object and connects to the device
        /// Device is connected to local computer COM port
        /// ModbusRtuClient object is used for the communication layer with custom RTU with defaul communication speed (115200)
        /// </summary>
        /// <param name="ComPortName">Name of the PC COM port connected to the device ("COM1","COM2",etc.)</param>
        /// <param name="Rtu">RTU address of the device</param>
        public void InitWithPortName(string ComPortName, byte Rtu)
        {
            InitWithPortName(ComPortName, Rtu, 115200);
        }

        /// <summary>
        /// Creates communication layer object and connects to the device
        /// Device is connected to local computer COM port
        /// ModbusRtuClient object is used for the communication layer with custom RTU and Baudrate
        /// </summary>
        /// <param name="ComPortName">Name of the PC COM port connected to the device ("COM1","COM2",etc.)</param>
        /// <param name="Rtu">RTU address of the device</param>
        /// <param name="Baudrate">Communication speed in bps. If value is too big for current COM-port adapter device invalid communication speed will be selected so please select slower speed.</param>
        public void InitWithPortName(string ComPortName, byte Rtu, int Baudrate)
        {
            // A read timeout of 1000 ms and an inter-packet delay of 0 are the defaults for this
            // overload.
            InitWithPortName(ComPortName, Rtu, Baudrate, 1000, 0);
        }

        /// <summary>
        /// Creates communication layer object and connects to the device
        /// Device is connected to local computer COM port
        /// ModbusRtuClient object is used for the communication layer with custom RTU and Baudrate
        /// </summary>
        /// <param name="ComPortName">Name of the PC COM port connected to the device ("COM1","COM2",etc.)</param>
        /// <param name="Rtu">RTU address of the device</param>
        /// <param name="Baudrate">Communication speed in bps. If value is too big for current COM-port adapter device invalid communication speed will be selected so please select slower speed.</param>
        /// <param name="ReadTimeout">Packet read (reply) timeout in milliseconds</param>
        public void InitWithPortName(string ComPortName, byte Rtu, int Baudrate, int ReadTimeout)
        {
            // The inter-packet delay defaults to 0 here.
            InitWithPortName(ComPortName, Rtu, Baudrate, ReadTimeout, 0);
        }

        /// <summary>
        /// Creates communication layer object and connects to the device
        /// Device is connected to local computer COM port
        /// ModbusRtuClient object is used for the communication layer with custom RTU and Baudrate
        /// </summary>
        /// <param name="ComPortName">Name of the PC COM port connected to the device ("COM1","COM2",etc.)</param>
        /// <param name="Rtu">RTU address of the device</param>
        /// <param name="Baudrate">Communication speed in bps. If value is too big for current COM-port adapter device invalid communication speed will be selected so please select slower speed.</param>
        /// <param name="ReadTimeout">Packet read (reply) timeout in milliseconds</param>
        /// <param name="InteracketDelay">Time between packet send request and actual transmit to add to reply read timeout</param>
        public void InitWithPortName(string ComPortName, byte Rtu, int Baudrate, int ReadTimeout, int InteracketDelay)
        {
            // A null or empty name is rejected before any port is opened, so no half-initialised
            // state is left behind.
            if (ComPortName == null) throw new ArgumentException();
            if (ComPortName == "") throw new ArgumentException();
            // The port is opened with 8 data bits, no parity and one stop bit. Open throws if the
            // name is invalid or the port is busy, and in that case none of the fields below are
            // changed.
            _ComPort = OpenComPort(ComPortName, Baudrate);
            // A read timeout of zero means the 5000 ms default set in OpenComPort is kept. The
            // stored _ReadTimeout is still 0, so a reconnect keeps that same default.
            if (ReadTimeout != 0) _ComPort.ReadTimeout = ReadTimeout;
            _ModbusClient = new ModbusRtuClient(_ComPort, Rtu);
            _ModbusClient.InterpacketDelay = InteracketDelay;
            _ModbusClient.Connect();
            // The connection type and saved parameters are set only after Connect returns, so a
            // failed connect leaves them as they were.
            _ConnectionType = ConnectionType.ModbusRtu;
            _ComPortName = ComPortName;
            _Rtu = Rtu;
            _Baudrate = Baudrate;
            _ReadTimeout = ReadTimeout;
            _InteracketDelay = InteracketDelay;
        }

        /// <summary>
        /// Connect to the device
        /// Device is connected over TCP/IP network
        /// ModbusTcpClient object is used for the communication layer with defaul RTU address (0) and control port (502)
        /// </summary>
        /// <param name="IPAddr">IP address of the device.</param>
        public void InitWithTCPAddr(string IPAddr)
        {
            // The defaults are port 502, unit id 0 and 30000 ms for the connect, read and write
            // timeouts.
            InitWithTCPAddr(IPAddr, 502, 0, 30000, 30000, 30000);
        }

        /// <summary>
        /// Connect to the device
        /// Device is connected over TCP/IP network
        /// ModbusTcpClient object is used for the communication layer with defaul RTU address (0) and control port (502)
        /// </summary>
        /// <param name="IPAddr">IP address of the device.</param>
        /// <param name="connectTimeout">Timeout to open TCP socket</param>
        /// <param name="readTimeout">Timeout to receive on opened TCP socket</param>
        /// <param name="writeTimeout">Timeout to send on opened TCP socket</param>
        public void InitWithTCPAddr(string IPAddr, Int32 connectTimeout, Int32 readTimeout, Int32 writeTimeout = 30000)
        {
            InitWithTCPAddr(IPAddr, 502, 0, connectTimeout, readTimeout, writeTimeout);
        }

        /// <summary>
        /// Connect to the device
        /// Device is connected over TCP/IP network
        /// ModbusTcpClient object is used for the communication layer with custom RTU address and control port (502)
        /// </summary>
        /// <param name="IPAddr">IP address(es) of the device.
        /// Parameter can contain multiple (semicolon separated) values - IP addresses, including external ones.
        /// Internal should be detected before external ones.
        /// External ones can be detected in unknown order.
        /// Example: "192.168.15.190;172.24.254.140;203.0.113.94-98"
        /// </param>
        /// <param name="Rtu">RTU address of the device</param>
        public void InitWithTCPAddr(string IPAddr, int Port, byte Rtu)
        {
            InitWithTCPAddr(IPAddr, Port, Rtu, 30000, 30000, 30000);
        }

        /// <summary>
        /// Connect to the device
        /// Device is connected over TCP/IP network
        /// ModbusTcpClient object is used for the communication layer with custom RTU address and control port (502)
        /// </summary>
        /// <param name="IPAddr">IP address(es) of the device.
        /// Parameter can contain multiple (semicolon separated) values - IP addresses, including external ones.
        /// Internal should be detected before external ones.
        /// External ones can be detected in unknown order.
        /// Example: "192.168.15.190;172.24.254.140;203.0.113.94-98"
        /// </param>
        /// <param name="Port">Control port (usually 502)</param>
        /// <param name="Rtu">RTU address of the device</param>
        /// <param name="ConnectTimeout">Timeout to open TCP socket</param>
        /// <param name="ReadTimeout">Timeout to receive on opened TCP socket</param>
        /// <param name="WriteTimeout">Timeout to send on opened TCP socket</param>
        public void InitWithTCPAddr(string IPAddr, int Port, byte Rtu, Int32 ConnectTimeout, Int32 ReadTimeout, Int32 WriteTimeout)
        {
            if (IPAddr == null) throw new ArgumentException();
            if (IPAddr == "") throw new ArgumentException();
            // Semicolons, commas and spaces all separate addresses, so "a;b c" yields three
            // entries, and doubled separators leave empty entries in the list.
            List<string> IPs = IPAddr.Split(new char[] { ';', ',', ' ' }).ToList();
            // The list is reordered in place before any connect attempt, so addresses are tried in
            // sorted order rather than in the order given.
            GalroRa.Wipom.Helpers.Utils.SortIpList(IPs);
            // Each address gets a new client, and the first one that connects wins. Failures on
            // earlier addresses are swallowed so the next one can be tried.
            foreach (string ip in IPs)
                try
                {
                    // _ModbusClient is replaced on every attempt, so after a failed attempt it
                    // still holds the client for the address that failed.
                    _ModbusClient = new ModbusTcpClient(Rtu, ip, Port);
                    (_ModbusClient as ModbusTcpClient).ConnectTimeout = ConnectTimeout;
                    (_ModbusClient as ModbusTcpClient).ReadTimeout = ReadTimeout;
                    (_ModbusClient as ModbusTcpClient).WriteTimeout = WriteTimeout;
                    _ModbusClient.Connect();
                    _ConnectionType = ConnectionType.ModbusTcp;
                    // Only the address that actually connected is stored, so Reconnect goes back
                    // to that single address instead of repeating the whole search.
                    _IPAddr = ip;
                    _Port = Port;
                    _Rtu = Rtu;
                    _ConnectTimeout = ConnectTimeout;
                    _ReadTimeout = ReadTimeout;
                    _WriteTimeout = WriteTimeout;
                    // Settings are recorded only after Connect succeeds, so a failed attempt
                    // leaves the previous connection's values in place.
                    return;
                }
                catch (Exception ex)
                {
                    // Only a failure on the last address is rethrown. When the list holds
                    // duplicate addresses, this check matches the first copy of the last value
                    // too, so the loop can stop early there.
                    if (IPs.LastOrDefault() == ip)
                        throw ex;
                }
        }

        /// <summary>
        /// Close communication layer object and disconnect from the device.
        /// </summary>
        public void Dispose()
        {
            // Dispose and Disconnect do the same thing, so both can be called more than once in
            // any order.
            Disconnect();
        }

        /// <summary>
        /// Close communication layer object and disconnect from the device.
        /// </summary>
        public void Disconnect()
        {
            // Serial port
            if (_ComPort != null)
            {
                try
                {
                    _ComPort.Close();
                }
                catch { }
            }
            _ComPort = null;

            // Communication layer
            if (_ModbusClient != null)
                _ModbusClient.Disconnect();

            _ModbusClient = null;
            _ConnectionType = ConnectionType.Undefined;
        }

        /// <summary>
        /// Disconnects from the device and reconnects as it was made in the first connect. Optionally resets the board and waits some time.
        /// </summary>
        /// <param name="reset">If true, reseting board will be required</param>
        /// <param name="delay">If reset is required, custom delay in milliseconds can be provided</param>
        public void Reconnect(bool reset, int? delay)
        {
            // The transport kind is read before Dispose, because Disconnect sets _ModbusClient to
            // null.
            var serial = _ModbusClient is ModbusRtuClient;
            // The reset pulse needs the open serial client, so it is sent before Dispose.
            if (serial && reset)
                ResetBoard();
            // Dispose clears only the client, the port and the connection type. The saved name,
            // address, RTU and timeouts stay set, so the Init calls below can reuse them.
            Dispose();
            // This fixed pause of five seconds always runs, whether or not a reset was requested
            // and for both serial and TCP.
            Thread.Sleep(5000); //wait device reset
            if (serial)
            {
                // The caller's extra delay applies only on the serial path. On TCP the delay
                // argument is ignored.
                if (delay.HasValue)
                    Thread.Sleep(delay.Value);
                // The reconnect repeats the first serial connect with the stored baud rate, read
                // timeout and inter-packet delay.
                InitWithPortName(_ComPortName, _Rtu, _Baudrate, _ReadTimeout, _InteracketDelay);
            }
            else
                InitWithTCPAddr(_IPAddr, _Port, _Rtu, _ConnectTimeout, _ReadTimeout, _WriteTimeout);
        }

        /// <summary>
        /// Resets board via RTS and DTR serial port signals.
        /// This function works only with COM ports, not supported for TCP/IP connections.
        /// After disconnect it's recommended to wait a bit before reconnecting as standard.
        /// </summary>
        public void ResetBoard()
        {
            // On a TCP client, or when nothing is connected, the cast gives null and the method
            // does nothing.
            var comclient =  _ModbusClient as ModbusRtuClient;
            if (comclient == null)
                return;
            // RTS is held low while DTR is pulsed high for about 20 ms and then dropped again,
            // which produces the reset pulse on the board.
            comclient.SerialPort.RtsEnable = false;
            comclient.SerialPort.DtrEnable = true;
            Thread.Sleep(20);
            comclient.SerialPort.DtrEnable = false;
        }

        public static bool IsCompatibleDevices(HardwareId hwIdSrc, HardwareId hwIdTarget)
        {
            // Identical ids always match. The only other matches are between MCAM_CG and
            // Unknown, in either direction, which treats an unknown id as an MCAM_CG.
            if (hwIdSrc == hwIdTarget)
                return true;
            if (hwIdSrc == HardwareId.MCAM_CG || hwIdSrc == HardwareId.Unknown)
                if (hwIdTarget == HardwareId.MCAM_CG || hwIdTarget == HardwareId.Unknown)
                    return true;
            return false;
        }

        public bool Connected
        {
            get
            {
                // A client that was never created, or was cleared by Disconnect, counts as not
                // connected.
                if (_ModbusClient == null)
                    return false;
                return _ModbusClient.Connected;
            }
        }

        /// <summary>
        /// Internal function to open serial device
        /// </summary>
        /// <param name="PortName">Port name.</param>
        /// <returns></returns>
        private SerialPort OpenComPort(string PortName)
        {
            return OpenComPort(PortName, 115200);
        }

        private SerialPort OpenComPort(string PortName, int Baudrae)
        {
            SerialPort comport;

            // Open communication port
            comport = new SerialPort()
            {
                BaudRate = Baudrae,
                DataBits = 8,
                StopBits = StopBits.One,
                Parity = Parity.None,
                PortName = PortName,
                ReadTimeout = 5000,
                WriteTimeout = 5000,
                Handshake = Handshake.None
            };

            comport.Open();
            // DTR and RTS are driven low straight after opening, so the open itself does not leave
            // the reset lines asserted.
            comport.DtrEnable = false;
            comport.RtsEnable = false;
            // Stale bytes left in the driver buffers are discarded, so the first Modbus reply is
            // not mixed with old data.
            comport.DiscardInBuffer();
            comport.DiscardOutBuffer();

            return comport;
        }

        public event AddMessageEventHandler AddMessage;

        /// <summary>
        /// Fires the AddMessage event with custom AddMessageEventArgs parameter
        /// </summary>
        /// <param name="e">An <see cref="T:Wipom.WipomRTU.AddMessageEventArgs"/> instance containing the event data.</param>
        protected virtual void OnAddMessage(AddMessageEventArgs e)
        {
            // The handler is checked for null before the call, so raising the event with no
            // subscribers does nothing.
            if (AddMessage != null)
                AddMessage(this, e);
        }

        /// <summary>
        /// Fires the AddMessage event
        /// </summary>
        /// <param name="Message">Message text.</param>
        protected virtual void OnAddMessage(string Message)
        {
            // The event args are built even when nobody is subscribed.
            AddMessageEventArgs e = new AddMessageEventArgs(Message);
            if (AddMessage != null)
                AddMessage(this, e);
        }

        public event EventHandler<CfgOpProgressEventArgs> ConfigOperationProgress;

        /// <summary>
        /// Fires the ConfigOperationProgress event
        /// </summary>
        protected virtual void OnConfigOperationProgress(CfgOpProgressEventArgs e)
        {
            if (ConfigOperationProgress != null)
                ConfigOperationProgress(this, e);
        }

        /// <summary>
        /// DO channels are 1-based (coil 1 = DOUT1); DI and AI channels are 0-based.
        /// </summary>
        public static int DOChannelToModbusAddr(int channel)
        {
            return ModbusMap.WRTU_MB_DO1 + (channel - Limits.HW_NANO_DO_FIRST_CHANNEL);
        }

        public static int ModbusAddrToDOChannel(int modbusAddr)
        {
            return Limits.HW_NANO_DO_FIRST_CHANNEL + (modbusAddr - ModbusMap.WRTU_MB_DO1);
        }

        public static int DIChannelToModbusAddr(int channel)
        {
            return ModbusMap.WRTU_MB_DIN1 + (channel - Limits.HW_NANO_DI_FIRST_CHANNEL);
        }

        public static int AIChannelToModbusAddr(int channel)
        {
            return ModbusMap.WRTU_MB_AIN1 + (channel - Limits.HW_NANO_AI_FIRST_CHANNEL);
        }

        /// <summary>
        /// Throws the exception if error code is not zero.
        /// </summary>
        /// <param name="ReplyData">The reply data.</param>
        private void ThrowExceptionIfErrorCode(byte[] ReplyData)
        {
            // Process reply
            int ReplyErrorCode = (ReplyData[1] << 8) | ReplyData[2];

            // Any non-zero code is raised as ProtocolErrorException and carries the numeric code.
            if (ReplyErrorCode != (int)0)
                throw new ProtocolErrorException(string.Format("Device return error on {0} operation. Error code: {1}", ProtoCmds.CommandIdToText(ReplyData[0]), ReplyErrorCode), ReplyErrorCode);
        }

        /// <summary>
        /// Gets the alarm condition text.
        /// </summary>
        /// <param name="Condition">The condition.</param>
        /// <returns></returns>
        public static String GetAlarmConditionText(AlarmCondition Condition)
        {
            // Values outside the handled cases, WRTU_ALARM_NONE among them, read as "Unknown".
            String ret = "Unknown";
            switch (Condition)
            {
                case AlarmCondition.WRTU_ALARM_NONE:
                    ret = "Unknown";
                    break;
                case AlarmCondition.WRTU_ALARM_EXACT_VALUE:
                    ret = "On Exact Value";
                    break;
                case AlarmCondition.WRTU_ALARM_VALUE_CHANGED:
                    ret = "Value Changed";
                    break;
                case AlarmCondition.WRTU_ALARM_LOLO:
                    ret = "Low Low";
                    break;
                case AlarmCondition.WRTU_ALARM_LO:
                    ret = "Low";
                    break;
                case AlarmCondition.WRTU_ALARM_NORMAL:
                    ret = "Normal";
                    break;
                case AlarmCondition.WRTU_ALARM_HI:
                    ret = "High";
                    break;
                case AlarmCondition.WRTU_ALARM_HIHI:
                    ret = "High High";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gets the error description for the error code.
        /// </summary>
        /// <param name="hardwareId">The hardware id of the device.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        public static String GetErrorDescription(HardwareId hardwareId, int errorCode)
        {
            String Response = "";
            // FX30, CloudgateMini and CELIA share one code table. Every other hardware id uses the
            // smaller table below, so the same code can give different text depending on the
            // board.
            switch (hardwareId)
            {
                case HardwareId.FX30:
                case HardwareId.CloudgateMini:
                case HardwareId.CELIA:
                    switch (errorCode)
                    {
                        case 1401:
                            Response = "Device sent data to the server but server returned error message.";
                            break;
                        #region TCP/IP error codes
                        case 2601:
                            Response = "Internal error. Listen mode requested on application exit. See diagnostic log files for more information.";
                            break;
                        case 2602:
                            Response = "Internal error. TCP listen socket already opened. Another instance of application is running.";
                            break;
                        case 2603:
                            Response = "Internal error. Create TCP socket failed. See diagnostic log files for more information.";
                            break;
                        case 2604:
                            Response = "Internal error. Get Option operation on TCP socket failed. See diagnostic log files for more information.";
                            break;
                        case 2605:
                            Response = "Internal error. Set Option operation on TCP socket failed. See diagnostic log files for more information.";
                            break;
                        case 2606:
                            Response = "Internal error. Get control function on TCP socket failed. See diagnostic log files for more information.";
                            break;
                        case 2607:
                            Response = "Internal error. Set control function on TCP socket failed. See diagnostic log files for more information.";
                            break;
                        case 2608:
                            Response = "Internal error. Get host information operation failed. See diagnostic log files for more information.";
                            break;
                        case 2609:
                            Response = "Connection to remote server failed. Possible missing Internet connection. See diagnostic log files for more information.";
                            break;
                        case 2610:
                            Response = "Internal error. Select operation on TCP socket failed. See diagnostic log files for more information.";
                            break;
                        case 2611:
                            Response = "Connection to remote server timed out. See diagnostic log files for more information.";
                            break;
                        case 2612:
                            Response = "Internal error. TCP socket not connected. See diagnostic log files for more information.";
                            break;
                        case 2613:
                            Response = "Internal error. IP address not valid. See diagnostic log files for more information.";
                            break;
                        case 2614:
                            Response = "Internal error. TCP socket bind operation failed. See diagnostic log files for more information.";
                            break;
                        case 2615:
                            Response = "Internal error. Start listen mode failed. See diagnostic log files for more information.";
                            break;
                        case 2616:
                            Response = "Internal error. Socket handle is bad. See diagnostic log files for more information.";
                            break;
                        case 2617:
                            Response = "Connection closed by peer. See diagnostic log files for more information.";
                            break;
                        case 2618:
                            Response = "Read operation on TCP socket not completed. See diagnostic log files for more information.";
                            break;
                        case 2619:
                            Response = "Read operation on TCP socket failed. See diagnostic log files for more information.";
                            break;
                        case 2620:
                            Response = "Write operation on TCP socket failed. See diagnostic log files for more information.";
                            break;
                        case 2621:
                            Response = "Opening socket failed. See diagnostic log files for more information.";
                            break;
                        case 2622:
                            Response = "Couldn't connect remote server. Possible missing Internet connection. See diagnostic log files for more information.";
                            break;
                        case 2623:
                            Response = "Receive HTTP response headers failed. See diagnostic log files for more information.";
                            break;
                        case 2624:
                            Response = "CUrl library failure. Initialization of HTTP request failed. See diagnostic log files for more information.";
                            break;
                        case 2625:
                            Response = "CUrl library failure. Execution of HTTP request failed. See diagnostic log files for more information.";
                            break;
                        case 2626:
                            Response = "HTTP Status is bad. Possible corrupted request or remote server failure.";
                            break;
                        #endregion
                        default:
                            // An unmapped code still returns a sentence that contains the number,
                            // never an empty string.
                            Response = "Description for error code " + errorCode.ToString() + " is not available.";
                            break;
                    }
                    break;
                default:
                    switch (errorCode)
                    {
                        case 239:
                            Response = "Device cannot connect to the server. Cell network not available at the moment.";
                            break;
                        case 240:
                            Response = "Device cannot connect to the server. Connection timeout.";
                            break;
                        case 1401:
                            Response = "Device sent data to the server but server returned error message.";
                            break;
                        default:
                            Response = "Description for error code " + errorCode.ToString() + " is not available.";
                            break;
                    }
                    break;
            }
            return Response;
        }

        /// <summary>
        /// Gets the event text.
        /// </summary>
        /// <param name="EventId">The event id.</param>
        /// <param name="data">Event data.</param>
        /// <returns></returns>
        public static String GetEventText(HardwareId hwId, Int32 EventId, Int32 data)
        {
            // Any event id without a case returns "Unknown" and ignores data.
            String Result = "Unknown";
            switch (EventId)
            {
                case 100:
                    Result = "Modem Action Record (OK)";
                    break;
                case 0:
                    Result = "None";
                    break;
                case 1:
                    // The text after "Reason: " is empty when the reset code is not in
                    // GetResetCodeText.
                    Result = "System started. Reason: " + GetResetCodeText(data);
                    break;
                case 2:
                    Result = "Storage devices initialization failed.";
                    break;
                case 3:
                    Result = "Cell driver initialization";
                    break;
                case 4:
                    Result = "RS485 driver initialization";
                    break;
                case 5:
                    Result = "UART0 driver initialization";
                    break;
                case 6:
                    Result = "DIO subsystem initialization";
                    break;
                case 7:
                    Result = "ADC initialization";
                    break;
                case 8:
                    Result = "Display initialization";
                    break;
                case 41:
                    Result = "Detecting cell modem";
                    break;
                case 9:
                    Result = "Initializing GPRS layer on cell modem";
                    break;
                case 10:
                    Result = "Closing GPRS layer on cell modem";
                    break;
                case 12:
                    // For these start and stop events, data of 0 means success and any other value
                    // means failure.
                    if (data == 0)
                        Result = "TCP server started";
                    else
                        Result = "Starting TCP Server failed.";
                    break;
                case 13:
                    if (data == 0)
                        Result = "TCP server stopped";
                    else
                        Result = "Stopping TCP Server failed.";
                    break;
                case 57:
                    if (data == 0)
                        Result = "TCP Server stopped";
                    else
                        Result = "Stopping TCP Server failed";
                    break;
                case 58:
                    if (data == 0)
                        Result = "TCP Server started";
                    else
                        Result = "Starting TCP Server failed";
                    break;
                case 15:
                    Result = "Save device configuration to disk failed (inside protocol command)";
                    break;
                case 16:
                    Result = "USB driver initialization";
                    break;
                case 17:
                    Result = "Add tag";
                    break;
                case 18:
                    Result = "Update tag";
                    break;
                case 19:
                    Result = "Load tag";
                    break;
                case 20:
                    Result = "UART2 initialization";
                    break;
                case 21:
                    Result = "UART3 initialization";
                    break;
                case 22:
                    if (data == 0)
                        Result = "TLC2543 initialization";
                    else
                        Result = "TLC2543 initialization failed. Possible missing board.";
                    break;
                case 23:
                    Result = "Add contact";
                    break;
                case 24:
                    Result = "Load contacts failed";
                    break;
                case 25:
                    Result = "Load device configuration failed";
                    break;
                case 26:
                    Result = "Load tags failed";
                    break;
                case 27:
                    Result = "Save tags failed";
                    break;
                case 28:
                    Result = "Add Alarm Message";
                    break;
                case 29:
                    Result = "Load Alarm Message Failed";
                    break;
                case 30:
                    Result = "Save Alarm Message failed";
                    break;
                case 31:
                    Result = "Load tag failed";
                    break;
                case 32:
                    Result = "Cell Communication was enabled";
                    break;
                case 33:
                    Result = "Cell Communication was disabled";
                    break;
                case 34:
                    // A data value of 0 means the uSD card, and any other value means DATAFLASH.
                    Result = "Configuration Storage Device : " + ((data == 0) ? "uSD Card" : "DATAFLASH");
                    break;
                case 35:
                    Result = "Log data Storage Device : " + ((data == 0) ? "uSD Card" : "DATAFLASH");
                    break;
                case 36:
                    Result = "Alarm SMS sending failed (after 5 attempts)";
                    break;
                case 37:
                    Result = "Alarm SMS sent successfully";
                    break;
                case 38:
                    Result = "Initialize DI in COUNTER mode failed";
                    break;
                case 39:
                    Result = "Start DI COUNTER failed";
                    break;
                case 40:
                    Result = "Stop DI COUNTER failed";
                    break;
                case 42:
                    {
                        Result = "Alarm Email sending failed.";
                        var dataInner = data;
                        // Codes from 1000 to 1999 are folded onto 0 to 999, so 1005 and 5 both
                        // give the EHLO text. The default branch still prints the original,
                        // unfolded data value.
                        if (dataInner >= 1000 && dataInner < 2000)
                            dataInner -= 1000;
                        switch (dataInner)
                        {
                            case 109:
                                // No separating space is added, so the text runs straight on from
                                // "failed.".
                                Result += "SMTP configuration invalid.";
                                break;
                            case 1:
                                Result += "SMTP Library : General Error.";
                                break;
                            case 2:
                                Result += "SMTP Library : Invalid TCP Socket.";
                                break;
                            case 3:
                                Result += "SMTP Library : Server not ready.";
                                break;
                            case 4:
                                Result += "SMTP Library : Undefined status.";
                                break;
                            case 5:
                                Result += "SMTP Library : Command EHLO Failed.";
                                break;
                            case 6:
                                Result += "SMTP Library : Command AUTH failed.";
                                break;
                            case 7:
                                Result += "SMTP Library : Server rejected Login/Password.";
                                break;
                            case 8:
                                Result += "SMTP Library : Command MAIL FROM failed.";
                                break;
                            case 9:
                                Result += "SMTP Library : Command RCPT TO failed.";
                                break;
                            case 10:
                                Result += "SMTP Library : Command DATA failed.";
                                break;
                            case 11:
                                Result += "SMTP Library : Command QUIT failed.";
                                break;
                            case 12:
                                Result += "SMTP Library : Login is not provided.";
                                break;
                            case 13:
                                Result += "SMTP Library : Password is not provided.";
                                break;
                            case 14:
                                Result += "SMTP Library : Mail From is not provided.";
                                break;
                            case 15:
                                Result += "SMTP Library : Recipients are not provided.";
                                break;
                            case 16:
                                Result += "SMTP Library : Too much recipients provided.";
                                break;
                            default:
                                Result += "Unknown Error Code : " + data.ToString();
                                break;
                        }
                        break;
                    }
                case 43:
                    Result = "Alarm Email sent successfully";
                    break;
                case 44:
                    Result = "Load device configuration from DATAFLASH failed.";
                    break;
                case 45:
                    Result = "Load cell configuration from DATAFLASH failed.";
                    break;
                case 46:
                    Result = "Load peripherals configuration from DATAFLASH failed.";
                    break;
                case 47:
                    Result = "Load pushing data configuration from DATAFLASH failed.";
                    break;
                case 48:
                    Result = "Load SMTP configuration from DATAFLASH failed.";
                    break;
                case 49:
                    Result = "Load Counters Info from DATAFLASH failed.";
                    break;
                case 50:
                    Result = "Modem re-initialized after configuration changes failed.";
                    break;
                case 51:
                    Result = "Modem model: " + GetModemModelText(data);
                    break;
                case 52:
                    Result = "Modem communication failed. Read timeout.";
                    break;
                case 53:
                    if (data == 0)
                        Result = "TCP Client closed";
                    else
                        Result = "Closing TCP Client failed";
                    break;
                case 54:
                    if (data == 0)
                        Result = "Client opened";
                    else
                        Result = "Opening TCP Client failed";
                    break;
                case 55:
                    Result = "TCP connection closed by remote host";
                    break;
                case 56:
                    Result = "Test for incoming connection failed";
                    break;
                case 59:
                    Result = "Cell Network Status";
                    break;
                case 60:
                    Result = "Read Cell Network Status failed";
                    break;
                case 61:
                    Result = "Cell Registration Status";
                    break;
                case 62:
                    Result = "Read Cell Registration Status failed";
                    break;
                case 63:
                    Result = "SIM Card State Code";
                    break;
                case 64:
                    Result = "SIM Card Status";
                    break;
                case 65:
                    Result = "Read SIM Card Status failed";
                    break;
                case 66:
                    Result = "CSQ Level (dBm)";
                    break;
                case 67:
                    Result = "CSQ Level (raw modem value)";
                    break;
                case 68:
                    Result = "Read CSQ Level failed";
                    break;
                case 69:
                    Result = "Close GPRS service";
                    break;
                case 70:
                    Result = "Open GPRS service";
                    break;
                case 71:
                    Result = "Configure GPRS service";
                    break;
                case 72:
                    Result = "Update Modem Status";
                    break;
                case 73:
                    Result = "Modem AT Command Error Code";
                    break;
                case 74:
                    if (data == 0)
                        Result = "Cell modem software reset done successfully";
                    else
                        Result = "Cell modem software reset failed";
                    break;
                case 75:
                    if (data == 0)
                        Result = "Cell modem hardware reset done successfully";
                    else
                        Result = "Cell modem hardware reset failed";
                    break;
                case 76:
                    Result = "Modem communication failed. Write timeout.";
                    break;
                case 77:
                    // The SMTP text is empty for codes outside 1 to 15, so the message then ends
                    // after "failed. ".
                    Result = "SMTP operation failed. " + GetSmtpErrorText(data);
                    break;
                case 78:
                    Result = "Restarted on user request.";
                    break;
                case 79:
                    {
                        // The value packs major*100 + minor. For example, 312 gives "3.12", and
                        // 305 gives "3.05" because {1:00} pads the minor part to two digits.
                        int VerMajor = data / 100;
                        int VerMinor = data % 100;
                        Result = string.Format("Firmware Revision: {0}.{1:00}", VerMajor, VerMinor);
                        break;
                    }
                case 80:
                    Result = "Data Pushing : data was sent to the server successfully.";
                    break;
                case 81:
                    Result = "Data Pushing : Send data Failed.";
                    break;
                case 84:
                    Result = "Data Pushing : Read HTTP Response Failed.";
                    break;
                case 85:
                    // Any value outside 1401 to 1407 falls to the generic server error text. The
                    // default case is listed first, which does not change how it matches.
                    switch (data)
                    {
                        default:
                            Result = "Data Pushing : Server Return Unknown Error.";
                            break;
                        case 1401:
                            Result = "Data Pushing : Server Return Error - General Error.";
                            break;
                        case 1402:
                            Result = "Data Pushing : Server Return Error - Username and/or password is not correct.";
                            break;
                        case 1403:
                            Result = "Data Pushing : Server Return Error - Device is not registered on web portal.";
                            break;
                        case 1404:
                            Result = "Data Pushing : Server Return Error - Device is not belong to entered user account.";
                            break;
                        case 1405:
                            Result = "Data Pushing : Server Return Error - Error 500. Server General Failure.";
                            break;
                        case 1406:
                            Result = "Data Pushing : Server Return Error - Request failed. Possible missing Internet connection.";
                            break;
                        case 1407:
                            Result = "Data Pushing : Server Return Error - Request redirected. Possible JSON data caused error on server or wrong URL/port.";
                            break;
                    }
                    break;
                case 82:
                    Result = string.Format("Data Pushing : Request Failed. HTTP Status Code = {0}", data);
                    break;
                case 83:
                    Result = string.Format("Modem restored from BINARY mode. Error Code = {0}", data);
                    break;
                case 86:
                    Result = string.Format("Delete Tag Failed. Error Code = {0}", data);
                    break;
                case 87:
                    {
                        // This uses the same major*100 + minor packing as event 79. For example,
                        // 1203 gives "12.03".
                        int VerMajor = data / 100;
                        int VerMinor = data % 100;
                        Result = string.Format("Cloudgate Software Started. Revision: {0}.{1:00}", VerMajor, VerMinor);
                        break;
                    }
                case 88:
                    Result = string.Format("Cloudgate 3G Interface Connected.");
                    break;
                case 89:
                    Result = string.Format("Cloudgate 3G Interface Disconnected.");
                    break;
                case 90:
                    Result = string.Format("UART5 initialization.");
                    break;
                case 91:
                    Result = string.Format("UART5 driver initialization.");
                    break;
                case 92:
                    Result = string.Format("Modem reset to factory settings.");
                    break;
                case 93:
                    Result = string.Format("Modem FLASH Erased.");
                    break;
                case 94:
                    Result = string.Format("Turn on Modem.");
                    break;
                case 95:
                    Result = string.Format("Turn off Modem.");
                    break;
                case 96:
                    Result = string.Format("Reset Modem.");
                    break;
                case 97:
                    Result = string.Format("Initial modem configuration.");
                    break;
                case 98:
                    Result = string.Format("All DO were set to state {0}", data==0?"OFF":"ON");
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Gets the modem model text.
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <returns></returns>
        private static String GetModemModelText(int modelId)
        {
            String Result = "Unknown";
            // The int is cast to the enum with no range check, so ids that are not defined give
            // "Unknown".
            switch ((CellModemTypes)modelId)
            {
                case CellModemTypes.WMP50:
                    Result = "WMP-50 2G Modem";
                    break;
                case CellModemTypes.HE910D:
                    Result = "HE910-D 3G Modem";
                    break;
                case CellModemTypes.LS300:
                    Result = "LS300 LTE/CDMA Modem";
                    break;
                case CellModemTypes.HL75XX:
                    Result = "HL75XX Modem";
                    break;
                case CellModemTypes.QBG96:
                    Result = "QBG96 Modem";
                    break;
                case CellModemTypes.IRIDIUM:
                    Result = "IRIDIUM Modem";
                    break;
            }
            return Result;
        }


        /// <summary>
        /// Gets the SMTP error text.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private static String GetSmtpErrorText(int data)
        {
            // Codes without a case return an empty string, not "Unknown".
            String Result = "";
            switch (data)
            {
                case 1:
                    Result = "Invalid SMTP object.";
                    break;
                case 2:
                    Result = "Invalid SMTP functions.";
                    break;
                case 3:
                    Result = "Server not ready.";
                    break;
                case 4:
                    Result = "undefined status code.";
                    break;
                case 5:
                    Result = "EHLO command failed.";
                    break;
                case 6:
                    Result = "AUTH LOGIN command failed.";
                    break;
                case 7:
                    Result = "Incorrect SMTP Login/Password.";
                    break;
                case 8:
                    Result = "MAIL FROM command failed.";
                    break;
                case 9:
                    Result = "RCPT TO command failed.";
                    break;
                case 10:
                    Result = "DATA command failed.";
                    break;
                case 11:
                    Result = "QUIT command failed.";
                    break;
                case 12:
                    Result = "Login is not provided.";
                    break;
                case 13:
                    Result = "Password is not provided.";
                    break;
                case 14:
                    Result = "MAIL FROM is not provided.";
                    break;
                case 15:
                    Result = "Recipients is not provided.";
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Gets the reset code text. Possible reset codes are:
        /// SeggerEmbedded.Hardware.Stm32F2.CRST_POR
        /// SeggerEmbedded.Hardware.Stm32F2.CRST_LVD
        /// SeggerEmbedded.Hardware.Stm32F2.CRST_WWD
        /// SeggerEmbedded.Hardware.Stm32F2.CRST_IWD
        /// SeggerEmbedded.Hardware.Stm32F2.CRST_SW
        /// SeggerEmbedded.Hardware.Stm32F2.CRST_NVIC
        /// SeggerEmbedded.Hardware.Stm32F2.CRST_EXT0
        /// SeggerEmbedded.Hardware.Stm32F2.CRST_EXT1
        /// SeggerEmbedded.Hardware.Stm32F2.CRST_EXT2
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private static String GetResetCodeText(int data)
        {
            // Codes without a case, including 0, return an empty string.
            String sReset = "";
            switch (data)
            {
                case 2:
                    sReset = "External Pin Reset";
                    break;
                case 3:
                    sReset = "Low-power reset";
                    break;
                case 1:
                    sReset = "Power-On-Reset";
                    break;
                case 6:
                    sReset = "Software Reset";
                    break;
                case 4:
                    sReset = "Watchdog Reset";
                    break;
                case 5:
                    sReset = "Window Watchdog Reset";
                    break;
            }
            return sReset;
        }




        /// <summary>
        /// Gets the log event type text.
        /// </summary>
        /// <param name="eventType">Type of the event.</param>
        /// <returns></returns>
        public static String GetEventTypeText(EventType eventType)
        {
            String sEventType = "Unknown";
            switch (eventType)
            {
                case EventType.Error:
                    sEventType = "Error";
                    break;
                case EventType.Information:
                    sEventType = "Information";
                    break;
                case EventType.Warning:
                    sEventType = "Warning";
                    break;
                case EventType.Alarm:
                    sEventType = "Alarm";
                    break;
            }
            return sEventType;
        }


        /// <summary>
        /// Gets the record type text.
        /// </summary>
        /// <param name="RecordType">Type of the record.</param>
        /// <returns></returns>
        public static String GetRecordTypeText(RecordTypes RecordType)
        {
            String sRecordType = "Unknown";
            switch (RecordType)
            {
                case RecordTypes.Data:
                    sRecordType = "Data";
                    break;
                case RecordTypes.Alarm:
                    sRecordType = "Alarm";
                    break;
                case RecordTypes.Event:
                    sRecordType = "Event";
                    break;
            }
            return sRecordType;
        }

        /// <summary>
        /// Starts user defined expressions writing if such operation is supported and defined for entered firmware/board type.
        /// Adds event and fires NotifyProgress() if module is present and some progress was made.
        /// Currently tested for MultiCAM-M3.
        /// </summary>
        /// <param name="expressions">List of expressions to be set on device</param>
        public void WriteUserExpressions(List<UserDefinedExpression> expressions)
        {
            // Writing goes ahead only for the listed hardware ids. All others report Skipped and
            // send nothing. _HardwareId is not set in this file, so it must be loaded before this
            // call.
            if (!new List<HardwareId>() { HardwareId.MCAM_M3, HardwareId.MCAM_CG, HardwareId.Prometheus, HardwareId.MCAM_M7, HardwareId.FX30, HardwareId.CELIA, HardwareId.CloudgateMini, HardwareId.MCAM_M7_DIN, HardwareId.CloudGateProbe, HardwareId.MCAM_PICO }.Contains(_HardwareId))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteUserExpressions, OperationState.Skipped));
                return;
            }
            // Calling this with a null list throws here, while an empty list is reported as
            // Skipped.
            if (expressions.Count <= 0)
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteUserExpressions, OperationState.Skipped));
                return;
            }

            int i = 0;
            // Progress is reported as 0 of N before the first write and then once after each
            // write, so the handler sees N+1 InProgress events. For example, 3 expressions give
            // 0/3, 1/3, 2/3 and 3/3.
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteUserExpressions, OperationState.InProgress, expressions.Count, i));
            foreach (UserDefinedExpression expression in expressions)
            {
                // An exception from a single write stops the loop, so Completed is never raised
                // and later expressions are not sent.
                WriteUserExpression(expression);
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteUserExpressions, OperationState.InProgress, expressions.Count, ++i));
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteUserExpressions, OperationState.Completed));
        }

    }
}
