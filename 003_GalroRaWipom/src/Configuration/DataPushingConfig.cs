/*
 * Holds the HTTP and MQTT data pushing settings and converts them to and from the device's
 * variable-length binary record. Parse and ToArray walk the same field sequence with a running
 * index. They use the private helpers for big-endian 32-bit numbers and one-byte-length strings;
 * only the post template carries a two-byte length. CalcProfile picks a profile from a URL for
 * project files that lack one, and PostDataFormat maps DataFormat to and from text names. A field
 * added, removed or reordered must change in Parse and ToArray together.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.Wipom.Configuration
{
    /// <summary>
    /// Data pushing (HTTP/MQTT) settings.
    /// Layout: [version][enabled u8][profile u8][format u8][period s u32 BE][offset u32 BE]
    /// [url1][url2][login][password][http method][header count u8]{[key][value]}
    /// [template length u16 BE][template]
    /// [keep-alive u32 BE][reconnect u32 BE][keep connection u8][client id][topic]
    /// [use 2nd MQTT u8][login2][password2][keep-alive2 u32 BE][reconnect2 u32 BE][keep connection2 u8]
    /// [client id2][topic2][app key][app key2]; each string without a stated length is [length u8][ASCII].
    /// </summary>
    public class DataPushingConfig
    {
        public bool IsEnabled = false;
        public string Url1 = "";
        public string Url2 = "";
        public DataPushingProfile.Id Profile = DataPushingProfile.Id.WIPOM_JSON_HTTP;
        /// <summary>
        /// Seconds, stored as a big-endian u32 in the record; 3600 is written as 00 00 0E 10.
        /// </summary>
        public int Period = 3600;
        public int Offset = 0;
        public string Login = "";
        public string Password = "";
        public DataPushingFormat DataFormat = DataPushingFormat.Json;
        public int MqttKeepAlivePeriod = 60;
        public int MqttReConnectPeriod = 60;
        public bool MqttKeepConnection = true;
        public string HttpMethod = "POST";
        public Dictionary<string, string> HttpHeaders = new Dictionary<string, string>();
        public string PostDataTemplate = "";
        public string ClientID = "";
        public string Topic = "";
        public bool Use2ndMqtt = false;
        public string Login2 = "";
        public string Password2 = "";
        public int MqttKeepAlivePeriod2 = 60;
        public int MqttReConnectPeriod2 = 60;
        public bool MqttKeepConnection2 = true;
        public string ClientID2 = "";
        public string Topic2 = "";
        public string WipomAppKey = "";
        public string WipomAppKey2 = "";

        /// <summary>
        /// The post data format as the HTTP settings name it: "TEXT" for DataPushingFormat.Text,
        /// "JSON" otherwise.
        /// </summary>
        public string PostDataFormat
        {
            // Only the exact upper-case "TEXT" selects Text when set, so "text" or any other
            // string gives Json.
            get { return DataFormat == DataPushingFormat.Text ? "TEXT" : "JSON"; }
            set { DataFormat = value == "TEXT" ? DataPushingFormat.Text : DataPushingFormat.Json; }
        }

        /// <summary>
        /// The profile of a project file saved before profiles existed, from its URL: the fixed
        /// addresses of the GalroRa profiles (as the client's data pushing pages set them), else
        /// a custom MQTT or HTTP profile by scheme. An empty URL gives the default profile.
        /// </summary>
        public static DataPushingProfile.Id CalcProfile(string url)
        {
            string u = (url ?? "").Trim().ToLower();
            if (u == "")
                return DataPushingProfile.Id.WIPOM_JSON_HTTP;

            bool isMqtt = u.StartsWith("mqtt");
            if (u.Contains("10.11.0.2"))
                return isMqtt ? DataPushingProfile.Id.GalroRa_MQTT_OVER_OPENVPN : DataPushingProfile.Id.GalroRa_OVER_OPENVPN;
            if (u.Contains("mqtt-broker.example"))
                return DataPushingProfile.Id.GalroRa_MQTT;
            if (u.Contains("pushserver.example"))
                return u.StartsWith("https") ? DataPushingProfile.Id.GalroRa_HTTPS : DataPushingProfile.Id.GalroRa_HTTP;

            return isMqtt ? DataPushingProfile.Id.MQTT_CUSTOM : DataPushingProfile.Id.HTTP_CUSTOM;
        }

        public void Print(string label)
        {
            // Debug.WriteLine is a DEBUG-only call, so release builds print nothing. Only the main
            // fields are shown, not credentials, headers or the MQTT settings.
            Debug.WriteLine($"DataPushingConfig [{label}]: Enabled={IsEnabled} Profile={Profile} Url1={Url1} Url2={Url2} Period={Period} Offset={Offset} Format={DataFormat}");
        }

        /// <summary>
        /// A single cursor, Index, advances through every field; ReadInt32 and ReadString move it
        /// by ref. The single-byte fields are read by direct indexing, so a record that ends early
        /// throws IndexOutOfRangeException at the first such read past its end.
        /// </summary>
        public void Parse(byte[] RawData, int Offset, HardwareId hwId, int firmwareVersion)
        {
            int Index = Offset;

            // The version byte is skipped.
            byte recordVersion = RawData[Index++];

            IsEnabled = RawData[Index++] != 0;
            // A cast from byte to an enum accepts any value, so an unknown profile or format
            // number is kept as an unnamed enum value rather than rejected.
            Profile = (DataPushingProfile.Id)RawData[Index++];
            DataFormat = (DataPushingFormat)RawData[Index++];
            Period = ReadInt32(RawData, ref Index);
            this.Offset = ReadInt32(RawData, ref Index);
            Url1 = ReadString(RawData, ref Index);
            Url2 = ReadString(RawData, ref Index);
            Login = ReadString(RawData, ref Index);
            Password = ReadString(RawData, ref Index);
            HttpMethod = ReadString(RawData, ref Index);

            // A new dictionary drops headers left from an earlier Parse. If a key repeats in the
            // record, the indexer lets the later value win.
            HttpHeaders = new Dictionary<string, string>();
            int headerCount = RawData[Index++];
            for (int i = 0; i < headerCount; i++)
            {
                string key = ReadString(RawData, ref Index);
                HttpHeaders[key] = ReadString(RawData, ref Index);
            }

            // A two-byte big-endian length, so the template may exceed 255 bytes: 0x01 0x2C gives
            // 300.
            int len = (RawData[Index] << 8) | RawData[Index + 1];
            Index += 2;
            PostDataTemplate = Utils.GetString(RawData, Index, len);
            Index += len;

            MqttKeepAlivePeriod = ReadInt32(RawData, ref Index);
            MqttReConnectPeriod = ReadInt32(RawData, ref Index);
            MqttKeepConnection = RawData[Index++] != 0;
            ClientID = ReadString(RawData, ref Index);
            Topic = ReadString(RawData, ref Index);

            // The second MQTT block repeats the first one's login, timing and client fields, but
            // without a URL of its own.
            Use2ndMqtt = RawData[Index++] != 0;
            Login2 = ReadString(RawData, ref Index);
            Password2 = ReadString(RawData, ref Index);
            MqttKeepAlivePeriod2 = ReadInt32(RawData, ref Index);
            MqttReConnectPeriod2 = ReadInt32(RawData, ref Index);
            MqttKeepConnection2 = RawData[Index++] != 0;
            ClientID2 = ReadString(RawData, ref Index);
            Topic2 = ReadString(RawData, ref Index);

            WipomAppKey = ReadString(RawData, ref Index);
            WipomAppKey2 = ReadString(RawData, ref Index);
        }

        public byte[] ToArray(HardwareId hwId, int firmwareVersion)
        {
            List<byte> TmpData = new List<byte>();

            // Parse skips this version byte, so it is not checked when read back.
            TmpData.Add(Limits.WRTU_PUSHDATA_CFG_VER10);
            TmpData.Add((byte)(IsEnabled ? 1 : 0));
            TmpData.Add((byte)Profile);
            TmpData.Add((byte)DataFormat);
            AddInt32(TmpData, Period);
            AddInt32(TmpData, Offset);
            AddString(TmpData, Url1);
            AddString(TmpData, Url2);
            AddString(TmpData, Login);
            AddString(TmpData, Password);
            AddString(TmpData, HttpMethod);

            // A single count byte, so the record holds at most 255 headers. Parse then reads
            // exactly that many key and value strings.
            TmpData.Add((byte)HttpHeaders.Count);
            foreach (var header in HttpHeaders)
            {
                AddString(TmpData, header.Key);
                AddString(TmpData, header.Value);
            }

            // The template length in characters, high byte first, matching the u16 that Parse
            // reads before the template.
            TmpData.Add((byte)(PostDataTemplate.Length >> 8));
            TmpData.Add((byte)PostDataTemplate.Length);
            Utils.AddStringToBytesList(PostDataTemplate, TmpData, PostDataTemplate.Length);

            AddInt32(TmpData, MqttKeepAlivePeriod);
            AddInt32(TmpData, MqttReConnectPeriod);
            TmpData.Add((byte)(MqttKeepConnection ? 1 : 0));
            AddString(TmpData, ClientID);
            AddString(TmpData, Topic);

            TmpData.Add((byte)(Use2ndMqtt ? 1 : 0));
            AddString(TmpData, Login2);
            AddString(TmpData, Password2);
            AddInt32(TmpData, MqttKeepAlivePeriod2);
            AddInt32(TmpData, MqttReConnectPeriod2);
            TmpData.Add((byte)(MqttKeepConnection2 ? 1 : 0));
            AddString(TmpData, ClientID2);
            AddString(TmpData, Topic2);

            AddString(TmpData, WipomAppKey);
            AddString(TmpData, WipomAppKey2);

            return TmpData.ToArray();
        }

        /// <summary>
        /// Big-endian, most significant byte first: 60 becomes 00 00 00 3C.
        /// </summary>
        static void AddInt32(List<byte> dest, int value)
        {
            dest.Add((byte)(value >> 24));
            dest.Add((byte)(value >> 16));
            dest.Add((byte)(value >> 8));
            dest.Add((byte)value);
        }

        static int ReadInt32(byte[] data, ref int index)
        {
            // The shift by 24 can set the sign bit, so bytes FF FF FF FF come back as -1. A
            // negative value written by AddInt32 therefore reads back unchanged.
            int value = (data[index] << 24) | (data[index + 1] << 16) | (data[index + 2] << 8) | data[index + 3];
            index += 4;
            return value;
        }

        /// <summary>
        /// A string as [length u8][ASCII]; a null string is written empty.
        /// </summary>
        static void AddString(List<byte> dest, string value)
        {
            // The length goes into one byte, so strings longer than 255 characters do not fit this
            // format. For example, "POST" is written as 04 followed by its four characters.
            int len = value == null ? 0 : value.Length;
            dest.Add((byte)len);
            Utils.AddStringToBytesList(value, dest, len);
        }

        static string ReadString(byte[] data, ref int index)
        {
            // Reads the length byte, then that many bytes, and leaves index just past them, so the
            // next field starts there.
            int len = data[index++];
            string value = Utils.GetString(data, index, len);
            index += len;
            return value;
        }
    }
}
