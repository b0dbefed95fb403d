/*
 * Holds one device's editable configuration in memory and converts it to and from an XML document
 * with a single root element. LoadFromXML first rejects files with a newer version than the
 * client. It then fills the settings objects, appends contacts, messages, value-map and bit-map
 * items, tags, sensors, expressions and actions, and finally recomputes every next-id counter.
 * SaveToString writes the same sections back in a fixed order, tagged with the client version.
 * Between load and save, the Add/Update/Remove helpers edit the lists, draw ids from per-list
 * counters and set IsChanged. The tag list is shared under _TagsLock, and a sensor dictionary
 * keyed by each tag's mbRtu is kept in step with the tags on devices where HasSensor is true.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Collections.Generic;
using GalroRa.Wipom;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Exceptions;
using GalroRa.Wipom.FirmwareUpdater;

namespace GalroRa.Wipom.Configuration
{
    /// <summary>
    /// Owns every configuration section and list for one target device. The list properties must
    /// not be null, because almost every method iterates them without a check; SetDefaults creates
    /// them all.
    /// </summary>
    public class DeviceConfiguration
    {
        public bool IsRebootRequired;
        /// <summary>
        /// Dirty flag. Every Add/Update/Remove helper and SetDefaults set it to true, and the
        /// constructor clears it, so a fresh instance starts clean.
        /// </summary>
        public bool IsChanged
        {
            get{return _IsChanged;}
            set { _IsChanged = value; }
        }
        /// <summary>
        /// Selects the per-hardware limits in CanAddNewTag and CanAddNewAction and gates sensor
        /// tracking through HasSensor. It is saved as the enum name and parsed back with
        /// Enum.Parse.
        /// </summary>
        public HardwareId TargetDevice = HardwareId.Unknown;

        public CellConfig CellNetworkCfg;
        public LcdConfig LcdCfg;
        public DeviceInfo DeviceInfo;
        public SerialPortConfig Uart1Cfg;
        public SerialPortConfig Rs485Cfg;
        public FirmwareFeatures Features;
        public DataPushingConfig DataPushingCfg;
        public SmtpConfig SmtpCfg;
        public DigitalOutputsStateConfig DOStateCfg;
        public DigitalOutputControlByTag DOControlByTag;
        public CGMiniPeripheralsConfig CGMiniDioCfg;
        public FX30PeripheralsConfig FX30Cfg;
        public PicoWipomPeripheralsConfig PicoCfg;
        public CGProbeDIOConfig CGProbeDioCfg;

        /// <summary>
        /// Guards structural changes to the tag list. CopyTagsTo, AddTag, UpdateTag, RemoveTag,
        /// RemoveContact and the per-tag add in LoadFromXML take it; the other readers in this
        /// class do not.
        /// </summary>
        readonly object _TagsLock = new object();
        /// <summary>
        /// SaveToString sets this to a label just before writing each field. If building an element
        /// throws, the caller can read it to see roughly where the save stopped.
        /// </summary>
        public string LastProcessingFieldName = "";

        /// <summary>
        /// Each counter holds the id the matching GetNext*Id call will hand out next. The
        /// Find*NextId helpers reset it to the highest existing id plus one.
        /// </summary>
        int _NextTagId = 1;
        int _NextContactId = 1;
        int _NextMsgId = 1;
        int _NextVMapItemId = 1;
        /// <summary>
        /// Int16 to match BitMapItem.Id, which LoadFromXML parses with Int16.Parse.
        /// </summary>
        short _NextBitMapItemId = 1;
        int _NextActionId = 1;

        List<TagConfig> _Tags;
        List<ContactInfo> _Contacts;
        List<MessageInfo> _Messages;
        List<VMapItem> _VMap;
        List<BitMapItem> _BitMap;
        List<UserDefinedExpression> _Expressions;
        List<ActionConfig> _Actions;

        /// <summary>
        /// Maps a Modbus RTU number (TagConfig.mbRtu) to a SensorType stored as int. RefreshSensors
        /// adds and removes keys, and UpdateSensor only changes values of keys already present.
        /// </summary>
        Dictionary<int, int> _Sensors;
        bool _IsChanged;

        /// <summary>
        /// Appends the current tag references to the caller's list while holding _TagsLock. The
        /// caller gets a stable snapshot of membership, but the TagConfig objects themselves are
        /// shared, not copied.
        /// </summary>
        public void CopyTagsTo(List<TagConfig> list)
        {
            lock (_TagsLock)
            {
                for (int i = 0; i < _Tags.Count; i++)
                {
                    list.Add(_Tags[i]);
                }
            }
        }

        #region Getters/Setters

        /// <summary>
        /// Assigning a new list also recomputes _NextTagId from the ids in it. For example, a list
        /// with ids 3, 9 and 4 makes the next AddTag use 10. The Contacts, Messages, VMapItems,
        /// BitMapItems and Actions setters below behave the same way.
        /// </summary>
        public List<TagConfig> Tags
        {
            set
            {
                _Tags = value;
                FindTagsNextId();
            }
            get { return _Tags; }
        }
        public List<ContactInfo> Contacts
        {
            set
            {
                _Contacts = value;
                FindContactsNextId();
            }
            get { return _Contacts; }
        }
        public List<MessageInfo> Messages
        {
            set
            {
                _Messages = value;
                FindMessagesNextId();
            }
            get { return _Messages; }
        }

        public List<VMapItem> VMapItems
        {
            get { return _VMap; }
            set
            {
                _VMap = value;
                FindVMapNextId();
            }
        }

        public List<BitMapItem> BitMapItems
        {
            get { return _BitMap; }
            set
            {
                _BitMap = value;
                FindBitMapNextId();
            }
        }

        /// <summary>
        /// Unlike the other list setters, this one has no counter to recompute, because expressions
        /// are keyed by RegAddress rather than by a generated id.
        /// </summary>
        public List<UserDefinedExpression> Expressions
        {
            get { return _Expressions; }
            set
            {
                _Expressions = value;
            }
        }

        public List<ActionConfig> Actions
        {
            get { return _Actions; }
            set
            {
                _Actions = value;
                FindActionNextId();
            }
        }

        /// <summary>
        /// Plain accessor. RefreshSensors and UpdateSensor work on the backing field directly, so a
        /// replaced dictionary takes effect at once.
        /// </summary>
        public Dictionary<int, int> Sensors
        {
            get { return _Sensors; }
            set { _Sensors = value; }
        }
        #endregion

        /// <summary>
        /// SetDefaults sets IsChanged to true as part of building the defaults, so the constructor
        /// clears it afterwards and a new, untouched configuration does not count as modified.
        /// </summary>
        public DeviceConfiguration()
        {
            this.SetDefaults();
            this.IsChanged = false;
        }



        /// <summary>
        /// Replaces every section with a new default object and every list with an empty one. The
        /// list setters already recompute the counters to 1 from the empty lists, and the explicit
        /// assignments below set the same values. Because LoadFromXML appends to the existing
        /// lists, calling this first is what gives a load a clean starting point.
        /// </summary>
        public void SetDefaults()
        {
            //Set defaults
            DeviceInfo = new DeviceInfo();
            CellNetworkCfg = new CellConfig();
            Uart1Cfg = new SerialPortConfig();
            Rs485Cfg = new SerialPortConfig();
            Features = new FirmwareFeatures();
            DataPushingCfg = new DataPushingConfig();
            Tags = new List<TagConfig>();
            Actions = new List<ActionConfig>();
            Contacts = new List<ContactInfo>();
            Messages = new List<MessageInfo>();
            VMapItems = new List<VMapItem>();
            SmtpCfg = new SmtpConfig();
            LcdCfg = new LcdConfig();
            DOStateCfg = new DigitalOutputsStateConfig();
            DOControlByTag = new DigitalOutputControlByTag();
            BitMapItems = new List<BitMapItem>();
            Expressions = new List<UserDefinedExpression>();
            CGMiniDioCfg = new CGMiniPeripheralsConfig();
            FX30Cfg = new FX30PeripheralsConfig();
            Sensors = new Dictionary<int, int>();
            PicoCfg = new PicoWipomPeripheralsConfig();
            CGProbeDioCfg = new CGProbeDIOConfig();
            _NextActionId = 1;
            _NextTagId = 1;
            _NextContactId = 1;
            _NextMsgId = 1;
            _NextVMapItemId = 1;
            _NextBitMapItemId = 1;
            // A reset counts as a change, so a configuration reset to defaults on an existing
            // instance is reported as modified.
            IsChanged = true;
            TargetDevice = HardwareId.Unknown;
        }

        /// <summary>
        /// Fills this instance from a parsed root element. Scalar settings are overwritten, but
        /// list items are appended to whatever the lists already hold. Many required elements are
        /// read with FirstOrDefault().Value or Parse, so a missing or malformed required element
        /// throws part way through and leaves the instance partly updated. The exception is the
        /// version check, which runs before anything is assigned.
        /// </summary>
        public void LoadFromXML(XElement RootElm, string clientVersion)
        {
            string cfgVersion = RootElm.Descendants("Version").FirstOrDefault().Value;
            // Versions are compared as integers after removing the dots. For example, "4.2.7"
            // becomes 427 and "4.4.3" becomes 443; the same integer drives the legacy conversions
            // further down.
            int cfgVersionInt = Int32.Parse(cfgVersion.Replace(".", ""));
            int clientVersionInt = Int32.Parse(clientVersion.Replace(".", ""));
            // Runs before any field is touched, so a file from a newer client leaves this instance
            // unchanged and raises NewerProjectFileException carrying the file's version text.
            if(cfgVersionInt > clientVersionInt)
                throw new NewerProjectFileException(cfgVersion);

            // TargetDevice is optional. When it is absent, the value already set (Unknown after
            // SetDefaults) is kept.
            if( RootElm.Descendants("TargetDevice").Count()>0)
            {
                string td = RootElm.Descendants("TargetDevice").FirstOrDefault().Value;
                // Files at version 443 or lower store hardware names in an older text form. They
                // are rewritten by HardwareNames.UpdateHardwareIdTextValue before Enum.Parse,
                // which throws on any name the enum does not define.
                if (cfgVersionInt <= 443)
                    td = HardwareNames.UpdateHardwareIdTextValue(td);
                
                TargetDevice = (HardwareId)Enum.Parse(typeof(HardwareId), td);
            }

            #region General & info
            // DeviceInfo is required: mainCfg is dereferenced by the helpers and the Count()
            // checks below without a null test. Each GetNumberValue call passes the current value
            // as the default, so an absent child keeps the existing setting.
            XElement mainCfg = RootElm.Elements("DeviceInfo").FirstOrDefault();
            DeviceInfo.Name = GetStringValue(mainCfg, "Name", DeviceInfo.Name);
            DeviceInfo.RtuNumber = GetNumberValue(mainCfg, "RtuNumber", DeviceInfo.RtuNumber);
            DeviceInfo.SmsLimit = GetNumberValue(mainCfg, "SmsLimit", DeviceInfo.SmsLimit);
            DeviceInfo.LogTagsPeriod = GetNumberValue(mainCfg, "LogTagsPeriod", DeviceInfo.LogTagsPeriod);
            DeviceInfo.LogTagsAtAlignedTime = GetNumberValue(mainCfg, "LogTagsAtAlignedTime", DeviceInfo.LogTagsAtAlignedTime);
            DeviceInfo.ModbusRtuInterpacketDelay = GetNumberValue(mainCfg, "ModbusInterpacketDelay", DeviceInfo.ModbusRtuInterpacketDelay);
            // These optional elements are checked for existence first. Because GetNumberValue
            // already falls back to the current value, the check only skips a redundant
            // assignment.
            if (mainCfg.Descendants("ModbusTcpInterpacketDelay").Count() > 0)
                DeviceInfo.ModbusTcpInterpacketDelay = GetNumberValue(mainCfg, "ModbusTcpInterpacketDelay", DeviceInfo.ModbusTcpInterpacketDelay);
            if (mainCfg.Descendants("ModGateWakeUpPeriod").Count() > 0)
                DeviceInfo.ModGateWakeUpPeriod = GetNumberValue(mainCfg, "ModGateWakeUpPeriod", DeviceInfo.ModGateWakeUpPeriod);

            if (mainCfg.Descendants("Rs223Rs485BridgeModeEnabled").Count() > 0)
                DeviceInfo.Rs223Rs485BridgeModeEnabled = GetNumberValue(mainCfg, "Rs223Rs485BridgeModeEnabled", DeviceInfo.Rs223Rs485BridgeModeEnabled);

            if (mainCfg.Descendants("ModbusTcpPort").Count() > 0)
                DeviceInfo.ModbusTcpPort = GetNumberValue(mainCfg, "ModbusTcpPort", DeviceInfo.ModbusTcpPort);

            if (mainCfg.Descendants("RegistersPerPacket").Count() > 0)
                DeviceInfo.RegistersPerPacket = GetNumberValue(mainCfg, "RegistersPerPacket", DeviceInfo.RegistersPerPacket);

            // The whole SMTP section is optional. Inside it, Address, Port, Login and Password are
            // required and read directly, while FromEmail and AlarmEmailSubject are set only when
            // present.
            XElement smptCfg = RootElm.Elements("SMTP").FirstOrDefault();
            if (smptCfg != null)
            {
                SmtpCfg.Address = smptCfg.Descendants("Address").FirstOrDefault().Value;
                SmtpCfg.Port = Int32.Parse(smptCfg.Descendants("Port").FirstOrDefault().Value);
                SmtpCfg.Login = smptCfg.Descendants("Login").FirstOrDefault().Value;
                SmtpCfg.Password = smptCfg.Descendants("Password").FirstOrDefault().Value;
                if(smptCfg.Descendants("FromEmail").Count()>0)
                    SmtpCfg.FromEmail = smptCfg.Descendants("FromEmail").FirstOrDefault().Value;
                if (smptCfg.Descendants("AlarmEmailSubject").Count() > 0)
                    SmtpCfg.AlarmEmailSubject = smptCfg.Descendants("AlarmEmailSubject").FirstOrDefault().Value;
            }

            // DataPushing is optional. When present, every value below is read with a default, so
            // a sparse section still loads.
            XElement dpCfg = RootElm.Elements("DataPushing").FirstOrDefault();
            if (dpCfg != null)
            {
                DataPushingCfg.IsEnabled = GetNumberValue(dpCfg, "IsEnabled", DataPushingCfg.IsEnabled);

                DataPushingCfg.Url1 = GetStringValue(dpCfg, "Url1", DataPushingCfg.Url1);
                DataPushingCfg.Url2 = GetStringValue(dpCfg, "Url2", DataPushingCfg.Url2);
                DataPushingCfg.Url1 = GetStringValue(dpCfg, "Address", DataPushingCfg.Url1);

                // Files without a Profile element derive the profile from the first URL through
                // DataPushingConfig.CalcProfile. Files with one parse it as an enum, where
                // Enum.Parse accepts the numeric byte value that SaveToString writes.
                if (dpCfg.Descendants("Profile").FirstOrDefault() == null)
                {
                    string url = GetStringValue(dpCfg, "Url1", DataPushingCfg.Url1);
                    DataPushingCfg.Profile = DataPushingConfig.CalcProfile(url);
                }
                else
                {
                    DataPushingCfg.Profile = GetEnumValue<DataPushingProfile.Id> (dpCfg, "Profile", DataPushingProfile.Id.WIPOM_JSON_HTTP);   
                }

                DataPushingCfg.Period = GetNumberValue(dpCfg, "Period", DataPushingCfg.Period);
                // The element name "offset" is lowercase here and in SaveToString, and the two
                // must match for the value to round-trip.
                DataPushingCfg.Offset = GetNumberValue(dpCfg, "offset", DataPushingCfg.Offset);
                // Login and Password default to empty strings rather than the current values, so a
                // section without FtpLogin or FtpPassword clears them.
                DataPushingCfg.Login = GetStringValue(dpCfg, "FtpLogin","");
                DataPushingCfg.Password = GetStringValue(dpCfg, "FtpPassword", "");
                DataPushingCfg.DataFormat = GetEnumValue(dpCfg, "Format", DataPushingFormat.Json);

                // For files below version 427 the stored period is multiplied by 60, so a stored 5
                // becomes 300.
                if (cfgVersionInt < 427)
                    DataPushingCfg.Period = DataPushingCfg.Period * 60;

                // Files at version 422 or lower keep the host and path in Url1 without a scheme,
                // with a separate Port and Protocol. This block rebuilds Url1 as a full absolute
                // URL. The port is written into the URL only when it differs from the scheme's
                // default.
                if (cfgVersionInt <= 422)
                {
                    int port = GetNumberValue(dpCfg, "Port", 80);

                    if (GetEnumValue<DataPushingProtocol>(dpCfg, "Protocol", DataPushingProtocol.Http) == DataPushingProtocol.Http)
                    {
                        if (port == 80)
                            DataPushingCfg.Url1 = "http://" + DataPushingCfg.Url1;
                        else
                        {
                            Uri url;
                            if (!Uri.TryCreate("http://" + DataPushingCfg.Url1, UriKind.Absolute, out url))
                            {
                                DataPushingCfg.Url1 = "http://" + DataPushingCfg.Url1;
                            }
                            else
                            {
                                DataPushingCfg.Url1 = String.Format("http://{0}:{1}{2}", url.Host, port, url.PathAndQuery);
                            }
                        }
                    }
                    else
                    {
                        // Any protocol other than Http is treated as https here: port 443 adds
                        // only the prefix, and any other port is inserted the same way as in the
                        // http branch.
                        if (port == 443)
                            DataPushingCfg.Url1 = "https://" + DataPushingCfg.Url1;
                        else
                        {
                            Uri url;
                            if (!Uri.TryCreate("https://" + DataPushingCfg.Url1, UriKind.Absolute, out url))
                            {
                                DataPushingCfg.Url1 = "https://" + DataPushingCfg.Url1;
                            }
                            else
                            {
                                DataPushingCfg.Url1 = String.Format("https://{0}:{1}{2}", url.Host, port, url.PathAndQuery);
                            }
                        }
                    }
                }

                // The three MQTT settings for the first connection are assigned only when their
                // elements exist, keeping the current values otherwise.
                if (dpCfg.Descendants("MqttKeepAlive").FirstOrDefault() != null)
                    DataPushingCfg.MqttKeepAlivePeriod = GetNumberValue(dpCfg, "MqttKeepAlive", DataPushingCfg.MqttKeepAlivePeriod);

                if (dpCfg.Descendants("MqttReConnectPeriod").FirstOrDefault() != null)
                    DataPushingCfg.MqttReConnectPeriod = GetNumberValue(dpCfg, "MqttReConnectPeriod", DataPushingCfg.MqttReConnectPeriod);

                if (dpCfg.Descendants("MqttKeepConnection").FirstOrDefault() != null)
                    DataPushingCfg.MqttKeepConnection = GetNumberValue(dpCfg, "MqttKeepConnection", DataPushingCfg.MqttKeepConnection);

                // HttpMethod defaults to "POST" when absent, not to the current value.
                DataPushingCfg.HttpMethod = GetStringValue(dpCfg, "HttpMethod", "POST");
                // Headers are added to the existing HttpHeaders collection. A header whose key or
                // value is missing or empty is skipped.
                var headers = dpCfg.Descendants("HttpHeaders").FirstOrDefault();
                if (headers != null)
                {
                    foreach (var header in headers.Descendants("Header"))
                    {
                        string key = GetStringValue(header, "Key", "");
                        string value = GetStringValue(header, "Value", "");
                        if (!String.IsNullOrEmpty(key) && !String.IsNullOrEmpty(value))
                        {
                            DataPushingCfg.HttpHeaders.Add(key, value);
                        }
                    }
                }

                DataPushingCfg.PostDataTemplate = GetStringValue(dpCfg, "PostDataTemplate", "");
                // Line endings are normalised: "\r" is stripped and every "\n" becomes "\r\n".
                // Both "a\nb" and "a\r\nb" end up as "a\r\nb".
                DataPushingCfg.PostDataTemplate = DataPushingCfg.PostDataTemplate.Replace("\r", "").Replace("\n", "\r\n");
                

                if (dpCfg.Descendants("ClientID").FirstOrDefault() != null)
                    DataPushingCfg.ClientID = GetStringValue(dpCfg, "ClientID", "");

                if (dpCfg.Descendants("Topic").FirstOrDefault() != null)
                    DataPushingCfg.Topic = GetStringValue(dpCfg, "Topic", "");

                // GetNumberValue<bool> goes through Convert.ChangeType, so the text must be a
                // Boolean string such as "True" or "false"; SaveToString writes the bool in
                // exactly that form.
                if (dpCfg.Descendants("Use2ndMqtt").FirstOrDefault() != null)
                    DataPushingCfg.Use2ndMqtt = GetNumberValue<bool>(dpCfg, "Use2ndMqtt", false);

                // The second-connection strings default to empty when absent, while its three
                // numeric MQTT settings keep their current values.
                DataPushingCfg.Login2 = GetStringValue(dpCfg, "Login2", "");
                DataPushingCfg.Password2 = GetStringValue(dpCfg, "Password2", "");
                DataPushingCfg.MqttKeepAlivePeriod2 = GetNumberValue(dpCfg, "MqttKeepAlive2", DataPushingCfg.MqttKeepAlivePeriod2);
                DataPushingCfg.MqttReConnectPeriod2 = GetNumberValue(dpCfg, "MqttReConnectPeriod2", DataPushingCfg.MqttReConnectPeriod2);
                DataPushingCfg.MqttKeepConnection2 = GetNumberValue(dpCfg, "MqttKeepConnection2", DataPushingCfg.MqttKeepConnection2);
                DataPushingCfg.ClientID2 = GetStringValue(dpCfg, "ClientID2", "");
                DataPushingCfg.Topic2 = GetStringValue(dpCfg, "Topic2", "");

                DataPushingCfg.WipomAppKey = GetStringValue(dpCfg, "WipomAppKey", "");
                DataPushingCfg.WipomAppKey2 = GetStringValue(dpCfg, "WipomAppKey2", "");
            }

            // ApnConfig with Server, User and Password is required and read directly. ModemType is
            // optional and parsed only when present.
            CellNetworkCfg.Apn = RootElm.Elements("ApnConfig").Descendants("Server").FirstOrDefault().Value;
            CellNetworkCfg.UserName = RootElm.Elements("ApnConfig").Descendants("User").FirstOrDefault().Value;
            CellNetworkCfg.Password = RootElm.Elements("ApnConfig").Descendants("Password").FirstOrDefault().Value;

            var modemTypeNode = RootElm.Elements("ApnConfig").Descendants("ModemType").FirstOrDefault();
            if(modemTypeNode!=null)
                CellNetworkCfg.ModemType = int.Parse(modemTypeNode.Value);

            // LcdScreens defaults to LcdConfig.Screens.All rather than the current value when the
            // element is missing.
            var lcdConfigNode = RootElm.Elements("LcdConfig").FirstOrDefault();
            if (lcdConfigNode != null)
            {
                LcdCfg.LcdSwitchDelay = GetNumberValue(lcdConfigNode, "LcdSwitchDelay", LcdCfg.LcdSwitchDelay);
                LcdCfg.LcdScreens = GetEnumValue(lcdConfigNode, "LcdScreens", LcdConfig.Screens.All);
            }

            // DOStateItem values are stored by position, starting at index 0 of
            // DOBehaviorOnReboot, in document order. Each one is parsed with Enum.Parse from the
            // text that SaveToString writes with ToString().
            var DOConfigurations = RootElm.Elements("DOStateConfig").Descendants("DOStateItem");
            int doindex = 0;
            foreach (var DOConfiguration in DOConfigurations)
            {
                DOStateCfg.DOBehaviorOnReboot[doindex++] = (DOBehaviorOnReboot)Enum.Parse(typeof(DOBehaviorOnReboot), DOConfiguration.Value);
            }

            // Optional section. Each value keeps its current setting when its element is absent.
            XElement DOByTagConfiguration = RootElm.Elements("DOControlByTag").FirstOrDefault();
            if(DOByTagConfiguration!=null)
            {
                DOControlByTag.IsEnabled = GetNumberValue(DOByTagConfiguration, "IsEnabled", DOControlByTag.IsEnabled);
                DOControlByTag.TagId = GetNumberValue(DOByTagConfiguration, "TagId", DOControlByTag.TagId);
                DOControlByTag.DelayBefore = GetNumberValue(DOByTagConfiguration, "DelayBefore", DOControlByTag.DelayBefore);
                DOControlByTag.DelayAfter = GetNumberValue(DOByTagConfiguration, "DelayAfter", DOControlByTag.DelayAfter);
            }

            // The loop indexes the per-pin arrays from 0 to CG_MINI_MAX_CHANNELS - 1 and reads
            // child elements named "PIN0-Mode", "PIN0-DOMode" and so on. A missing pin element
            // gets a fixed default, not the current value: DI, PushPull, NoPullUpDown, 1000 and 1.
            XElement CGMiniPeripheraloConfiguration = RootElm.Elements("CGMiniDioConfig").FirstOrDefault();
            if (CGMiniPeripheraloConfiguration != null)
            {
                for (int i = 0; i < CGMiniPeripheralsConfig.CG_MINI_MAX_CHANNELS; i++)
                {
                    CGMiniDioCfg.DioFunction[i] = GetEnumValue(CGMiniPeripheraloConfiguration, $"PIN{i}-Mode", DioFunction.DI);
                    CGMiniDioCfg.DOMode[i]      = GetEnumValue(CGMiniPeripheraloConfiguration, $"PIN{i}-DOMode", DOMode.PushPull);
                    CGMiniDioCfg.DIPullUpDownMode[i] = GetEnumValue(CGMiniPeripheraloConfiguration, $"PIN{i}-PullUpDownMode", DIPullUpDownMode.NoPullUpDown);
                    CGMiniDioCfg.S0CounterPeriodMs[i] = GetNumberValue(CGMiniPeripheraloConfiguration, $"PIN{i}-S0CounterPeriod", 1000);
                    CGMiniDioCfg.S0CounterSamples[i] = GetNumberValue(CGMiniPeripheraloConfiguration, $"PIN{i}-S0CounterSamples", 1);
                }
                CGMiniDioCfg.UartMode = GetEnumValue(CGMiniPeripheraloConfiguration, $"UartMode", UartMode.RS485);
                // The literal true makes T bool, so the element text is converted with
                // Convert.ChangeType into a bool.
                CGMiniDioCfg.EnableTermination = GetNumberValue(CGMiniPeripheraloConfiguration, "EnableTermination", true);
            }

            XElement FX30PeripheraloConfiguration = RootElm.Elements("FX30Config").FirstOrDefault();
            if (FX30PeripheraloConfiguration != null)
            {
                FX30Cfg.UartMode = GetEnumValue(FX30PeripheraloConfiguration, $"UartMode", FX30PeripheralsConfig.FX30UartMode.RS485);
                FX30Cfg.EnableTermination = GetNumberValue(FX30PeripheraloConfiguration, "EnableTermination", true);
            }

            // Missing elements fall back to AI_3_3V and DryContact.
            XElement CGProbeDIOConfiguration = RootElm.Elements("CGProbeDIOConfig").FirstOrDefault();
            if (CGProbeDIOConfiguration != null)
            {
                CGProbeDioCfg.AIFunction = GetEnumValue(CGProbeDIOConfiguration, "AIFunction", DioFunction.AI_3_3V);
                CGProbeDioCfg.DIFunction = GetEnumValue(CGProbeDIOConfiguration, "DIFunction", DioFunction.DryContact);
            }

            // UART1 is required: all four values are read directly and parsed with Int32.Parse.
            Uart1Cfg.Baudrate = Int32.Parse(RootElm.Elements("UART1").Descendants("Baudrate").FirstOrDefault().Value);
            Uart1Cfg.DataBits = Int32.Parse(RootElm.Elements("UART1").Descendants("DataBits").FirstOrDefault().Value);
            Uart1Cfg.Parity = Int32.Parse(RootElm.Elements("UART1").Descendants("Parity").FirstOrDefault().Value);
            Uart1Cfg.StopBits = Int32.Parse(RootElm.Elements("UART1").Descendants("StopBits").FirstOrDefault().Value);

            // RS485 must be present because rs485 is passed to the helpers without a null test,
            // but each of its values is optional and keeps its current setting.
            XElement rs485 = RootElm.Elements("RS485").FirstOrDefault();
            Rs485Cfg.Baudrate = GetNumberValue(rs485, "Baudrate", Rs485Cfg.Baudrate);
            Rs485Cfg.DataBits = GetNumberValue(rs485, "DataBits", Rs485Cfg.DataBits);
            Rs485Cfg.Parity = GetNumberValue(rs485, "Parity", Rs485Cfg.Parity);
            Rs485Cfg.StopBits = GetNumberValue(rs485, "StopBits", Rs485Cfg.StopBits);
            Rs485Cfg.ReadTimeout = GetNumberValue(rs485, "ReadTimeout", Rs485Cfg.ReadTimeout);

            // Features options
            string featsrFlags = RootElm.Elements("Features").Descendants("Flags").FirstOrDefault().Value;
            // Features is rebuilt from the 64-bit flag word rather than updated field by field.
            Features = new FirmwareFeatures(UInt64.Parse(featsrFlags));
            #endregion

            #region Contacts & Messages
            // Contacts keep the Id stored in the file. FindContactsNextId at the end of the method
            // then moves the counter past the highest loaded id. Every listed child element is
            // required.
            foreach (var contact in RootElm.Elements("Contacts").Descendants("ContactItem"))
            {
                ContactInfo ci = new ContactInfo();
                ci.Id = Int32.Parse(contact.Descendants("Id").FirstOrDefault().Value);
                ci.FirstName = contact.Descendants("FirstName").FirstOrDefault().Value;
                ci.LastName = contact.Descendants("LastName").FirstOrDefault().Value;
                ci.Title = contact.Descendants("Title").FirstOrDefault().Value;
                ci.Phone1 = contact.Descendants("Phone1").FirstOrDefault().Value;
                ci.Phone2 = contact.Descendants("Phone2").FirstOrDefault().Value;
                ci.Email1 = contact.Descendants("Email1").FirstOrDefault().Value;
                ci.Email2 = contact.Descendants("Email2").FirstOrDefault().Value;
                Contacts.Add(ci);
            }
            // Messages keep their stored Id as well; the ids matter because tag alarm settings
            // refer to messages by id.
            foreach (var message in RootElm.Elements("Messages").Descendants("MessageItem"))
            {
                MessageInfo msg = new MessageInfo();
                msg.Id = Int32.Parse(message.Descendants("Id").FirstOrDefault().Value);
                msg.Text = message.Descendants("Text").FirstOrDefault().Value;
                Messages.Add(msg);
            }
            #endregion

            #region Value Map
            // Value-map items are keyed by their own Id and by the TagId/Value pair that
            // GetVMapItem searches on.
            XElement vmap = RootElm.Elements("VMap").FirstOrDefault();
            if (vmap != null)
            {
                foreach (var Item in vmap.Descendants("VMapItem"))
                {
                    VMapItem vmi = new VMapItem();
                    vmi.Id = Int32.Parse(Item.Descendants("Id").FirstOrDefault().Value);
                    vmi.TagId = Int32.Parse(Item.Descendants("TagId").FirstOrDefault().Value);
                    vmi.Value = Int32.Parse(Item.Descendants("Value").FirstOrDefault().Value);
                    vmi.Text = Item.Descendants("Text").FirstOrDefault().Value;
                    VMapItems.Add(vmi);
                }
            }
            #endregion

            #region BitMap
            // The section is named "BitMap", but each item element is "BMapItem", matching
            // SaveToString.
            XElement bmap = RootElm.Elements("BitMap").FirstOrDefault();
            if (bmap != null)
            {
                foreach (var Item in bmap.Descendants("BMapItem"))
                {
                    BitMapItem bmi = new BitMapItem();
                    bmi.Id = Int16.Parse(Item.Descendants("Id").FirstOrDefault().Value);
                    bmi.TagId = Int32.Parse(Item.Descendants("TagId").FirstOrDefault().Value);
                    // Position is parsed as a Byte, so bit positions outside 0–255 in the file
                    // throw here.
                    bmi.Position = Byte.Parse(Item.Descendants("Position").FirstOrDefault().Value);
                    bmi.Value0 = Item.Descendants("Value0").FirstOrDefault().Value;
                    bmi.Value1 = Item.Descendants("Value1").FirstOrDefault().Value;
                    BitMapItems.Add(bmi);
                }
            }
            #endregion

            #region Tag configurations
            // Each tag is built completely before it is added under _TagsLock. A tag that fails to
            // parse throws before it is added, but tags parsed earlier in the loop remain in the
            // list.
            foreach (var tag in RootElm.Elements("Tags").Descendants("TagItem"))
            {
                TagConfig tc = new TagConfig();

                // The three enable flags are optional and keep TagConfig's own defaults when
                // absent; Boolean.Parse accepts "True" or "False" in any letter case.
                if (tag.Descendants("IsVMapEnabled").FirstOrDefault() != null)
                    tc.IsVMapEnabled = Boolean.Parse(tag.Descendants("IsVMapEnabled").FirstOrDefault().Value);

                if (tag.Descendants("IsPollingEnabled").FirstOrDefault() != null)
                    tc.IsScanEnabled = Boolean.Parse(tag.Descendants("IsPollingEnabled").FirstOrDefault().Value);

                if (tag.Descendants("IsLogEnabled").FirstOrDefault() != null)
                    tc.IsLogEnabled = Boolean.Parse(tag.Descendants("IsLogEnabled").FirstOrDefault().Value);

                tc.Id = Int32.Parse(tag.Descendants("Id").FirstOrDefault().Value);
                tc.Name = tag.Descendants("Name").FirstOrDefault().Value;
                tc.Type =    Byte.Parse(tag.Descendants("Type").FirstOrDefault().Value);
                tc.LogPeriod = Int32.Parse(tag.Descendants("LogPeriod").FirstOrDefault().Value);
                tc.Units1 = tag.Descendants("Units1").FirstOrDefault().Value;
                tc.Units2 = tag.Descendants("Units2").FirstOrDefault().Value;
                tc.Addr =    Int32.Parse(tag.Descendants("Addr").FirstOrDefault().Value);
                // VirtualAddressOffset is read only from files at version 326 or newer, and there
                // it is required; older files keep TagConfig's default offset.
                if (cfgVersionInt >= 326)
                {
                    tc.VirtualRegisterOffset = Int32.Parse(tag.Descendants("VirtualAddressOffset").FirstOrDefault().Value);
                }
                tc.mbRtu =  Byte.Parse(tag.Descendants("mbRtu").FirstOrDefault().Value);
                tc.mbRegister = Int32.Parse(tag.Descendants("mbRegister").FirstOrDefault().Value);
                tc.mbRegisterType =  Byte.Parse(tag.Descendants("mbRegisterType").FirstOrDefault().Value);

                // The Modbus value type, byte order and TCP remote endpoint, and the flags that
                // follow, are all optional per tag and keep TagConfig's defaults when missing.
                XElement mbValueType = tag.Descendants("mbValueType").FirstOrDefault();
                if (mbValueType != null)
                    tc.mbValueType = Byte.Parse(mbValueType.Value);

                XElement mbValueByteOrder = tag.Descendants("mbValueByteOrder").FirstOrDefault();
                if(mbValueByteOrder!=null)
                    tc.mbValueByteOrder = Byte.Parse(mbValueByteOrder.Value);

                XElement mbTcpPort = tag.Descendants("mbTcpRemotePort").FirstOrDefault();
                if (mbTcpPort != null)
                    tc.mbTcpRemotePort = Int32.Parse(mbTcpPort.Value);

                XElement mbTcpAddr = tag.Descendants("mbTcpRemoteAddr").FirstOrDefault();
                if (mbTcpAddr != null)
                    tc.mbTcpRemoteAddr = mbTcpAddr.Value;

                XElement DisplayOnLcd = tag.Descendants("DisplayOnLcd").FirstOrDefault();
                if (DisplayOnLcd != null)
                    tc.DisplayOnLcd = Boolean.Parse(DisplayOnLcd.Value);

                XElement IsBitMapEnabled = tag.Descendants("IsBitMapEnabled").FirstOrDefault();
                if (IsBitMapEnabled != null)
                    tc.IsBitMapEnabled = Boolean.Parse(IsBitMapEnabled.Value);

                XElement BitMapAlarms = tag.Descendants("BitMapAlarms").FirstOrDefault();
                if (BitMapAlarms != null)
                    tc.BitMapAlarms = Int32.Parse(BitMapAlarms.Value);

                XElement IsResetOnLog = tag.Descendants("IsResetOnLog").FirstOrDefault();
                if (IsResetOnLog != null)
                    tc.IsResetOnLog = Boolean.Parse(IsResetOnLog.Value);

                // The variable is reused: here it holds the AverageMethod element, which is parsed
                // as an enum name or number when present.
                IsResetOnLog = tag.Descendants("AverageMethod").FirstOrDefault();
                if (IsResetOnLog != null)
                    tc.AverageMethod = (AverageMethod)System.Enum.Parse(typeof(AverageMethod), IsResetOnLog.Value);

                tc.EquationType =    Byte.Parse(tag.Descendants("EquationType").FirstOrDefault().Value);
                tc.a = Single.Parse(tag.Descendants("A").FirstOrDefault().Value);
                tc.b = Single.Parse(tag.Descendants("B").FirstOrDefault().Value);
                // C, D, BitMask and BitOperation default to "0" when absent, so older tags parse
                // to zero instead of throwing. A and B are required.
                tc.c = Single.Parse(tag.Descendants("C").FirstOrDefault()?.Value ?? "0");
                tc.d = Single.Parse(tag.Descendants("D").FirstOrDefault()?.Value ?? "0");
                tc.bitMask = UInt32.Parse(tag.Descendants("BitMask").FirstOrDefault()?.Value ?? "0");
                tc.bitOperation = Byte.Parse(tag.Descendants("BitOperation").FirstOrDefault()?.Value ?? "0");

                // ScalingInfo is optional, but when present all five of its children are required.
                XElement scalingInfo = tag.Descendants("ScalingInfo").FirstOrDefault();
                if (scalingInfo != null)
                {
                    tc.ScalingInfo.IsEnabled = Boolean.Parse(scalingInfo.Descendants("Enabled").FirstOrDefault().Value);
                    tc.ScalingInfo.ZeroScaleCounts = UInt16.Parse(scalingInfo.Descendants("ZeroScaleCounts").FirstOrDefault().Value);
                    tc.ScalingInfo.FullScaleCounts = UInt16.Parse(scalingInfo.Descendants("FullScaleCounts").FirstOrDefault().Value);
                    tc.ScalingInfo.ZeroScaleOutput = Single.Parse(scalingInfo.Descendants("ZeroScaleOutput").FirstOrDefault().Value);
                    tc.ScalingInfo.FullScaleOutput = Single.Parse(scalingInfo.Descendants("FullScaleOutput").FirstOrDefault().Value);
                }

                // Alarms is optional. When present, Type, Timeout, Deadband and the four
                // thresholds are required, and the five per-level enable bytes are optional.
                XElement alarms = tag.Descendants("Alarms").FirstOrDefault();
                if (alarms != null)
                {
                    // Alarms
                    tc.AlarmCfg.Type =    Byte.Parse(alarms.Descendants("Type").FirstOrDefault().Value);
                    tc.AlarmCfg.Timeout = Int32.Parse(alarms.Descendants("Timeout").FirstOrDefault().Value);
                    tc.AlarmCfg.Deadband = Single.Parse(alarms.Descendants("Deadband").FirstOrDefault().Value);
                    tc.AlarmCfg.LowLow = Single.Parse(alarms.Descendants("LowLow").FirstOrDefault().Value);
                    tc.AlarmCfg.Low = Single.Parse(alarms.Descendants("Low").FirstOrDefault().Value);
                    tc.AlarmCfg.High = Single.Parse(alarms.Descendants("High").FirstOrDefault().Value);
                    tc.AlarmCfg.HighHigh = Single.Parse(alarms.Descendants("HighHigh").FirstOrDefault().Value);
                    XElement tmp = null;
                    tmp = alarms.Descendants("LowLowEnabled").FirstOrDefault();
                    if (tmp != null)
                        tc.AlarmCfg.LowLowEnabled = Byte.Parse(tmp.Value);
                    tmp = alarms.Descendants("LowEnabled").FirstOrDefault();
                    if (tmp != null)
                        tc.AlarmCfg.LowEnabled = Byte.Parse(tmp.Value);
                    tmp = alarms.Descendants("NormalEnabled").FirstOrDefault();
                    if (tmp != null)
                        tc.AlarmCfg.NormalEnabled = Byte.Parse(tmp.Value);
                    tmp = alarms.Descendants("HighEnabled").FirstOrDefault();
                    if (tmp != null)
                        tc.AlarmCfg.HighEnabled = Byte.Parse(tmp.Value);
                    tmp = alarms.Descendants("HighHighEnabled").FirstOrDefault();
                    if (tmp != null)
                        tc.AlarmCfg.HighHighEnabled = Byte.Parse(tmp.Value);

                    // AlarmValues is a comma-separated list. Tokens that are not integers are
                    // skipped and at most 20 values are kept, so "1,x,3" adds 1 and 3.
                    XElement alarmValues = alarms.Descendants("AlarmValues").FirstOrDefault();
                    if (alarmValues != null)
                    {
                        string[] toks = alarmValues.Value.Split(',');
                        foreach (string s in toks)
                        {
                            int v;
                            if (Int32.TryParse(s, out v))
                            {
                                tc.AlarmCfg.AlarmValues.Add(v);
                                if (tc.AlarmCfg.AlarmValues.Count >= 20)
                                    break;
                            }
                        }
                    }
                    // The contacts and messages maps are replaced rather than merged, so only the
                    // items in this tag's element count.
                    tc.AlarmCfg.Contacts = new Dictionary<AlarmCondition, List<int>>();
                    // Each AlarmContactItem maps one alarm condition to a list of contact ids.
                    // Dictionary.Add throws if the same condition appears twice for one tag.
                    foreach (XElement acn in tag.Descendants("AlarmContacts").Descendants("AlarmContactItem"))
                    {
                        AlarmCondition condId = (AlarmCondition)Enum.Parse(typeof(AlarmCondition), acn.Descendants("AlarmConditionId").FirstOrDefault().Value);
                        List<int> contIds = new List<int>();
                        foreach (XElement cid in acn.Descendants("ContactIdList").Descendants("ContactId"))
                        {
                            contIds.Add(Int32.Parse(cid.Value));
                        }
                        tc.AlarmCfg.Contacts.Add(condId, contIds);
                    }

                    // Each AlarmMessageItem maps one alarm condition to a single message id; a
                    // repeated condition throws the same way.
                    tc.AlarmCfg.Messages = new Dictionary<AlarmCondition, int>();
                    foreach (XElement amn in tag.Descendants("AlarmMessages").Descendants("AlarmMessageItem"))
                    {
                        AlarmCondition condId = (AlarmCondition)Enum.Parse(typeof(AlarmCondition), amn.Descendants("AlarmConditionId").FirstOrDefault().Value);
                        int messageId = Int32.Parse(amn.Descendants("MessageId").FirstOrDefault().Value);
                        tc.AlarmCfg.Messages.Add(condId, messageId);
                    }
                }

                // The element name "SDI-12" contains a hyphen, which is valid in XML names. When
                // present, all four children are required.
                XElement sdi12Node = tag.Descendants("SDI-12").FirstOrDefault();
                if (sdi12Node != null)
                {
                    tc.SDI12_SensorType = (SDI12SensorType) Enum.Parse( typeof(SDI12SensorType), sdi12Node.Descendants("SensorType").FirstOrDefault().Value);
                    // Char.Parse needs exactly one character, so the device address text must be a
                    // single character.
                    tc.SDI12_DeviceAddress = Char.Parse(sdi12Node.Descendants("DeviceAddress").FirstOrDefault().Value);
                    tc.SDI12_ValueType = (SDI12ValueType)Enum.Parse(typeof(SDI12ValueType), sdi12Node.Descendants("ValueType").FirstOrDefault().Value);
                    // The explicit XElement-to-int conversion parses the element's text as an
                    // integer.
                    tc.SDI12_ProbeDepth = (int)sdi12Node.Descendants("ProbeDepth").FirstOrDefault();
                }
                

                lock (_TagsLock)
                {
                    Tags.Add(tc);
                }
            }
            // Sensor keys for every tag's RTU must exist before the Sensors section is read,
            // because UpdateSensor only updates keys that are already present. Running this first
            // lets the saved sensor types be applied.
            RefreshSensors();
            #endregion

            #region Sensors
            XElement sensors = RootElm.Elements("Sensors").FirstOrDefault();
            if (sensors != null)
            {
                foreach (var sensor in sensors.Descendants("Sensor"))
                {
                    int rtu = Int32.Parse(sensor.Descendants("RTU").FirstOrDefault().Value);
                    int type = Int32.Parse(sensor.Descendants("Type").FirstOrDefault().Value);
                    // A sensor whose RTU no tag uses is ignored by UpdateSensor. This call does
                    // nothing when HasSensor is false, because RefreshSensors then added no keys.
                    UpdateSensor(rtu, (SensorType)type);
                }
            }
            #endregion

            #region UserDefinedExpressions
            // Each expression stores its operands by index: the "addr" attribute is the array
            // position and the element text is the Int16 written there. Positions not listed keep
            // the array's default values.
            XElement userDefined = RootElm.Elements("Expressions").FirstOrDefault();
            if (userDefined != null)
            {
                foreach (var exprConf in userDefined.Descendants("ExpressionItem"))
                {
                    UserDefinedExpression expr = new UserDefinedExpression();
                    expr.RegAddress = Int32.Parse(exprConf.Descendants("RegAddress").FirstOrDefault().Value);
                    foreach (var item in exprConf.Element("Values").Descendants("Value"))
                    {
                        int id = Int32.Parse(item.Attribute("addr").Value);
                        expr.Expression[id] = Int16.Parse(item.Value);
                    }
                    Expressions.Add(expr);
                }
            }
            #endregion

            #region Actions

            // ActionConfig parses its own element through its constructor.
            foreach (var actionNode in RootElm.Elements("Actions").Descendants("ActionItem"))
            {
                ActionConfig ac = new ActionConfig(actionNode);
                Actions.Add(ac);
            }
            #endregion
            
            // Counters are recomputed after all lists are loaded, so ids handed out later start
            // above every id read from the file. Expressions have no counter.
            FindActionNextId();
            FindTagsNextId();
            FindContactsNextId();
            FindMessagesNextId();
            FindVMapNextId();
            FindBitMapNextId();
        }

        /// <summary>
        /// Null and empty strings are treated as "nothing to load" and leave the instance
        /// unchanged. Any other text must be well-formed XML, or XElement.Parse throws before
        /// LoadFromXML runs.
        /// </summary>
        public void LoadFromString(String ConfigStr, string clientVersion)
        {
            if (ConfigStr == null)
                return;

            if (ConfigStr == "")
                return;

            XElement xmlElm = null;

            xmlElm = XElement.Parse(ConfigStr, LoadOptions.PreserveWhitespace);
            this.LoadFromXML(xmlElm, clientVersion);
        }

        /// <summary>
        /// Unlike LoadFromString, a missing file is an error. The document is loaded fully and the
        /// file is closed before LoadFromXML starts filling this instance.
        /// </summary>
        public void LoadFromFile(String PathToFile, string clientVersion)
        {
            if( !File.Exists( PathToFile ) )
                throw new InvalidOperationException("File do not exists.");

            XElement xmlElm = null;

            using (FileStream fs = new FileStream(PathToFile, FileMode.Open, FileAccess.Read))
            {
                using (TextReader tr = new StreamReader(fs))
                {
                    xmlElm = XElement.Load(tr, LoadOptions.PreserveWhitespace);
                    tr.Close();
                }
            }

            LoadFromXML(xmlElm, clientVersion);
        }

        /// <summary>
        /// Builds the whole document in memory and returns it without indentation. clientVersion is
        /// written as the Version element, which a later LoadFromXML compares with the version of
        /// whichever client reads it.
        /// </summary>
        public string SaveToString(string clientVersion)
        {
            XDocument RootDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                                              new XComment("WiPOM Device Configuration File"));

            XElement xCfg = new XElement("Configuration");

            XElement xVer = new XElement("Version", clientVersion);

            // TargetDevice is written as its enum name, which is the form LoadFromXML passes to
            // Enum.Parse.
            XElement HardwareType =     new XElement("TargetDevice", TargetDevice);

            XElement GeneralCfg = new XElement("DeviceInfo");
            LastProcessingFieldName = "DeviceInfo.Name";
            GeneralCfg.Add(new XElement("Name", DeviceInfo.Name));
            LastProcessingFieldName = "DeviceInfo.RtuNumber";
            GeneralCfg.Add(new XElement("RtuNumber", DeviceInfo.RtuNumber));
            LastProcessingFieldName = "DeviceInfo.SmsLimit";
            GeneralCfg.Add(new XElement("SmsLimit", DeviceInfo.SmsLimit));
            LastProcessingFieldName = "DeviceInfo.LogTagsPeriod";
            GeneralCfg.Add(new XElement("LogTagsPeriod", DeviceInfo.LogTagsPeriod));
            LastProcessingFieldName = "DeviceInfo.LogTagsAtAlignedTime";
            GeneralCfg.Add(new XElement("LogTagsAtAlignedTime", DeviceInfo.LogTagsAtAlignedTime));
            LastProcessingFieldName = "DeviceInfo.ModbusInterpacketDelay";
            GeneralCfg.Add(new XElement("ModbusInterpacketDelay", DeviceInfo.ModbusRtuInterpacketDelay));
            LastProcessingFieldName = "DeviceInfo.ModGateWakeUpPeriod";
            GeneralCfg.Add(new XElement("ModbusTcpInterpacketDelay", DeviceInfo.ModbusTcpInterpacketDelay));
            LastProcessingFieldName = "DeviceInfo.ModbusTcpInterpacketDelay";
            GeneralCfg.Add(new XElement("ModGateWakeUpPeriod", DeviceInfo.ModGateWakeUpPeriod));
            LastProcessingFieldName = "DeviceInfo.Rs223Rs485BridgeModeEnabled";
            GeneralCfg.Add(new XElement("Rs223Rs485BridgeModeEnabled", DeviceInfo.Rs223Rs485BridgeModeEnabled));
            LastProcessingFieldName = "DeviceInfo.ModbusTcpPort";
            GeneralCfg.Add(new XElement("ModbusTcpPort", DeviceInfo.ModbusTcpPort));
            LastProcessingFieldName = "DeviceInfo.RegistersPerPacket";
            GeneralCfg.Add(new XElement("RegistersPerPacket", DeviceInfo.RegistersPerPacket));

            XElement Smtpcfg = new XElement("SMTP");
            LastProcessingFieldName = "SmtpCfg.Address";
            Smtpcfg.Add(new XElement("Address", SmtpCfg.Address));
            LastProcessingFieldName = "SmtpCfg.Port";
            Smtpcfg.Add(new XElement("Port", SmtpCfg.Port));
            LastProcessingFieldName = "SmtpCfg.Login";
            Smtpcfg.Add(new XElement("Login", SmtpCfg.Login));
            LastProcessingFieldName = "SmtpCfg.Password";
            Smtpcfg.Add(new XElement("Password", SmtpCfg.Password));
            LastProcessingFieldName = "SmtpCfg.AlarmEmailSubject";
            Smtpcfg.Add(new XElement("AlarmEmailSubject", SmtpCfg.AlarmEmailSubject));
            LastProcessingFieldName = "SmtpCfg.FromEmail";
            Smtpcfg.Add(new XElement("FromEmail", SmtpCfg.FromEmail));

            XElement dpCfg = new XElement("DataPushing");
            LastProcessingFieldName = "DataPushingCfg.IsEnabled";
            dpCfg.Add(new XElement("IsEnabled", DataPushingCfg.IsEnabled));
            LastProcessingFieldName = "DataPushingCfg.Url1";
            dpCfg.Add(new XElement("Url1", DataPushingCfg.Url1));
            LastProcessingFieldName = "DataPushingCfg.Url2";
            dpCfg.Add(new XElement("Url2", DataPushingCfg.Url2));
            LastProcessingFieldName = "DataPushingCfg.Period";
            dpCfg.Add(new XElement("Period", DataPushingCfg.Period));
            LastProcessingFieldName = "DataPushingCfg.Offset";
            dpCfg.Add(new XElement("offset", DataPushingCfg.Offset));
            LastProcessingFieldName = "DataPushingCfg.Format";
            dpCfg.Add(new XElement("Format", DataPushingCfg.DataFormat));
            LastProcessingFieldName = "DataPushingCfg.Password";
            dpCfg.Add(new XElement("FtpPassword", DataPushingCfg.Password));
            LastProcessingFieldName = "DataPushingCfg.Login";
            dpCfg.Add(new XElement("FtpLogin", DataPushingCfg.Login));
            LastProcessingFieldName = "DataPushingCfg.MqttKeepAlive";
            dpCfg.Add(new XElement("MqttKeepAlive", DataPushingCfg.MqttKeepAlivePeriod));
            LastProcessingFieldName = "DataPushingCfg.MqttReConnectPeriod";
            dpCfg.Add(new XElement("MqttReConnectPeriod", DataPushingCfg.MqttReConnectPeriod));
            LastProcessingFieldName = "DataPushingCfg.MqttKeepConnection";
            dpCfg.Add(new XElement("MqttKeepConnection", DataPushingCfg.MqttKeepConnection));
            // Profile is written as its numeric byte value rather than its name; LoadFromXML's
            // Enum.Parse accepts either form.
            dpCfg.Add(new XElement("Profile", (byte)DataPushingCfg.Profile));
            dpCfg.Add(new XElement("HttpMethod", DataPushingCfg.HttpMethod));
            // The HttpHeaders element is always written, even when it is empty, and each header
            // becomes a Key/Value pair that LoadFromXML reads back.
            XElement headers = new XElement("HttpHeaders");
            foreach (var header in DataPushingCfg.HttpHeaders)
            {
                XElement xHeader = new XElement("Header");
                xHeader.Add(new XElement("Key", header.Key));
                xHeader.Add(new XElement("Value", header.Value));
                headers.Add(xHeader);
            }
            dpCfg.Add(headers);

            // The template is written as it is held, with "\r\n" line endings after a load.
            dpCfg.Add(new XElement("PostDataTemplate", DataPushingCfg.PostDataTemplate));

            dpCfg.Add(new XElement("ClientID", DataPushingCfg.ClientID));
            dpCfg.Add(new XElement("Topic", DataPushingCfg.Topic));
            dpCfg.Add(new XElement("Use2ndMqtt", DataPushingCfg.Use2ndMqtt));
            dpCfg.Add(new XElement("Login2", DataPushingCfg.Login2));
            dpCfg.Add(new XElement("Password2", DataPushingCfg.Password2));
            dpCfg.Add(new XElement("MqttKeepAlive2", DataPushingCfg.MqttKeepAlivePeriod2));
            dpCfg.Add(new XElement("MqttReConnectPeriod2", DataPushingCfg.MqttReConnectPeriod2));
            dpCfg.Add(new XElement("MqttKeepConnection2", DataPushingCfg.MqttKeepConnection2));
            dpCfg.Add(new XElement("ClientID2", DataPushingCfg.ClientID2));
            dpCfg.Add(new XElement("Topic2", DataPushingCfg.Topic2));

            dpCfg.Add(new XElement("WipomAppKey", DataPushingCfg.WipomAppKey));
            dpCfg.Add(new XElement("WipomAppKey2", DataPushingCfg.WipomAppKey2));

            XElement ApnCfg = new XElement("ApnConfig");
            LastProcessingFieldName = "ApnCfg.Server";
            ApnCfg.Add(new XElement("Server", CellNetworkCfg.Apn));
            LastProcessingFieldName = "ApnCfg.UserName";
            ApnCfg.Add(new XElement("User", CellNetworkCfg.UserName));
            LastProcessingFieldName = "ApnCfg.Password";
            ApnCfg.Add(new XElement("Password", CellNetworkCfg.Password));
            LastProcessingFieldName = "ApnCfg.ModemType";
            ApnCfg.Add(new XElement("ModemType", CellNetworkCfg.ModemType));

            // The local name shadows the LcdCfg field, so the field is reached through this.LcdCfg
            // in this block.
            XElement LcdCfg = new XElement("LcdConfig");
            LastProcessingFieldName = "LcdCfg.LcdSwitchDelay";
            LcdCfg.Add(new XElement("LcdSwitchDelay", this.LcdCfg.LcdSwitchDelay));
            LcdCfg.Add(new XElement("LcdScreens", this.LcdCfg.LcdScreens));

            XElement DOStateCfgXML = new XElement("DOStateConfig");
            // Exactly eight DOStateItem elements are written, read from indices 0–7 of
            // DOBehaviorOnReboot, and LoadFromXML reads them back by position.
            for (int i = 0; i < 8; i++)
            {
                LastProcessingFieldName = $"DOStateItem #{i}";
                DOStateCfgXML.Add(new XElement("DOStateItem", DOStateCfg.DOBehaviorOnReboot[i].ToString()));
            }

            XElement DOControlByTagXML = new XElement("DOControlByTag");
            LastProcessingFieldName = "DOControlByTag.IsEnabled";
            DOControlByTagXML.Add(new XElement("IsEnabled", DOControlByTag.IsEnabled));
            LastProcessingFieldName = "DOControlByTag.TagId";
            DOControlByTagXML.Add(new XElement("TagId", DOControlByTag.TagId));
            LastProcessingFieldName = "DOControlByTag.DelayBefore";
            DOControlByTagXML.Add(new XElement("DelayBefore", DOControlByTag.DelayBefore));
            LastProcessingFieldName = "DOControlByTag.DelayAfter";
            DOControlByTagXML.Add(new XElement("DelayAfter", DOControlByTag.DelayAfter));

            // Writes one set of five PIN{i}-* elements per channel. The names must match the ones
            // LoadFromXML builds with the same interpolation.
            XElement CGMiniPeripheraloConfigurationXML = new XElement("CGMiniDioConfig");
            for (int i = 0; i < CGMiniPeripheralsConfig.CG_MINI_MAX_CHANNELS; i++)
            {
                LastProcessingFieldName = $"CGMiniDioConfig.PIN{i}-Mode";
                CGMiniPeripheraloConfigurationXML.Add(new XElement($"PIN{i}-Mode", CGMiniDioCfg.DioFunction[i]));
                LastProcessingFieldName = $"CGMiniDioConfig.PIN{i}-DOMode";
                CGMiniPeripheraloConfigurationXML.Add(new XElement($"PIN{i}-DOMode", CGMiniDioCfg.DOMode[i]));
                LastProcessingFieldName = $"CGMiniDioConfig.PIN{i}-PullUpDownMode";
                CGMiniPeripheraloConfigurationXML.Add(new XElement($"PIN{i}-PullUpDownMode", CGMiniDioCfg.DIPullUpDownMode[i]));
                LastProcessingFieldName = $"CGMiniDioConfig.PIN{i}-S0CounterPeriod";
                CGMiniPeripheraloConfigurationXML.Add(new XElement($"PIN{i}-S0CounterPeriod", CGMiniDioCfg.S0CounterPeriodMs[i]));
                LastProcessingFieldName = $"CGMiniDioConfig.PIN{i}-S0CounterSamples";
                CGMiniPeripheraloConfigurationXML.Add(new XElement($"PIN{i}-S0CounterSamples", CGMiniDioCfg.S0CounterSamples[i]));
            }
            CGMiniPeripheraloConfigurationXML.Add(new XElement($"UartMode", CGMiniDioCfg.UartMode));
            CGMiniPeripheraloConfigurationXML.Add(new XElement($"EnableTermination", CGMiniDioCfg.EnableTermination));

            XElement FX30PeripheraloConfigurationXML = new XElement("FX30Config");
            FX30PeripheraloConfigurationXML.Add(new XElement($"UartMode", FX30Cfg.UartMode));
            FX30PeripheraloConfigurationXML.Add(new XElement($"EnableTermination", FX30Cfg.EnableTermination));


            XElement CGProbeDIOConfigurationXML = new XElement("CGProbeDIOConfig");
            LastProcessingFieldName = "CGProbeDIOConfig.AIFunction";
            CGProbeDIOConfigurationXML.Add(new XElement("AIFunction", CGProbeDioCfg.AIFunction));
            LastProcessingFieldName = "CGProbeDIOConfig.DIFunction";
            CGProbeDIOConfigurationXML.Add(new XElement("DIFunction", CGProbeDioCfg.DIFunction));

            XElement serialPort1 = new XElement("UART1");
            LastProcessingFieldName = "Uart1Cfg.Baudrate";
            serialPort1.Add(new XElement("Baudrate", Uart1Cfg.Baudrate));
            LastProcessingFieldName = "Uart1Cfg.DataBits";
            serialPort1.Add(new XElement("DataBits", Uart1Cfg.DataBits));
            LastProcessingFieldName = "Uart1Cfg.Parity";
            serialPort1.Add(new XElement("Parity", Uart1Cfg.Parity));
            LastProcessingFieldName = "Uart1Cfg.StopBits";
            serialPort1.Add(new XElement("StopBits", Uart1Cfg.StopBits));

            XElement serialPort2 = new XElement("RS485");
            LastProcessingFieldName = "Rs485Cfg.Baudrate";
            serialPort2.Add(new XElement("Baudrate", Rs485Cfg.Baudrate));
            LastProcessingFieldName = "Rs485Cfg.DataBits";
            serialPort2.Add(new XElement("DataBits", Rs485Cfg.DataBits));
            LastProcessingFieldName = "Rs485Cfg.Parity";
            serialPort2.Add(new XElement("Parity", Rs485Cfg.Parity));
            LastProcessingFieldName = "Rs485Cfg.StopBits";
            serialPort2.Add(new XElement("StopBits", Rs485Cfg.StopBits));
            LastProcessingFieldName = "Rs485Cfg.ReadTimeout";
            serialPort2.Add(new XElement("ReadTimeout", Rs485Cfg.ReadTimeout));

            // Another local that shadows a field; the flag word is read through this.Features.
            XElement Features = new XElement("Features");
            LastProcessingFieldName = "Features.FeatersFlags";
            Features.Add(new XElement("Flags", this.Features.FeaturesFlags));

            XElement Contacts = new XElement("Contacts");
            foreach (ContactInfo ci in this.Contacts)
            {
                XElement xContact = new XElement("ContactItem");
                LastProcessingFieldName = "ContactItem.Id";
                xContact.Add(new XElement("Id", ci.Id));
                LastProcessingFieldName = "ContactItem.FirstName";
                xContact.Add(new XElement("FirstName", ci.FirstName));
                LastProcessingFieldName = "ContactItem.LastName";
                xContact.Add(new XElement("LastName", ci.LastName));
                LastProcessingFieldName = "ContactItem.Title";
                xContact.Add(new XElement("Title", ci.Title));
                LastProcessingFieldName = "ContactItem.Phone1";
                xContact.Add(new XElement("Phone1", ci.Phone1));
                LastProcessingFieldName = "ContactItem.Phone2";
                xContact.Add(new XElement("Phone2", ci.Phone2));
                LastProcessingFieldName = "ContactItem.Email1";
                xContact.Add(new XElement("Email1", ci.Email1));
                LastProcessingFieldName = "ContactItem.Email2";
                xContact.Add(new XElement("Email2", ci.Email2));
                Contacts.Add(xContact);
            }

            XElement Messages = new XElement("Messages");
            foreach (MessageInfo mi in this.Messages)
            {
                XElement xMsg = new XElement("MessageItem");
                LastProcessingFieldName = "MessageItem.Id";
                xMsg.Add(new XElement("Id", mi.Id));
                LastProcessingFieldName = "MessageItem.Text";
                xMsg.Add(new XElement("Text", mi.Text));

                Messages.Add(xMsg);
            }


            XElement VMapItems = new XElement("VMap");
            foreach (VMapItem Vmi in this.VMapItems)
            {
                XElement xMsg = new XElement("VMapItem");
                LastProcessingFieldName = "VMapItem.Id";
                xMsg.Add(new XElement("Id", Vmi.Id));
                LastProcessingFieldName = "VMapItem.TagId";
                xMsg.Add(new XElement("TagId", Vmi.TagId));
                LastProcessingFieldName = "VMapItem.Value";
                xMsg.Add(new XElement("Value", Vmi.Value));
                LastProcessingFieldName = "VMapItem.Text";
                xMsg.Add(new XElement("Text", Vmi.Text));

                VMapItems.Add(xMsg);
            }

            XElement BitMapItemsOut = new XElement("BitMap");
            foreach (BitMapItem bmi in this.BitMapItems)
            {
                XElement xBti = new XElement("BMapItem");
                LastProcessingFieldName = "BitMapItem.Id";
                xBti.Add(new XElement("Id", bmi.Id));
                LastProcessingFieldName = "BitMapItem.TagId";
                xBti.Add(new XElement("TagId", bmi.TagId));
                LastProcessingFieldName = "BitMapItem.Position";
                xBti.Add(new XElement("Position", bmi.Position));
                LastProcessingFieldName = "BitMapItem.Value0";
                xBti.Add(new XElement("Value0", bmi.Value0));
                LastProcessingFieldName = "BitMapItem.Value1";
                xBti.Add(new XElement("Value1", bmi.Value1));

                BitMapItemsOut.Add(xBti);
            }

            // Each tag serialises itself through TagConfig.ToXML, so the names it writes must
            // match the ones LoadFromXML reads for a TagItem.
            XElement TagPollingCfg = new XElement("Tags");
            foreach (TagConfig tag in this.Tags)
            {
                LastProcessingFieldName = $"Tag ID #{tag.Id}";
                XElement xTag = tag.ToXML();
                TagPollingCfg.Add(xTag);
            }

            // Writes one RTU/Type pair per dictionary entry, with Type as the stored int.
            XElement sensorsXML = new XElement("Sensors");
            foreach (KeyValuePair<int, int> pair in Sensors)
            {
                XElement xSensor = new XElement("Sensor");
                LastProcessingFieldName = "Sensor.RTU";
                xSensor.Add(new XElement("RTU", pair.Key));
                LastProcessingFieldName = "Sensor.Type";
                xSensor.Add(new XElement("Type", pair.Value));
                sensorsXML.Add(xSensor);
            }

            XElement ActionsListXML = new XElement("Actions");
            foreach (ActionConfig ac in this.Actions)
            {
                LastProcessingFieldName = $"Action ID #{ac.Id}";
                XElement xAction = ac.ToXML();
                ActionsListXML.Add(xAction);
            }

            // Each Int16 in Expression is written with its array index as the "addr" attribute,
            // which LoadFromXML uses to put it back in the same slot.
            XElement expressionListXML = new XElement("Expressions");
            foreach (UserDefinedExpression ude in this.Expressions)
            {
                XElement xExpr = new XElement("ExpressionItem");
                LastProcessingFieldName = "ExpressionItem.RegAddress" + ude.RegAddress.ToString();
                xExpr.Add(new XElement( "RegAddress", ude.RegAddress));
                XElement xValues = new XElement("Values");
                int x = 0;
                foreach (Int16 i in ude.Expression)
                {
                    LastProcessingFieldName = "ExpressionItem.Value / Address " + ude.RegAddress.ToString();
                    xValues.Add(new XElement("Value",i, new XAttribute("addr", x)));
                    x++;
                }
                xExpr.Add(xValues);
                expressionListXML.Add(xExpr);
            }

            // Sets the order of the sections in the output. LoadFromXML looks elements up by name,
            // so the order only affects the layout of the text.
            xCfg.Add(xVer);
            xCfg.Add(HardwareType);
            xCfg.Add(GeneralCfg);
            xCfg.Add(LcdCfg);
            xCfg.Add(DOStateCfgXML);
            xCfg.Add(DOControlByTagXML);
            xCfg.Add(CGMiniPeripheraloConfigurationXML);

            xCfg.Add(Smtpcfg);
            xCfg.Add(dpCfg);
            xCfg.Add(ApnCfg);
            xCfg.Add(serialPort1);
            xCfg.Add(serialPort2);
            xCfg.Add(Features);
            xCfg.Add(Contacts);
            xCfg.Add(Messages);
            xCfg.Add(VMapItems);
            xCfg.Add(BitMapItemsOut);
            xCfg.Add(expressionListXML);
            xCfg.Add(TagPollingCfg);
            xCfg.Add(sensorsXML);
            xCfg.Add(ActionsListXML);
            xCfg.Add(FX30PeripheraloConfigurationXML);
            xCfg.Add(CGProbeDIOConfigurationXML);

            RootDoc.Add(xCfg);
            // SaveOptions.DisableFormatting writes the text without indentation, so whitespace
            // inside values such as PostDataTemplate is kept as it is.
            return RootDoc.ToString(SaveOptions.DisableFormatting);
        }

        public void SaveToFile(String PathToFile, string clientVersion)
        {
            // FileMode.Create truncates an existing file, so the data is built before the file
            // is opened.
            String data = SaveToString(clientVersion);

            using (StreamWriter fs = new StreamWriter(new FileStream(PathToFile, FileMode.Create, FileAccess.Write)))
            {
                fs.Write(data);

                fs.Close();
            }
        }


        #region Actions
        /// <summary>
        /// The action limit depends on the hardware: fewer than 500 actions for the three hardware
        /// IDs that HasSensor also tests, and fewer than 100 for everything else, including
        /// Unknown.
        /// </summary>
        public bool CanAddNewAction
        {
            get
            {
                if (TargetDevice == HardwareId.FX30 || TargetDevice == HardwareId.CloudgateMini || TargetDevice == HardwareId.CELIA)
                {
                    return (Actions.Count < 500);
                }
                else
                {
                    return (Actions.Count < 100);
                }
            }
        }

        /// <summary>
        /// The caller's Id is always replaced with a new counter value, so any Id set beforehand is
        /// lost.
        /// </summary>
        public void AddAction(ActionConfig ac)
        {
            ac.Id = GetNextActionId();
            Actions.Add(ac);
            IsChanged = true;
        }

        /// <summary>
        /// Replaces every action whose Id matches. Nothing changes and IsChanged stays as it was
        /// when no action matches.
        /// </summary>
        public void UpdateAction(ActionConfig ac)
        {
            for (int i = 0; i < Actions.Count; i++)
            {
                if (Actions[i].Id == ac.Id)
                {
                    Actions[i] = ac;
                    IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Removes every action with this Id and sets IsChanged even when nothing was removed.
        /// </summary>
        public void RemoveAction(int actionId)
        {
            if (Actions == null)
                return;
            Actions.RemoveAll((ActionConfig o) => { if (o.Id == actionId) { return true; } return false; });
            IsChanged = true;
        }

        public void RemoveActions(List<int> actionsIdList)
        {
            foreach (int id in actionsIdList)
            {
                RemoveAction(id);
            }
        }

        /// <summary>
        /// The ids are copied into a new list first, because RemoveAction changes Actions and
        /// enumerating the list while it changes would throw.
        /// </summary>
        public void RemoveAllActions()
        {
            RemoveActions(Actions.Select(o => o.Id).ToList());
        }

        #endregion

        #region Tags

        /// <summary>
        /// Tag limits by hardware: fewer than 1000 for the three sensor-capable IDs, fewer than 200
        /// for the MCAM variants and CloudGateProbe, and fewer than 62 for all others. Callers
        /// check this before AddTag, which does not check it itself.
        /// </summary>
        public bool CanAddNewTag
        {
            get 
            {
                if (TargetDevice == HardwareId.FX30 || TargetDevice == HardwareId.CloudgateMini || TargetDevice == HardwareId.CELIA)
                {
                    return (Tags.Count < 1000);
                }
                else if (TargetDevice == HardwareId.MCAM_M7_DIN || TargetDevice == HardwareId.MCAM_M7 || TargetDevice == HardwareId.MCAM_PICO)
                {
                    return (Tags.Count < 200);
                }
                else if (TargetDevice == HardwareId.CloudGateProbe)
                {
                    return (Tags.Count < 200);
                }
                else
                {
                    return (Tags.Count < 62);
                }
            }
        }

        /// <summary>
        /// Gives the tag a new Id, adds it under the lock, and then only adds sensor keys (doRemove
        /// false), because a new tag cannot make an existing RTU unused.
        /// </summary>
        public void AddTag(TagConfig TagCfg)
        {
            TagCfg.Id = this.GetNextTagId();

            lock (_TagsLock)
            {
                Tags.Add(TagCfg);
            }

            RefreshSensors(true, false);
            IsChanged = true;
        }

        /// <summary>
        /// Replaces the matching tag under the lock and runs a full sensor refresh, because a
        /// changed mbRtu can both add a new RTU key and leave the old one unused.
        /// </summary>
        public void UpdateTag(TagConfig TagCfg)
        {
            lock (_TagsLock)
            {
                for (int i = 0; i < Tags.Count; i++)
                {
                    if (Tags[i].Id == TagCfg.Id)
                    {
                        Tags[i] = TagCfg;
                        RefreshSensors();
                        IsChanged = true;
                    }
                }
            }
        } //UpdateTag

        /// <summary>
        /// Removes a tag and the messages its alarms refer to. The message ids are collected before
        /// the tag leaves the list; ids equal to 0xffff are not collected. Sensors are refreshed
        /// with removal only.
        /// </summary>
        public void RemoveTag(int TagId)
        {
            if (Tags == null)
                return;

            TagConfig TagCfg = Tags.Find(
                        delegate(TagConfig tc)
                        {
                            if (tc.Id == TagId)
                                return true;
                            else
                                return false;
                        });

            if (TagCfg == null)
                return;

            List<int> MsgIdList = new List<int>();
            foreach (var msgId in TagCfg.AlarmCfg.Messages.Values)
                if (msgId != 0xffff)
                    MsgIdList.Add(msgId);

            lock (_TagsLock)
            {
                Tags.RemoveAll(
                                        delegate(TagConfig tc)
                                        {
                                            if (tc.Id == TagId)
                                                return true;
                                            else
                                                return false;
                                        });

                // Only unused RTU keys are removed here, because the remaining tags cannot
                // introduce a new RTU.
                RefreshSensors(doAdd: false);
            }
            // Every message whose Id was listed in the removed tag's alarm messages is deleted
            // from the shared Messages list.
            if (Messages != null)
            {
                Messages.RemoveAll(
                    delegate(MessageInfo mi)
                    {
                        if (MsgIdList.Contains(mi.Id))
                            return true;
                        else
                            return false;
                    });
            }

            IsChanged = true;
        } //RemoveTag

        public void RemoveTags(List<int> TagsIdList)
        {
            foreach (int tagId in TagsIdList)
            {
                RemoveTag(tagId);
            }
        }

        /// <summary>
        /// The id list is copied first so RemoveTag can change Tags safely while the ids are
        /// walked.
        /// </summary>
        public void RemoveAllTags()
        {
            RemoveTags(Tags.Select(o => o.Id).ToList());
        }
        #endregion

        #region Contacts

        /// <summary>
        /// Throws once the list holds Constants.Limits.WRTU_CONTACTS_COUNT contacts; the check runs
        /// before an id is taken from the counter.
        /// </summary>
        public void AddContact(ContactInfo Contact)
        {
            if (Contacts.Count >= Constants.Limits.WRTU_CONTACTS_COUNT)
                throw new Exception("No more space for new contacts.");

            Contact.Id = this.GetNextContactId();

            Contacts.Add(Contact);

            IsChanged = true;
        }

        public void UpdateContact(ContactInfo Contact)
        {
            for (int i = 0; i < Contacts.Count; i++)
            {
                if (Contacts[i].Id == Contact.Id)
                {
                    Contacts[i] = Contact;
                    IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Deletes the contact and strips its id from every tag's alarm contact lists under
        /// _TagsLock, so no alarm keeps pointing at a deleted contact.
        /// </summary>
        public void RemoveContact(int ContactId)
        {
            Contacts.RemoveAll(
                                delegate(ContactInfo ci)
                                {
                                    if (ci.Id == ContactId)
                                        return true;
                                    else
                                        return false;
                                });

            lock (_TagsLock)
            {
                foreach (TagConfig tc in Tags)
                {
                    foreach (List<int> contactsByType in tc.AlarmCfg.Contacts.Values)
                    {
                        if (contactsByType.Contains(ContactId))
                            contactsByType.Remove(ContactId);
                    }
                }
            }

            IsChanged = true;
        } //RemoveContact

        public void RemoveContacts(List<int> ContactsIdList)
        {
            foreach (int contactId in ContactsIdList)
            {
                RemoveContact(contactId);
            }
        }

        public void RemoveAllContacts()
        {
            // The ids are copied into a list first, because RemoveContact changes Contacts.
            List<int> idList = Contacts.Select(o => o.Id).ToList();
            RemoveContacts(idList);
        }
        #endregion

        #region Messages

        /// <summary>
        /// The message gets a new Id from the counter; any Id set beforehand is replaced.
        /// </summary>
        public void AddMessage(MessageInfo Message)
        {
            Message.Id = this.GetNextMessageId();
            Messages.Add(Message);

            IsChanged = true;
        }

        public void UpdateMessage(MessageInfo Message)
        {
            for (int i = 0; i < Messages.Count; i++)
            {
                if (Messages[i].Id == Message.Id)
                {
                    Messages[i] = Message;
                    IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Removes by List.Remove, which uses MessageInfo's equality rather than its Id, and sets
        /// IsChanged whether or not anything was found.
        /// </summary>
        public void RemoveMessage(MessageInfo Message)
        {
            Messages.Remove(Message);
            IsChanged = true;
        }

        /// <summary>
        /// Clears the list but leaves the message counter alone, so the next message still gets a
        /// higher id than any earlier one.
        /// </summary>
        public void RemoveAllMessages()
        {
            Messages.Clear();
            IsChanged = true;
        }

        #endregion

        #region Value Map

        /// <summary>
        /// Returns the first item whose TagId and Value both match, or null when none does.
        /// </summary>
        public VMapItem GetVMapItem(int TagId, int Value)
        {
            for (int i = 0; i < VMapItems.Count; i++)
            {
                if (VMapItems[i].TagId == TagId && VMapItems[i].Value == Value)
                    return VMapItems[i];
            }

            return null;
        }

        /// <summary>
        /// The item gets a new Id from the counter, which replaces any Id it carried.
        /// </summary>
        public void AddVMapItem(VMapItem Item)
        {
            Item.Id = this.GetNextVMapId();
            VMapItems.Add(Item);

            IsChanged = true;
        }

        /// <summary>
        /// Replaces every item with the same Id and sets IsChanged only when there is a match.
        /// </summary>
        public void UpdateVMapItem(VMapItem Item)
        {
             for (int i = 0; i < VMapItems.Count; i++)
             {
                 if (VMapItems[i].Id == Item.Id)
                 {
                     VMapItems[i] = Item;
                     IsChanged = true;
                 }
             }
        }

        /// <summary>
        /// Removes all items with this Id and marks the configuration changed even when none
        /// matched.
        /// </summary>
        public void RemoveVMapItem(int Id)
        {
            VMapItems.RemoveAll
                (
                    delegate(VMapItem vmi)
                    {
                        if (vmi.Id == Id)
                            return true;
                        else
                            return false;
                    }
                );

                IsChanged = true;
        }

        public void RemoveVMapItems(List<int> IdList)
        {
            foreach (int id in IdList)
            {
                RemoveVMapItem(id);
            }
        } 

        public void RemoveAllVMapItems()
        {
            VMapItems.Clear();
            IsChanged = true;
        }
        #endregion

        #region Bit Map Functions

        /// <summary>
        /// Looks an item up by tag and bit position; returns the first match or null.
        /// </summary>
        public BitMapItem GetBitMapItem(int tagId, int position)
        {
            for (int i = 0; i < BitMapItems.Count; i++)
            {
                if (BitMapItems[i].TagId == tagId && BitMapItems[i].Position == position)
                    return BitMapItems[i];
            }

            return null;
        }

        /// <summary>
        /// Bit-map ids are Int16 values drawn from _NextBitMapItemId.
        /// </summary>
        public void AddBitMapItem(BitMapItem item)
        {
            item.Id = this.GetNextBitMapId();
            BitMapItems.Add(item);

            IsChanged = true;
        }

        public void UpdateBitMapItem(BitMapItem item)
        {
            for (int i = 0; i < BitMapItems.Count; i++)
            {
                if (BitMapItems[i].Id == item.Id)
                {
                    BitMapItems[i] = item;
                    IsChanged = true;
                }
            }
        }

        public void RemoveBitMapItem(int id)
        {
            BitMapItems.RemoveAll
                (
                    delegate(BitMapItem bmi)
                    {
                        if (bmi.Id == id)
                            return true;
                        else
                            return false;
                    }
                );

            IsChanged = true;
        }

        /// <summary>
        /// Takes Int16 ids, matching BitMapItem.Id; each one is removed in turn through
        /// RemoveBitMapItem.
        /// </summary>
        public void RemoveBitMapItems(List<Int16> idList)
        {
            foreach (Int16 id in idList)
            {
                RemoveBitMapItem(id);
            }
        }

        public void RemoveAllBitMapItems()
        {
            BitMapItems.Clear();
            IsChanged = true;
        }
        #endregion

        #region User Defined Registers
        /// <summary>
        /// Expressions are identified by RegAddress. Returns the first with this address, or null.
        /// </summary>
        public UserDefinedExpression GetUserExpressionByAddr(int addr)
        {
            var f = Expressions.Where(exp => exp.RegAddress == addr);
            return f.FirstOrDefault();
        }

        /// <summary>
        /// Appends without checking for an existing RegAddress, so callers check with
        /// GetUserExpressionByAddr first to avoid duplicates.
        /// </summary>
        public void AddUserExpression(UserDefinedExpression expr)
        {
            Expressions.Add(expr);
            IsChanged = true;
        }

        /// <summary>
        /// Only the Expression array of the first expression with a matching address is replaced;
        /// the object in the list is kept.
        /// </summary>
        public void UpdateUserExpression(UserDefinedExpression expr)
        {
            int count = Expressions.Count;
            for (int i = 0; i < count; i++)
            {
                if (Expressions[i].RegAddress == expr.RegAddress)
                {
                    Expressions[i].Expression = expr.Expression;
                    IsChanged = true;
                    return;
                }
            }
        }

        public void RemoveUserExpression(int addr)
        {
            Expressions.RemoveAll
                (
                    (o) => { if (o.RegAddress == addr) { return true; } return false; }
                );
            IsChanged = true;
        }

        public void RemoveUserExpressions(List<int> exprAddrToDel)
        {
            foreach(int id in exprAddrToDel)
            {
                RemoveUserExpression(id);
            }
        }

        public void RemoveAllUserExpressions()
        {
            Expressions.Clear();
            IsChanged = true;
        }
                
        /// <summary>
        /// An expression alternates operands and operators: even slots hold tag ids and odd slots
        /// hold operator codes 1–6. A zero ends the expression only in an odd slot. For example,
        /// [5, 3, 7, 0] is valid when tags 5 and 7 exist, while [0] or [5, 3, 0] is rejected
        /// because the zero is in an operand slot.
        /// </summary>
        public bool IsUserExpressionValid(UserDefinedExpression expr)
        {
            if (expr == null)
                return false;

            if (expr.Expression.Length == 0)
                return false;

            for (int i = 0; i < expr.Expression.Length; i++)
            {
                if (expr.Expression[i] == 0)
                {
                    if ((i % 2) != 0)
                        break;
                    else
                        return false;
                }

                if ((i % 2) == 0)
                {
                    // An operand is valid only if a tag with that id exists in Tags.
                    var f = Tags.Where(t => t.Id == expr.Expression[i]);
                    if (f.FirstOrDefault() == null)
                        return false; //tag not found
                }
                else
                {
                    // Operator codes follow the mapping in UserExpressionToString: 1 AND, 2 OR, 3
                    // *, 4 /, 5 +, 6 -.
                    if (expr.Expression[i] < 1 || expr.Expression[i] > 6)
                        return false; // bad operator
                }
            }

            return true;
        }

        /// <summary>
        /// Renders an expression for display up to its first zero. Tag ids become bracketed names
        /// and operator codes become symbols. With tag 5 named "Flow" and no tag 7, [5, 3, 7, 0]
        /// gives "[Flow] * [MISS TAG:7]". An operator code outside 1–6 throws.
        /// </summary>
        public string UserExpressionToString(UserDefinedExpression expr)
        {
            string str = "";
            for (int i = 0; i < expr.Expression.Length; i++)
            {
                if (expr.Expression[i] == 0)
                {
                    break;
                }

                if ((i % 2) == 0)
                {
                    var f = Tags.Where(t => t.Id == expr.Expression[i]);
                    TagConfig tc = f.FirstOrDefault();
                    if (tc == null)
                        str = str + "[MISS TAG:" + expr.Expression[i].ToString() + "]";
                    else 
                        str = str + "[" + tc.Name + "]";
                }
                else
                {
                    switch (expr.Expression[i])
                    {
                        case 1: str = str + " [AND] "; break;
                        case 2: str = str + " [OR] "; break;
                        case 3: str = str + " * "; break;
                        case 4: str = str + " / "; break;
                        case 5: str = str + " + "; break;
                        case 6: str = str + " - "; break;
                        default: throw new Exception("Error in expression data");
                    }
                }
            }
            return str;
        }
        #endregion

        /// <summary>
        /// Enum.Parse accepts either an enum member name or its numeric text, so values written
        /// either way load. Text that matches neither throws rather than falling back to the
        /// default.
        /// </summary>
        T GetEnumValue<T>(XElement rootElm, string name, T defaultValue)
        {
            var node = rootElm.Descendants(name).FirstOrDefault();
            if (node == null)
                return defaultValue;

            return (T)Enum.Parse(typeof(T), node.Value);
        }

        /// <summary>
        /// Like the other two helpers, it searches all descendants, not just direct children, and
        /// takes the first match in document order. A present but empty element returns "", not the
        /// default.
        /// </summary>
        string GetStringValue(XElement rootElm, string name, string defaultValue)
        {
            var node = rootElm.Descendants(name).FirstOrDefault();
            if (node == null)
                return defaultValue;

            return node.Value;
        }

        /// <summary>
        /// Convert.ChangeType turns the element text into T using the current culture. The default
        /// is returned only when the element is absent; text that cannot be converted throws.
        /// </summary>
        T GetNumberValue<T>(XElement rootElm, string name, T defaultValue)
        {
            var node = rootElm.Descendants(name).FirstOrDefault();
            if (node == null)
                return defaultValue;

            return (T)Convert.ChangeType(node.Value, typeof(T));
        }

        /// <summary>
        /// Returns one more than the highest non-negative VirtualRegisterOffset, 0 when there is
        /// none, or -1 when that value fails the range check. For example, a highest offset of 2998
        /// gives 2999, since 2999*2+46000 = 51998 is within range, while 2999 gives 3000, since
        /// 52000 &gt; 51999, so the result is -1.
        /// </summary>
        public int NextVirtualRegisterOffset
        {
            get
            {
                var f = _Tags;
                int nextValue = 0;
                foreach (var tag in f)
                {
                    // Negative offsets are skipped, so they never raise the next value.
                    if (tag.VirtualRegisterOffset < 0)
                        continue;
                    else if (tag.VirtualRegisterOffset >= nextValue)
                        nextValue = tag.VirtualRegisterOffset + 1;
                }
                if (nextValue * 2 + 46000 > 51999)
                    nextValue = -1;
                
                return nextValue;
            }
        }


        /// <summary>
        /// Like the other Find*NextId helpers, sets the counter to the largest existing Id plus
        /// one. An empty list gives 1, and ids 2, 7 and 4 give 8.
        /// </summary>
        private void FindBitMapNextId()
        {
            Int16 maxId = 0;

            for (int i = 0; i < _BitMap.Count; i++)
            {
                if (_BitMap[i].Id > maxId)
                    maxId = _BitMap[i].Id;
            }

            _NextBitMapItemId = (Int16)(maxId + 1);
        }

        private void FindVMapNextId()
        {
            int maxId = 0;

            for (int i = 0; i < _VMap.Count; i++)
            { 
                if( _VMap[i].Id > maxId )
                    maxId = _VMap[i].Id;
            }

            _NextVMapItemId = maxId+1;
        }

        /// <summary>
        /// Uses the Tags property rather than _Tags. Both refer to the same list, and the setter
        /// has already stored the new one by the time this runs.
        /// </summary>
        private void FindTagsNextId()
        {
            int maxId = 0;

            for (int i = 0; i < Tags.Count; i++)
            {
                if (Tags[i].Id > maxId)
                    maxId = Tags[i].Id;
            }

            _NextTagId = maxId + 1;
        }

        private void FindActionNextId()
        {
            int maxId = 0;

            for (int i = 0; i < Actions.Count; i++)
            {
                if (Actions[i].Id > maxId)
                    maxId = Actions[i].Id;
            }

            _NextActionId = maxId + 1;
        }

        private void FindContactsNextId()
        {
            int maxId = 0;

            for (int i = 0; i < Contacts.Count; i++)
            {
                if (Contacts[i].Id > maxId)
                    maxId = Contacts[i].Id;
            }

            _NextContactId = maxId + 1;
        }

        private void FindMessagesNextId()
        {
            int maxId = 0;

            for (int i = 0; i < Messages.Count; i++)
            {
                if (Messages[i].Id > maxId)
                    maxId = Messages[i].Id;
            }

            _NextMsgId = maxId + 1;
        }

        /// <summary>
        /// Returns false when any tag other than TagId already has this exact name; the comparison
        /// is case-sensitive. Passing the id of the tag being edited lets it keep its own name.
        /// </summary>
        public bool IsTagNameUnique(string TagName, int TagId)
        {
            if (Tags.Count <= 0)
                return true;

            foreach (TagConfig tc in Tags)
            {
                if (tc.Name == TagName && tc.Id != TagId)
                    return false; 
            }

            return true;
        }

        /// <summary>
        /// Returns the current counter and then advances it, so consecutive calls give 1, 2, 3 and
        /// so on from a fresh configuration. The other GetNext*Id methods work the same way.
        /// </summary>
        public int GetNextActionId()
        {
            int NextAcionId = this._NextActionId;
            this._NextActionId++;

            return NextAcionId;
        }

        public int GetNextTagId()
        {
            int NextTagId = this._NextTagId;
            this._NextTagId++;

            return NextTagId;
        }

        public int GetNextContactId()
        {
            int NextContactId = this._NextContactId;
            this._NextContactId++;

            return NextContactId;
        }

        public int GetNextMessageId()
        {
            int NextMessageId = this._NextMsgId;
            this._NextMsgId++;

            return NextMessageId;
        }

        public int GetNextVMapId()
        {
            int NextVMapId = this._NextVMapItemId;
            this._NextVMapItemId++;

            return NextVMapId;
        }

        public Int16 GetNextBitMapId()
        {
            Int16 nextBitMapId = this._NextBitMapItemId;
            this._NextBitMapItemId++;

            return nextBitMapId;
        }

        /// <summary>
        /// Linear search by Id; returns null when the list is null or no tag matches.
        /// </summary>
        public TagConfig GetTagConfigByTagId(int TagId)
        {
            if (Tags == null)
                return null;

            foreach (TagConfig TagCfg in Tags)
            {
                if (TagCfg.Id == TagId)
                    return TagCfg;
            }

            return null;
        }

        /// <summary>
        /// Collects each tag whose alarm contact lists mention this contact. A tag appears once
        /// even if the contact is listed under several alarm conditions.
        /// </summary>
        public List<TagConfig> RelatedTagsForContact(int ContactId)
        {
            List<TagConfig> RTags = new List<TagConfig>();
            foreach (TagConfig tc in this.Tags)
                foreach (List<int> contlist in tc.AlarmCfg.Contacts.Values)
                    foreach (int id in contlist)
                        if (ContactId == id)
                            if (!RTags.Contains(tc))
                                RTags.Add(tc);

            return RTags;
        }

        /// <summary>
        /// Same as RelatedTagsForContact but matches any id in the given list, again adding each
        /// tag at most once.
        /// </summary>
        public List<TagConfig> RelatedTagsForContacts(List<int> ContactIdList)
        {
            List<TagConfig> RTags = new List<TagConfig>();
            foreach (TagConfig tc in this.Tags)
                foreach (List<int> contlist in tc.AlarmCfg.Contacts.Values)
                    foreach (int id in contlist)
                        if (ContactIdList.Contains(id))
                            if (!RTags.Contains(tc))
                                RTags.Add(tc);

            return RTags;
        }
        /// <summary>
        /// List.Contains uses ContactInfo's equality, not a comparison of Id values.
        /// </summary>
        public bool IsContactExists(ContactInfo Contact)
        {
            return this.Contacts.Contains(Contact);
        }

        /// <summary>
        /// Linear search by message Id; returns null when Messages is null or no message matches.
        /// </summary>
        public MessageInfo GetMessageByMsgId(int MsgId)
        {
            if (this.Messages == null)
                return null;

            foreach (MessageInfo mi in Messages)
            {
                if (mi.Id == MsgId)
                    return mi;
            }

            return null;
        }

        /// <summary>
        /// Sensor tracking is enabled for the same three hardware IDs that get the larger tag and
        /// action limits.
        /// </summary>
        public bool HasSensor
        {
            get
            {
                return (TargetDevice == HardwareId.FX30 || TargetDevice == HardwareId.CloudgateMini || TargetDevice == HardwareId.CELIA);
            }
        }

        /// <summary>
        /// Keeps the Sensors keys equal to the set of mbRtu values used by the tags. The adding
        /// pass gives each new RTU type 0, and the removing pass drops RTUs that no tag uses. For
        /// example, tags with RTUs 1, 1 and 3 and sensors {1:2, 5:1} give {1:2, 3:0}. On hardware
        /// without sensors, nothing is done.
        /// </summary>
        public void RefreshSensors(bool doAdd=true, bool doRemove=true)
        {
            if (HasSensor == false)
            {
                return;
            }
            if (doAdd == true)
            { 
                //add new sensors
                foreach (TagConfig tag in _Tags)
                {
                    // The RTU is read as a byte and widened to an int key, so sensor keys fall in
                    // the range 0–255.
                    int rtu = tag.mbRtu;
                    if (!_Sensors.ContainsKey(rtu))
                    {
                        _Sensors.Add(rtu, 0);
                    }
                }
            }

            if (doRemove == true)
            {  
                // remove non-used sensors
                var toRemove = new List<int>();
                // Keys are collected first and removed in a second loop, because removing from a
                // Dictionary while enumerating its Keys throws.
                foreach (int rtu in _Sensors.Keys)
                {
                    if (!_Tags.Exists(x => x.mbRtu == rtu))
                    {
                        toRemove.Add(rtu);
                    }
                }
                foreach (int rtu in toRemove)
                {
                    _Sensors.Remove(rtu);
                }
            }
        }

        /// <summary>
        /// Only sets the type of an RTU that already has a key, so this never creates a sensor
        /// entry.
        /// </summary>
        public void UpdateSensor(int rtu, SensorType type)
        {
            if (_Sensors.ContainsKey(rtu))
            {
                _Sensors[rtu] = (int)type;
            }
        }
    }
}
