/*
 * Wraps the WIPOM device operations in calls over the MODBUS client: reading and clearing the data
 * log, reading live tag values, reading and editing tag, sensor and action configuration, reading
 * and writing I/O registers, setting the light level and reading device information. Nearly every
 * method follows the same steps: check `_ModbusClient`, build a command through `Protocol`, run it
 * with `ExecuteCommand`, pass the response to `ThrowExceptionIfErrorCode`, then parse the payload
 * from offset 3. Bytes 1 and 2 of every response hold a big-endian error code, and a few methods
 * handle particular codes themselves instead of raising them. Several parsers pick a command and
 * byte layout from `_HardwareId`, and the configuration readers raise `OnConfigOperationProgress`
 * events. Log reading relies on call order: `InitLogReading2` prepares the device, then
 * `ReadLogRecords` is called repeatedly on the same object.
 */
using GalroRa.Modbus;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;
using System;
using System.Collections.Generic;

namespace GalroRa.Wipom
{
    public partial class WipomDevice : IDisposable
    {
        #region DataLogging APIs
        /// <summary>
        /// Prepare device for reading log data
        /// </summary>
        /// <param name="options">Specifies the parameters for reading Logged Data.</param>
        /// <param name="emptyLog">If this argument is true when the function returns it means that there are no log records.</param>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="ModbusExceptionException"></exception>
        /// <exception cref="WipomException"></exception>
        /// <exception cref="SocketException"></exception>
        /// <remarks>Use ReadLogRecords() on the same device object after this function returns to read records from the log</remarks>
        public void InitLogReading2(ReadLoggedDataOptions options, out bool emptyLog)
        {
            byte[] cmd;
            byte[] resp;
            int errorCode;
            // The timeout is saved here so the finally block can put it back even when the command
            // throws.
            int savedReadTimeout = 0;

            // The out flag is set before any check can throw, so it always has a defined value.
            emptyLog = false;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            cmd = Protocol.BuildInitLogReading2Cmd(options);

            // The read timeout is raised to 60000 for this one command and restored in the finally
            // block, so later commands run with the caller's own timeout.
            savedReadTimeout = _ModbusClient.ReadTimeout;
            _ModbusClient.ReadTimeout = 60000;
            try
            {
                _ModbusClient.ExecuteCommand(cmd, out resp);
                // The error code is read big-endian from bytes 1 and 2. For example, resp[1] =
                // 0x03 and resp[2] = 0xF5 give 3 * 256 + 245 = 1013.
                errorCode = (resp[1] << 8 | resp[2]);
                // Code 1013 is treated as an empty log. The method returns before
                // `ThrowExceptionIfErrorCode`, so this code never becomes an exception, and the
                // finally block still restores the timeout.
                if (errorCode == 1013)
                {
                    emptyLog = true;
                    return;
                }

                ThrowExceptionIfErrorCode(resp);
            }
            finally
            {
                // The restore is guarded by a null check because the finally block runs on every
                // exit path.
                if (_ModbusClient != null)
                {
                    _ModbusClient.ReadTimeout = savedReadTimeout;
                }
            }
        }

        /// <summary>
        /// Read records from the device log 
        /// </summary>
        /// <param name="Records"></param>
        /// <param name="eof"></param>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="ModbusExceptionException"></exception>
        /// <exception cref="WipomException"></exception>
        /// <exception cref="SocketException"></exception>
        public void ReadLogRecords(List<LogRecord> Records, out bool eof)
        {
            byte[] cmd;
            byte[] resp;
            int errorCode;
            int count;
            int i;
            int sensorCount;
            int RecordSize;
            int savedReadTimeOut;

            // The caller's list is emptied first, so records from an earlier batch never stay
            // mixed with this one.
            Records.Clear();
            eof = false;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            cmd = Protocol.BuildReadLogRecordsCmd();

            // E46405456 / DE46830 - The Gigacloud v30500097 seems to return 1015 error when
            // an attempt is made to read lot records while it read from external flash.
            // This only happens the first time the command is issued.
            // Retry here to remedy this problem
            do
            {
                // The timeout is saved, raised to 30000 and restored around each attempt, so every
                // retry gets the longer timeout and the client goes back to its own value between
                // attempts.
                savedReadTimeOut = _ModbusClient.ReadTimeout;
                _ModbusClient.ReadTimeout = 30000;
                try
                {
                    _ModbusClient.ExecuteCommand(cmd, out resp);
                }
                finally
                {
                    _ModbusClient.ReadTimeout = savedReadTimeOut;
                }

                // The loop repeats the command while the code is 1015 and has no attempt limit. It
                // ends only on another code or when `ExecuteCommand` throws.
                errorCode = (resp[1] << 8 | resp[2]);
            }
            while (errorCode == 1015);

            // Code 1013 marks end of file but does not stop parsing. The record count and any
            // records in the same response are still read, so a final partial batch arrives
            // together with eof = true.
            if (errorCode == 1013)
            {
                eof = true;
            }
            else
            {
                ThrowExceptionIfErrorCode(resp);
            }

            // The record count is one byte, so a single response holds at most 255 records.
            count = resp[3];

            // No data returned!?
            if (count == 0)
            {
                // A zero count also ends the log, whatever the error code was.
                eof = true;
                return;
            }

            // Byte 4 holds the sensor count, and the records follow from byte 5.
            i = 4;
            sensorCount = resp[i++];
            // Every record is assumed to be the same size, derived from what is left of the
            // response. For example, a 45-byte response with 4 records gives (45 - 5) / 4 = 10
            // bytes each. Integer division drops any leftover bytes.
            RecordSize = (resp.Length - i) / count;

            while (count-- > 0)
            {
                LogRecord lr = new LogRecord();
                // Each record is decoded in place at offset i. The sensor count, hardware ID and
                // firmware version are passed on so `Parse` can choose the record layout.
                lr.Parse(resp, i, sensorCount, _HardwareId, _FirmwareVersionNumber);
                Records.Add(lr);
                i += RecordSize;
            }
        }

        /// <summary>
        /// Delete the logged data
        /// </summary>
        /// <remarks>If there are new log records that were received after InitLogReading2() wass called, the Clear command will fail.</remarks>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="ModbusExceptionException"></exception>
        /// <exception cref="WipomException"></exception>
        /// <exception cref="SocketException"></exception>
        public void ClearLoggedData()
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // This command runs with the client's normal timeout, unlike the two log-reading
            // commands above.
            cmd = Protocol.BuildClearLoggedDataCmd();
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);
        }
        #endregion

        #region Live Value APIs

        public TagValueInfo ReadTagValue(int tagId)
        {
            byte[] cmd;
            byte[] resp;
            TagValueInfo tvi = new TagValueInfo();
            // State defaults to 2 and becomes 1 only when the device answers with code 905. The
            // state is never read from the response bytes here.
            int stateLen = 2;
            int errorCode;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            cmd = Protocol.BuildReadTagValueCmd(tagId);
            _ModbusClient.ExecuteCommand(cmd, out resp);

            errorCode = (resp[1] << 8 | resp[2]);

            // Code 905 is accepted as a valid answer that only changes the reported state. Every
            // other code goes to `ThrowExceptionIfErrorCode`.
            if ((errorCode == 905))
            {
                stateLen = 1;
            }
            else
            {
                ThrowExceptionIfErrorCode(resp);
            }


            #region Parse RespPdu
            // The four raw-value bytes start right after the error code and are followed by the
            // four calculated-value bytes.
            int index = 3;
            tvi.State = stateLen;
            tvi.Id = tagId;

            // Raw value bytes are in big-endian
            byte[] tmpBytes = new byte[4];

            // The bytes are copied in reverse into a little-endian buffer so
            // `BitConverter.ToSingle` reads the big-endian wire value correctly on a little-endian
            // host. For example, wire bytes 3F 80 00 00 become buffer 00 00 80 3F, which reads as
            // 1.0f.
            tmpBytes[3] = resp[index++];
            tmpBytes[2] = resp[index++];
            tmpBytes[1] = resp[index++];
            tmpBytes[0] = resp[index++];

            // The unsigned value is put together by shifts, so it follows the wire order on any
            // host. In the example above it comes to 0x3F800000.
            tvi.RawValueAsUInt = 0;
            tvi.RawValueAsUInt |= (uint)(tmpBytes[3]) << 3 * 8;
            tvi.RawValueAsUInt |= (uint)(tmpBytes[2]) << 2 * 8;
            tvi.RawValueAsUInt |= (uint)(tmpBytes[1]) << 1 * 8;
            tvi.RawValueAsUInt |= (uint)(tmpBytes[0]);

            tvi.RawValueAsFloat = BitConverter.ToSingle(tmpBytes, 0);
            // The cast reinterprets the same 32 bits in the default unchecked context, so
            // 0xFFFFFFFF becomes -1.
            tvi.RawValueAsInt = (int)tvi.RawValueAsUInt;
            // The calculated value is read straight from the response in host byte order, without
            // the reversal used for the raw value.
            tvi.CalcValueAsFloat = BitConverter.ToSingle(resp, index);
            index += 4;
            #endregion

            return tvi;
        }

        public TagValueInfo ReadTagValueV2(int tagId)
        {
            byte[] cmd;
            byte[] resp;
            TagValueInfo tvi = new TagValueInfo();

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            cmd = Protocol.BuildReadTagValueV2Cmd(tagId);
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);

            #region Parse Resp
            int index = 3;

            // Unlike `ReadTagValue`, the V2 response carries the state as a real byte at offset 3.
            tvi.State = resp[index++];

            tvi.Id = tagId;
            // The four-byte big-endian ID from the response is OR-ed onto the requested ID. The
            // result equals tagId only when the device echoes the same ID.
            tvi.Id |= (resp[index++] << (3 * 8) | resp[index++] << (2 * 8) | resp[index++] << (1 * 8) | resp[index++]);

            // Raw value bytes are in big-endian
            byte[] tmpBytes = new byte[4];

            // As in `ReadTagValue`, the big-endian raw bytes are reversed into a little-endian
            // buffer for `BitConverter`.
            tmpBytes[3] = resp[index++];
            tmpBytes[2] = resp[index++];
            tmpBytes[1] = resp[index++];
            tmpBytes[0] = resp[index++];

            tvi.RawValueAsUInt = 0;
            tvi.RawValueAsUInt |= (uint)(tmpBytes[3]) << 3 * 8;
            tvi.RawValueAsUInt |= (uint)(tmpBytes[2]) << 2 * 8;
            tvi.RawValueAsUInt |= (uint)(tmpBytes[1]) << 1 * 8;
            tvi.RawValueAsUInt |= (uint)(tmpBytes[0]);

            tvi.RawValueAsFloat = BitConverter.ToSingle(tmpBytes, 0);
            tvi.RawValueAsInt = (int)tvi.RawValueAsUInt;
            // The calculated float is again read in host order, directly from the response.
            tvi.CalcValueAsFloat = BitConverter.ToSingle(resp, index);
            index += 4;
            #endregion

            return tvi;
        }

        public List<TagValueInfo> ReadAllTagValues()
        {
            byte[] cmd;
            byte[] resp;
            // The count starts at zero because the two-byte branch below builds it with OR
            // operations.
            int count = 0;
            List<TagValueInfo> tviList = new List<TagValueInfo>();

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // Starting with firmware version 5.23, FX30 Format 4X Modbus decoder 
            // changed the length of Tag State. This change also applies to other hardware families as well.
            // Although this change works for the FX30, for Cloudgate and other hardware families,
            // the response frame doesn't always follow the same format. The alternative to change
            // the response length at the same firmware version to take care of FX30, 
            // doesn't work also due to E43180475. So in that ticket to take care of ALL cases, 
            // a new command code to execcute ReadAllTagValues is considered here (IS does not have the ticket)

            // Check this ticket for more information - E45671769

            if (
              (_HardwareId == HardwareId.FX30) ||
              (_HardwareId == HardwareId.CELIA) ||
              (_HardwareId == HardwareId.CloudgateMini) ||
              (_HardwareId == HardwareId.MCAM_M7) ||
              (_HardwareId == HardwareId.MCAM_PICO) ||
              (_HardwareId == HardwareId.Prometheus) ||
              (_HardwareId == HardwareId.CloudGateProbe) ||
              (_HardwareId == HardwareId.MCAM_M7_DIN)
            )
            {
                // These eight hardware IDs use the V2 command. The same eight are tested again
                // below to choose the response layout, so all the lists must keep the same members
                // or the parser will misread the frame.
                cmd = Protocol.BuildReadAllTagValuesV2Cmd();
            }
            else
            {
                // All other hardware keeps the original command and its one-byte count, two-byte
                // raw value layout.
                cmd = Protocol.BuildReadAllTagValuesCmd();
            }

            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);

            #region Parse RespPdu For All Tags
            int index = 3;

            if (
              (_HardwareId == HardwareId.FX30) || 
              (_HardwareId == HardwareId.CELIA) || 
              (_HardwareId == HardwareId.CloudgateMini) ||
              (_HardwareId == HardwareId.MCAM_M7) ||
              (_HardwareId == HardwareId.MCAM_PICO) ||
              (_HardwareId == HardwareId.Prometheus) ||
              (_HardwareId == HardwareId.CloudGateProbe) ||
              (_HardwareId == HardwareId.MCAM_M7_DIN)
            )
            {
                // Count of tags following is in two bytes 
                int resvd = resp[index++];

                // added for fx30 using the alternate format
                count |= resp[index++] << 8;
                // A reserved byte is skipped and the count is read big-endian. For example, 0x01
                // 0x2C gives 300.
                count |= resp[index++];
            }
            else
            {
                // Count of tags enabled is in the first byte after the modbus frame header
                count = resp[index++];
            }

            // Each V2 entry is 13 bytes: state (1), ID (4), raw (4) and calculated (4). A legacy
            // entry is 11 bytes because its raw value takes only 2. The offset advances only
            // through index, so the layout choice must match the command that was sent.
            for (int i = 0; i < count; i++)
            {
                TagValueInfo tvi = new TagValueInfo();
                // Each entry carries its own state byte and big-endian ID, so the list order
                // follows the device response.
                tvi.State = resp[index++];
                // 18-oct-16: We updated the format of EDNP4X tags, so the tag number is on 4 bytes instead of 
                tvi.Id = ((resp[index++]) << (3 * 8)) | ((resp[index++]) << (2 * 8)) | ((resp[index++]) << 8) | (resp[index++]);

                tvi.RawValueAsUInt = 0;

                // starting with firmware version 5.23, FX30 Format 4X Modbus decoder 
                // changed the length of Tag State. This change also applies to other hardware families as well.
                // Because of this any tag after the tag with an invalid value has shifted placed

                if ((_HardwareId == HardwareId.FX30) || (_HardwareId == HardwareId.CELIA) || 
                    (_HardwareId == HardwareId.CloudgateMini) || (_HardwareId == HardwareId.MCAM_M7) ||
                    (_HardwareId == HardwareId.MCAM_PICO) ||
                    (_HardwareId == HardwareId.Prometheus) ||
                    (_HardwareId == HardwareId.CloudGateProbe) ||
                    (_HardwareId == HardwareId.MCAM_M7_DIN)
                )
                {
                    // A four-byte raw value is reversed into a little-endian buffer, the same way
                    // as in the single-tag readers.
                    byte[] tmpBytes = new byte[4];

                    tmpBytes[3] = resp[index++];
                    tmpBytes[2] = resp[index++];
                    tmpBytes[1] = resp[index++];
                    tmpBytes[0] = resp[index++];

                    tvi.RawValueAsUInt |= (uint)(tmpBytes[3]) << 3 * 8;
                    tvi.RawValueAsUInt |= (uint)(tmpBytes[2]) << 2 * 8;
                    tvi.RawValueAsUInt |= (uint)(tmpBytes[1]) << 1 * 8;
                    tvi.RawValueAsUInt |= tmpBytes[0];

                    tvi.RawValueAsFloat = BitConverter.ToSingle(tmpBytes, 0);
                }
                else
                {
                    // A legacy raw value is two big-endian bytes: 0x01 0x02 gives 258. Its float
                    // view is set to 0 because 16 bits cannot be read as a float here.
                    tvi.RawValueAsUInt |= (uint)(resp[index++]) << 8;
                    tvi.RawValueAsUInt |= (resp[index++]);

                    tvi.RawValueAsFloat = 0;
                }

                // Reinterpreting the bits in the default unchecked context turns values above
                // int.MaxValue into negative numbers.
                tvi.RawValueAsInt = (int)tvi.RawValueAsUInt;
                // The calculated value is taken in host order, and the four added to the index
                // move to the next entry.
                tvi.CalcValueAsFloat = BitConverter.ToSingle(resp, index);
                index += 4;
                tviList.Add(tvi);
            }
            #endregion

            return tviList;
        }

        /// <summary>
        /// Returns values of the requested tags.
        /// </summary>
        /// <param name="tagIdList"></param>
        /// <returns></returns>
        public List<TagValueInfo> ReadValuesForTags(List<int> tagIdList)
        {
            byte[] cmd;
            byte[] resp;
            List<TagValueInfo> tviList = new List<TagValueInfo>();

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // Check this ticket for more information (same as read all)- E45671769
            cmd = Protocol.BuildReadValuesForTagsCmd(tagIdList);

            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);

            #region Parse RespPdu For tags
            // Payload layout: one reserved byte, a two-byte big-endian count, then one 9-byte
            // entry per tag made of state (1), raw value (4) and calculated value (4).
            int index = 3;

            // Skip "reserved" byte
            index++;


            // Count of tags following is in two bytes 
            int count = 0;
            count |= (resp[index++]) << 8;
            count |= resp[index++];

            for (int i = 0; i < count; i++)
            {
                TagValueInfo tvi = new TagValueInfo();
                // Entries carry no tag ID, so IDs are assigned by position from the request. This
                // relies on the device answering in request order. A count larger than the list
                // makes the indexer throw `ArgumentOutOfRangeException`.
                tvi.Id = (tagIdList[i]);
                tvi.State = resp[index++];

                // Starting with firmware version 5.23, FX30 Format 4X Modbus decoder 
                // changed the length of Tag State. This change also applies to other hardware families as well.
                // Because of this any tag after the tag with an invalid value has shifted placed

                byte[] tmpBytes = new byte[4];

                // The big-endian raw bytes are reversed for `BitConverter`, as in the other tag
                // readers.
                tmpBytes[3] = resp[index++];
                tmpBytes[2] = resp[index++];
                tmpBytes[1] = resp[index++];
                tmpBytes[0] = resp[index++];

                tvi.RawValueAsUInt = 0;
                tvi.RawValueAsUInt |= (uint)(tmpBytes[3]) << 3 * 8;
                tvi.RawValueAsUInt |= (uint)(tmpBytes[2]) << 2 * 8;
                tvi.RawValueAsUInt |= (uint)(tmpBytes[1]) << 1 * 8;
                tvi.RawValueAsUInt |= tmpBytes[0];

                tvi.RawValueAsFloat = BitConverter.ToSingle(tmpBytes, 0);

                tvi.RawValueAsInt = (int)tvi.RawValueAsUInt;
                // The calculated float is read in host byte order.
                tvi.CalcValueAsFloat = BitConverter.ToSingle(resp, index);
                index += 4;
                tviList.Add(tvi);
            }
            #endregion

            return tviList;
        }
        #endregion

        #region Tag Cfg APIs

        public List<TagConfig> ReadTags()
        {
            byte[] cmd;
            byte[] resp;
            int count;
            List<TagConfig> tags = new List<TagConfig>();

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // The first progress event has no counts because the total is not known until the tag
            // list arrives.
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadTags, OperationState.InProgress));

            // Starting with firmware version 5.23, FX30 Format 4X Modbus decoder 
            // changed the length of Tag State. This change also applies to other hardware families as well.
            // Although this change works for the FX30, for Cloudgate and other hardware families,
            // the response frame doesn't always follow the same format. The alternative to change
            // the response length at the same firmware version to take care of FX30, 
            // doesn't work also due to E43180475. So in that ticket to take care of ALL cases, 
            // a new command code to read tags In WIPOM v2 format  is considered here (IS does not have the ticket)

            // Check this ticket for more information - E45671769
            if ((_HardwareId == HardwareId.FX30) || (_HardwareId == HardwareId.CELIA) || 
                (_HardwareId == HardwareId.CloudgateMini) || (_HardwareId == HardwareId.MCAM_M7) ||
                (_HardwareId == HardwareId.MCAM_M7_DIN) ||
                (_HardwareId == HardwareId.MCAM_PICO) ||
                (_HardwareId == HardwareId.CloudGateProbe) ||
                (_HardwareId == HardwareId.Prometheus)
               )
            {
                // These are the same eight hardware IDs that `ReadAllTagValues` checks, listed in
                // a different order.
                cmd = Protocol.BuildReadTagsV2Cmd();
            }
            else
            {
                cmd = Protocol.BuildReadTagsCmd();
            }

            // This first response holds only the tag count followed by a list of two-byte tag IDs.
            // Each tag's configuration takes its own round trip, so N tags cost N + 1 commands.
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);

            int i = 3;

            if ((_HardwareId == HardwareId.FX30) || 
                (_HardwareId == HardwareId.CELIA) || 
                (_HardwareId == HardwareId.CloudgateMini) ||
                (_HardwareId == HardwareId.MCAM_M7) ||
                (_HardwareId == HardwareId.MCAM_PICO) ||
                (_HardwareId == HardwareId.MCAM_M7_DIN) ||
                (_HardwareId == HardwareId.CloudGateProbe) ||
                (_HardwareId == HardwareId.Prometheus)
               )
            {
                // V2 hardware sends a two-byte big-endian count, while other hardware sends one
                // byte, which limits the list to 255 tags.
                count = 0;
                count |= resp[i++] << 8;
                count |= resp[i++];
            }
            else
            {
                count = resp[i++];
            }

            // This event reports the total tag count with zero done, and each loop pass below
            // reports one more.
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadTags, OperationState.InProgress, count, 0));

            for (int idx = 0; idx < count; idx++)
            {
                // The ID is read at i and i + 1 without moving i, which advances by two only after
                // the tag has been added.
                int tagId = 0;
                tagId |= resp[i] << 8;
                tagId |= resp[i + 1];
                cmd = Protocol.BuildReadTagCfgCmd(tagId);

                byte[] tagResp;
                _ModbusClient.ExecuteCommand(cmd, out tagResp);

                // A failed reply for any single tag aborts the whole read. No Completed event is
                // raised then, so listeners last see InProgress.
                ThrowExceptionIfErrorCode(tagResp);

                TagConfig tc = new TagConfig();
                try
                {
                    // The configuration body starts at offset 3 of this tag's own response.
                    // Hardware and firmware are passed so `Parse` can choose the field layout.
                    tc.Parse(tagResp, 3, _HardwareId, _FirmwareVersionNumber);
                }
                catch (Exception exc)
                {
                    tags.Clear();
                    throw exc;
                }
                tags.Add(tc);

                // The done count is idx + 1, so the last event before Completed reports count of
                // count.
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadTags, OperationState.InProgress, count, idx + 1));

                i += 2;
            }

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadTags, OperationState.Completed));

            return tags;
        }

        public void WriteTag(TagConfig tc)
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // The command is built once and the same bytes are sent on every attempt.
            cmd = Protocol.BuildWriteTagCfgCmd(tc, _HardwareId, _FirmwareVersionNumber);

            // The write is attempted up to 5 times. Only ModbusExceptionException causes a retry.
            // If every attempt fails, the last ModbusExceptionException is rethrown to the caller.
            int retries = 5;
            // Attempts follow one another with no delay between them.
            while (retries-- > 0)
            {
                try
                {
                    _ModbusClient.ExecuteCommand(cmd, out resp);
                }
                catch (ModbusExceptionException)
                {
                    /// 5003 - The MODBUS or Gigacloud SS puts too much pressure on the device. It seems that when
                    /// gateway starts a poll (handling a MODBUS read) the device cannot process the Write Tag command.
                    /// In this situation this command returns error code 5003 that we simply ignore and retry.
                    if (retries == 0)
                    {
                        throw;
                    }
                    continue;
                }
                // An error code inside a reply that did arrive is not retried, and
                // `ThrowExceptionIfErrorCode` raises it at once.
                ThrowExceptionIfErrorCode(resp);

                // The method returns after the first attempt that completes.
                return;
            }
        }

        public void DeleteTags(List<int> TagIdList)
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // Each ID is deleted with its own command. The loop stops at the first failure, and
            // IDs handled before it stay deleted.
            foreach (int TagId in TagIdList)
            {
                cmd = Protocol.BuildDeleteTagCmd(TagId);
                _ModbusClient.ExecuteCommand(cmd, out resp);

                ThrowExceptionIfErrorCode(resp);
            }
        }

        public void DeleteTag(int TagId)
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // Deletes a single tag with one command and no progress events.
            cmd = Protocol.BuildDeleteTagCmd(TagId);
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);
        }

        public void ClearTags()
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // Completed is raised only after the clear succeeds, so if it throws the last event
            // seen is InProgress.
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearTags, OperationState.InProgress));

            cmd = Protocol.BuildClearTagsCmd();
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearTags, OperationState.Completed));
        }
        #endregion

        #region Sensor Cfg APIs
        public SensorType ReadSensor(int rtu)
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // A single sensor is addressed by its RTU number.
            cmd = Protocol.BuildReadSensorCmd(rtu);
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);

            int i = 3;
            int Type = 0;

            // The response is read from offset 3 as two big-endian bytes. The enum cast keeps
            // values that have no named `SensorType` member.
            Type |= resp[i++] << 8;
            Type |= resp[i++];

            return (SensorType)Type;
        }

        public Dictionary<int, int> ReadSensors()
        {
            byte[] cmd;
            byte[] resp;
            int count;

            Dictionary<int, int> sensors = new Dictionary<int, int>();

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadSensors, OperationState.InProgress));

            // The response holds a two-byte big-endian count followed by two-byte RTU numbers, and
            // each one is then read with its own command.
            cmd = Protocol.BuildReadSensorsCmd();
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);

            int i = 3;
            count = 0;
            count |= resp[i++] << 8;
            count |= resp[i++];

            // This event reports the total sensor count with zero done.
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadSensors, OperationState.InProgress, count, 0));

            for (int idx = 0; idx < count; idx++)
            {
                // The RTU is read without moving i, which advances by two only after the sensor
                // has been recorded.
                int rtu = 0;
                rtu |= resp[i] << 8;
                rtu |= resp[i + 1];
                cmd = Protocol.BuildReadSensorCmd(rtu);

                byte[] sensorResp;
                _ModbusClient.ExecuteCommand(cmd, out sensorResp);

                ThrowExceptionIfErrorCode(sensorResp);

                SensorType Type = SensorType.Generic;
                int j = 3;

                try
                {
                    // The per-sensor reply echoes the RTU at bytes 3 and 4 and carries the type at
                    // bytes 5 and 6. A different echoed RTU stops the whole read with an
                    // exception.
                    if ((0 | sensorResp[j++] << 8 | sensorResp[j++]) != rtu)
                    {
                        throw new Exception("Sensor RTU mismatch in device");
                    }

                    Type = (SensorType)(0 | sensorResp[j++] << 8 | sensorResp[j++]);

                }
                catch (Exception exc)
                {
                    sensors.Clear();
                    throw exc;
                }
                // Types are stored as plain ints keyed by RTU. `Dictionary.Add` throws
                // `ArgumentException` if the device lists the same RTU twice.
                sensors.Add(rtu, (int)Type);

                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadSensors, OperationState.InProgress, count, idx + 1));

                i += 2;
            }

            // Completed is raised only when every sensor was read and checked.
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadSensors, OperationState.Completed));

            return sensors;
        }

        public void DeleteSensor(int rtu)
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // The sensor is removed by RTU with a single command.
            cmd = Protocol.BuildDeleteSensorCmd(rtu);
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);
        }

        public void ClearSensors()
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearSensors, OperationState.InProgress));

            // Every sensor is cleared with one command, with progress events around it.
            cmd = Protocol.BuildClearSensorsCmd();
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearSensors, OperationState.Completed));
        }

        public void WriteSensor(int rtu, SensorType type)
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // The enum is sent as its integer value.
            cmd = Protocol.BuildWriteSensorCmd(rtu, (int)type);
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);
        }
        #endregion

        #region Action Cfg APIs

        public List<ActionConfig> ReadActions()
        {
            byte[] cmd;
            byte[] resp;
            int count;
            List<ActionConfig> Actions = new List<ActionConfig>();

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadActions, OperationState.InProgress));

            // Unlike `ReadTags`, actions use one command for every hardware ID and always send a
            // two-byte count.
            cmd = Protocol.BuildReadActionsCmd();
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);

            int i = 3;
            count = 0;
            count |= resp[i++] << 8;
            count |= resp[i++];

            // This event reports the total action count with zero done.
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadActions, OperationState.InProgress, count, 0));

            for (int idx = 0; idx < count; idx++)
            {
                // The two-byte big-endian action ID is read without moving i, which advances at
                // the end of the pass.
                int ActionId = 0;
                ActionId |= resp[i] << 8;
                ActionId |= resp[i + 1];
                cmd = Protocol.BuildReadActionCfgCmd(ActionId);

                byte[] actionResp;
                _ModbusClient.ExecuteCommand(cmd, out actionResp);

                ThrowExceptionIfErrorCode(actionResp);

                ActionConfig actionInfo = new ActionConfig();
                try
                {
                    // Each action's configuration is parsed from offset 3 of its own response,
                    // with the hardware and firmware passed so `Parse` can choose the layout.
                    actionInfo.Parse(actionResp, 3, _HardwareId, _FirmwareVersionNumber);
                }
                catch (Exception exc)
                {
                    Actions.Clear();
                    throw exc;
                }
                Actions.Add(actionInfo);

                // The done count is idx + 1, so the last event before Completed reports count of
                // count.
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadActions, OperationState.InProgress, count, idx + 1));

                i += 2;
            }

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadActions, OperationState.Completed));

            return Actions;
        }

        public void WriteAction(ActionConfig ac)
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // The write is sent once, unlike `WriteTag`, which retries after
            // `ModbusExceptionException`.
            cmd = Protocol.BuildWriteActionCfgCmd(ac, _HardwareId, _FirmwareVersionNumber);
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);
        }

        public void DeleteActionss(List<int> idList)
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // Each ID is deleted with its own command, and the loop stops at the first failure,
            // leaving earlier deletions in place.
            foreach (int ActionId in idList)
            {
                cmd = Protocol.BuildDeleteActionCmd(ActionId);
                _ModbusClient.ExecuteCommand(cmd, out resp);

                ThrowExceptionIfErrorCode(resp);
            }
        }

        public void DeleteAction(int id)
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // Deletes a single action with one command and no progress events.
            cmd = Protocol.BuildDeleteActionCmd(id);
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);
        }

        public void ClearActions()
        {
            byte[] cmd;
            byte[] resp;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearActions, OperationState.InProgress));

            // Every action is cleared with one command. Completed follows only if it succeeds.
            cmd = Protocol.BuildClearActionsCmd();
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearActions, OperationState.Completed));
        }
        #endregion

        #region DO Cfg APIs

        public int ReadDO(int channel)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // The channel number is turned into a register address by `DOChannelToModbusAddr`, and
            // the register is read directly, with no WIPOM command.
            int modAddr = DOChannelToModbusAddr(channel);
            return _ModbusClient.ReadRegister(modAddr, false);
        }
        public List<int> ReadAllDO()
        {
            int modAddr;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // Two registers are read starting at channel 1's address. The digital outputs start at
            // channel 1, while the DI and AI batch reads start at channel 0.
            modAddr = DOChannelToModbusAddr(1);
            return _ModbusClient.ReadBatchRegisters(modAddr, 2, false);
        }
        public void WriteDO(int channel, int state)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            int modAddr = DOChannelToModbusAddr(channel);
            // The state value is written as given, with no range check here.
            _ModbusClient.WriteRegister(modAddr, state, false);
        }
        public void WriteAllDO(List<int> states)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            if (states == null)
            {
                throw new ArgumentNullException();
            }

            // Exactly two states are required, to match the two registers that `ReadAllDO` reads.
            if (states.Count != 2)
            {
                throw new ArgumentException();
            }

            // The batch write starts at channel 1's address and covers both registers in one
            // request.
            int modAddr = DOChannelToModbusAddr(1);
            _ModbusClient.WriteBatchRegister(modAddr, states, false);
        }

        #endregion

        #region DI Cfg APIs

        public int ReadDI(int channel)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // The channel is mapped by `DIChannelToModbusAddr` and read as one register.
            int modAddr = DIChannelToModbusAddr(channel);
            return _ModbusClient.ReadRegister(modAddr, false);
        }
        public List<int> ReadAllDI()
        {
            int modAddr;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // Four registers are read starting at channel 0's address.
            modAddr = DIChannelToModbusAddr(0);
            return _ModbusClient.ReadBatchRegisters(modAddr, 4, false);
        }
        #endregion

        #region AI Cfg APIs
        public int ReadAI(int channel)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // The channel is mapped by `AIChannelToModbusAddr` and read as one register.
            int modAddr = AIChannelToModbusAddr(channel);
            return _ModbusClient.ReadRegister(modAddr, false);
        }
        public List<int> ReadAllAI()
        {
            int modAddr;

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // Four registers are read starting at channel 0's address, the same batch shape as
            // `ReadAllDI`.
            modAddr = AIChannelToModbusAddr(0);
            return _ModbusClient.ReadBatchRegisters(modAddr, 4, false);
        }
        #endregion

        #region LED Cfg APIs
        public void WriteLightLevel(int level)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            // The register address is fixed rather than mapped from a channel, and level is
            // written without a range check here.
            int modAddr = 40200;
            _ModbusClient.WriteRegister(modAddr, level, false);
        }
        #endregion

        #region Device Cfg APIs

        public DeviceInfo ReadDeviceInfo()
        {
            byte[] cmd;
            byte[] resp;
            DeviceInfo devInfo = new DeviceInfo();

            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadDeviceInfo, OperationState.InProgress));


            // Device information comes back in a single response.
            cmd = Protocol.BuildReadCfgCmd();
            _ModbusClient.ExecuteCommand(cmd, out resp);

            ThrowExceptionIfErrorCode(resp);

            // The body is parsed from offset 3 using the stored hardware ID and firmware version.
            // Completed is raised only after both the error check and the parse succeed.
            devInfo.Parse(resp, 3, _HardwareId, _FirmwareVersionNumber);


            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadDeviceInfo, OperationState.Completed));

            return devInfo;
        }
        #endregion
    }
}
