/*
 * Reads, writes and deletes the device's configuration lists over MODBUS: user defined
 * expressions, VMap items, bit map items, messages and contacts, plus two log queries. Each list
 * read is a two-step exchange: one command returns a count and a table of item ids, then one
 * command per id fetches that item, which its class parses from a fixed offset in the reply. Every
 * reply carries a big-endian error code in bytes 1-2, which is checked either by
 * ThrowExceptionIfErrorCode or inline so the message can name the item. Long operations report
 * through OnConfigOperationProgress as InProgress with total and done counts, then Completed, or
 * as Skipped when the hardware is not in the supported list. All methods share _ModbusClient,
 * _HardwareId and _FirmwareVersionNumber, which are set elsewhere in this partial class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Helpers;
using GalroRa.Modbus;

namespace GalroRa.Wipom
{
    /// <summary>
    /// Class represents a single WIPOM class instance on the MODBUS network 
    /// </summary>
    public partial class WipomDevice : IDisposable
    {
        /// <summary>
        /// Read all User Defined Expressions from WIPOM
        /// </summary>
        /// <returns></returns> List of retrieved UDE items.
        public List<UserDefinedExpression> ReadUserExpressionList()
        {
            // The list is rebuilt on every call; WriteBitMapItems and ReadBitMapList each hold
            // their own copy of these ten ids, so adding a device here does not enable it for bit
            // maps.
            var supportedHwId = new List<HardwareId>
            {
               HardwareId.MCAM_M3,
               HardwareId.MCAM_CG,
               HardwareId.Prometheus,
               HardwareId.MCAM_M7,
               HardwareId.FX30,
               HardwareId.CELIA,
               HardwareId.CloudgateMini,
               HardwareId.MCAM_M7_DIN,
               HardwareId.CloudGateProbe,
               HardwareId.MCAM_PICO
            };
            // Unsupported hardware sends no command at all; the caller gets an empty list and a
            // Skipped event, which is the only way to tell it apart from a device that has zero
            // expressions.
            if (!supportedHwId.Contains(_HardwareId))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadUserExpressionList, OperationState.Skipped));
                return new List<UserDefinedExpression>();
            }

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadUserExpressionList, OperationState.InProgress));
            byte[] modbusCmd = Protocol.BuildReadExpressionListCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(modbusCmd, out response);
            // The list reply is checked as a whole before the count is read, so a device error
            // never gets parsed as a count.
            ThrowExceptionIfErrorCode(response);
            int itemCount = 0;
            // The count is a 16-bit big-endian value at bytes 3-4 and the id table starts at byte
            // 5. Each expression id is 4 bytes, unlike the 2-byte ids of the other lists, so the
            // reply must hold 4 bytes per counted item. Example: bytes 3-4 = 00 02 means two
            // items, with ids at bytes 5-8 and 9-12.
            int parseOffset = 5;
            itemCount |= ((int)response[3] << 8);
            itemCount |= response[4];

            // The first progress event gives the total and zero done, before any item is fetched.
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadUserExpressionList, OperationState.InProgress, itemCount, 0));
            //read the items one by one
            List<UserDefinedExpression> itemList = new List<UserDefinedExpression>();
            for (int i = 0; i < itemCount; i++)
            {
                //get the tagId
                int itemAddress = 0;
                // Each post-increment moves parseOffset by one, so after these four lines it
                // points at the next id. Example: 00 00 01 2C gives 300.
                itemAddress |= ((int)response[parseOffset++] << 24);
                itemAddress |= ((int)response[parseOffset++] << 16);
                itemAddress |= ((int)response[parseOffset++] << 8);
                itemAddress |= response[parseOffset++];
                //read all the fields of the item
                modbusCmd = Protocol.BuildReadExpressionItemCmd(itemAddress);

                byte[] expressionItemData;
                _ModbusClient.ExecuteCommand(modbusCmd, out expressionItemData);
                // The error code is checked inline rather than through ThrowExceptionIfErrorCode
                // so that the exception text can carry the address being read.
                int errorCode = ((int)expressionItemData[1] << 8) | expressionItemData[2];
                if (errorCode != (int)ErrorCode.ERR_OK)
                    throw new InvalidOperationException(string.Format("Device return error on READ EXPRESSION ITEM for Tag Id #{0} operation. Error code: {1}", itemAddress, errorCode));

                var expressionItem = new UserDefinedExpression();
                try
                {
                    expressionItem.Parse(expressionItemData, 3);   //!!!  '3' stays here because we don't need errorCode here - it'll be always 0 here
                }
                catch (System.Exception ex)
                {
                    // A parse failure on any item throws away everything read so far; the method
                    // returns either the full list or an exception, never a partial list.
                    itemList.Clear();
                    throw ex;
                }

                itemList.Add(expressionItem);
                // The done count is i + 1, so the last InProgress event reports done equal to
                // total, just before Completed.
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadUserExpressionList, OperationState.InProgress, itemCount, i + 1));
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadUserExpressionList, OperationState.Completed));

            return itemList;
        }
        /// <summary>
        /// Sends one write command built from the item; it raises no progress events and throws if
        /// the device returns an error code.
        /// </summary>
        public void WriteUserExpression(UserDefinedExpression item)
        {
            // The null check comes first so that no command is built when there is no client.
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildWriteExpressionItemCmd(item);

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// addr is the same 4-byte id that ReadUserExpressionList reads from the list reply and
        /// passes to BuildReadExpressionItemCmd.
        /// </summary>
        public void DeleteUserExpression(int addr)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildDeleteExpressionItemCmd(addr);

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Removes every expression with a single command, surrounded by InProgress and Completed
        /// events; if the device reports an error, Completed is never raised.
        /// </summary>
        public void DeleteAllUserExpressions()
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.DeleteAllUserExpressions, OperationState.InProgress));
            byte[] ModbusCmd = Protocol.BuildDeleteAllExpressionItemsCmd();

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.DeleteAllUserExpressions, OperationState.Completed));
        }

        /// <summary>
        /// Unlike the expression and bit map reads, there is no hardware filter here; the device
        /// type and firmware only decide how the list header is read.
        /// </summary>
        public List<VMapItem> ReadVMapList()
        {
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadVMapList, OperationState.InProgress));
            byte[] ModbusCmd = Protocol.BuildReadVMapListCmd();

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
            int VMapSize = 0;
            int Offset = 0;
            // FX30, CloudgateMini, CELIA, or any firmware number above 266, use a 16-bit count at
            // bytes 3-4 with ids from byte 5. All others use a one-byte count at byte 3 with ids
            // from byte 4. Example: on the short form, byte 3 = 03 gives three ids at bytes 4-5,
            // 6-7 and 8-9. ReadMessages uses the same rule.
            if (_HardwareId == HardwareId.FX30 || _HardwareId == HardwareId.CloudgateMini || _HardwareId == HardwareId.CELIA || _FirmwareVersionNumber > 266)
            {
                Offset = 5;
                VMapSize |= ((int)response[3] << 8);
                VMapSize |= ((int)response[4]);
            }
            else
            {
                Offset = 4;
                VMapSize = (int)response[3];
            }

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadVMapList, OperationState.InProgress, VMapSize, 0));
            //read the map items one by one
            List<VMapItem> itemList = new List<VMapItem>();
            for (int i = 0; i < VMapSize; i++)
            {
                //get the tagId
                int VMapId = 0;
                // Each VMap id is 2 bytes, big-endian; Offset only moves forward at the end of the
                // loop body, after the item has been parsed.
                VMapId |= ((int)response[Offset]) << 8;
                VMapId |= response[Offset + 1];
                //read all the fields of the mapItem
                ModbusCmd = Protocol.BuildReadVMapItemCmd(VMapId);

                byte[] VMapResponse;
                _ModbusClient.ExecuteCommand(ModbusCmd, out VMapResponse);
                // The error code is checked inline so that the exception names the VMap id that
                // failed.
                int errorCode = ((int)VMapResponse[1] << 8) | VMapResponse[2];
                if (errorCode != (int)ErrorCode.ERR_OK)
                    throw new InvalidOperationException(String.Format("Device return error on READ VMAP ITEM #{0} operation. Error code: {1}", VMapId, errorCode));

                VMapItem vMap = new VMapItem();
                try
                {
                    // The hardware id and firmware number are passed to the parser, just as
                    // WriteVMapItem passes them to the command builder, so both reading and
                    // writing depend on the device type and firmware.
                    vMap.Parse(VMapResponse, 3, _HardwareId, _FirmwareVersionNumber);   //!!!  '3' stays here because we don't need errorCode here - it'll be always 0 here
                }
                catch (System.Exception ex)
                {
                    // As in the other list reads, one bad item means no list is returned.
                    itemList.Clear();
                    throw ex;
                }

                itemList.Add(vMap);
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadVMapList, OperationState.InProgress, VMapSize, i + 1));
                // Moves to the next 2-byte id in the list reply, which is still held in response
                // and is not overwritten by the item reply.
                Offset += 2;
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadVMapList, OperationState.Completed));

            return itemList;
        }
        /// <summary>
        /// The command builder receives the firmware number and hardware id, so the bytes sent for
        /// the same item can differ between devices.
        /// </summary>
        public void WriteVMapItem(VMapItem Item)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildWriteVMapItemCmd(Item, _FirmwareVersionNumber, _HardwareId);

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Deletes one id per command in list order; the first device error stops the loop, and ids
        /// already deleted stay deleted. An empty list sends nothing.
        /// </summary>
        public void DeleteVMapItem(List<int> idList)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            foreach (var id in idList)
            {
                byte[] modbusCmd = Protocol.BuildDeleteVMapItemCmd(id);
                byte[] response;
                _ModbusClient.ExecuteCommand(modbusCmd, out response);
                ThrowExceptionIfErrorCode(response);
            }
        }
        /// <summary>
        /// Single-id form of the list overload above; it sends the same delete command once.
        /// </summary>
        public void DeleteVMapItem(int VMapItemId)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildDeleteVMapItemCmd(VMapItemId);

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Empties the whole VMap with one command, raising InProgress before it and Completed only
        /// after the reply passes the error check.
        /// </summary>
        public void ClearVMap()
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearVMap, OperationState.InProgress));
            byte[] ModbusCmd = Protocol.BuildClearVMapCmd();

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearVMap, OperationState.Completed));
        }

        /// <summary>
        /// Writes each bit map item in turn through WriteBitMapItem and reports progress by the
        /// number written. It is skipped, with no commands sent, for unsupported hardware or an
        /// empty list.
        /// </summary>
        private void WriteBitMapItems(List<BitMapItem> bitMapItems)
        {
            var supportedHwId = new List<HardwareId>
            {
               HardwareId.MCAM_M3,
               HardwareId.MCAM_CG,
               HardwareId.Prometheus,
               HardwareId.MCAM_M7,
               HardwareId.FX30,
               HardwareId.CELIA,
               HardwareId.CloudgateMini,
               HardwareId.MCAM_M7_DIN,
               HardwareId.CloudGateProbe,
               HardwareId.MCAM_PICO
            };
            if (!supportedHwId.Contains(_HardwareId))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteBitMapItems, OperationState.Skipped));
                return;
            }

            // An empty list is reported as Skipped rather than as InProgress followed by
            // Completed.
            if (bitMapItems.Count <= 0)
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteBitMapItems, OperationState.Skipped));
                return;
            }

            int writtenCnt = 0;
            // The opening event reports zero written out of the total.
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteBitMapItems, OperationState.InProgress, bitMapItems.Count, writtenCnt));
            foreach (var item in bitMapItems)
            {
                // If any write throws, the exception leaves this method without a Completed event,
                // and the items written before it remain on the device.
                WriteBitMapItem(item);
                // The pre-increment makes each event count the item just written, so after three
                // items the last InProgress event reports 3 of 3.
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteBitMapItems, OperationState.InProgress, bitMapItems.Count, ++writtenCnt));
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteBitMapItems, OperationState.Completed));
        }

        /// <summary>
        /// Bit map reads are limited to the same ten hardware ids as expression reads; for any
        /// other hardware the caller gets an empty list and a Skipped event.
        /// </summary>
        public List<BitMapItem> ReadBitMapList()
        {
            var supportedHwId = new List<HardwareId>
            {
               HardwareId.MCAM_M3,
               HardwareId.MCAM_CG,
               HardwareId.Prometheus,
               HardwareId.MCAM_M7,
               HardwareId.FX30,
               HardwareId.CELIA,
               HardwareId.CloudgateMini,
               HardwareId.MCAM_M7_DIN,
               HardwareId.CloudGateProbe,
               HardwareId.MCAM_PICO
            };
            if (!supportedHwId.Contains(_HardwareId))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadBitMapList, OperationState.Skipped));
                return new List<BitMapItem>();
            }


            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadBitMapList, OperationState.InProgress));
            byte[] ModbusCmd = Protocol.BuildReadBitMapListCmd();

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
            int bitMapSize = 0;
            int Offset = 0;
            // Unlike VMap and messages, the bit map header always uses the 16-bit count at bytes
            // 3-4 and ids from byte 5, whatever the firmware.
            Offset = 5;
            bitMapSize |= ((int)response[3] << 8);
            bitMapSize |= ((int)response[4]);

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadBitMapList, OperationState.InProgress, bitMapSize, 0));
            //read the map items one by one
            List<BitMapItem> itemList = new List<BitMapItem>();
            for (int i = 0; i < bitMapSize; i++)
            {
                //get the tagId
                int bitMapId = 0;
                // 2-byte big-endian id; for example 01 0A gives 266.
                bitMapId |= ((int)response[Offset]) << 8;
                bitMapId |= response[Offset + 1];
                //read all the fields of the mapItem
                ModbusCmd = Protocol.BuildReadBitMapItemCmd(bitMapId);

                byte[] bitMapResponce;
                _ModbusClient.ExecuteCommand(ModbusCmd, out bitMapResponce);
                // The error code is checked inline so that the exception names the bit map id.
                int errorCode = ((int)bitMapResponce[1] << 8) | bitMapResponce[2];
                if (errorCode != (int)ErrorCode.ERR_OK)
                {
                    throw new InvalidOperationException(String.Format("Device return error on READ BIT MAP ITEM #{0} operation. Error code: {1}", bitMapId, errorCode));
                }

                var bitMapItem = new BitMapItem();
                try
                {
                    bitMapItem.Parse(bitMapResponce, 3);   //!!!  '3' stays here because we don't need errorCode here - it'll be always 0 here
                }
                catch (System.Exception ex)
                {
                    itemList.Clear();
                    throw ex;
                }

                itemList.Add(bitMapItem);
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadBitMapList, OperationState.InProgress, bitMapSize, i + 1));
                // Steps to the next id only after the item has been parsed and added.
                Offset += 2;
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadBitMapList, OperationState.Completed));

            return itemList;
        }
        /// <summary>
        /// Public single-item write, also used by WriteBitMapItems for each element; the client
        /// null check therefore also applies to every item in the batch.
        /// </summary>
        public void WriteBitMapItem(BitMapItem item)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildWriteBitMapItemCmd(item);

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Deletes one id per command; the first error stops the loop, and any earlier deletions
        /// are not undone.
        /// </summary>
        public void DeleteBitMapItems(List<int> idList)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            foreach (var id in idList)
            {
                byte[] modbusCmd = Protocol.BuildDeleteBitMapItemCmd(id);
                byte[] response;
                _ModbusClient.ExecuteCommand(modbusCmd, out response);
                ThrowExceptionIfErrorCode(response);
            }
        }
        /// <summary>
        /// Single-id form of DeleteBitMapItems.
        /// </summary>
        public void DeleteBitMapItem(int itemId)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildDeleteBitMapItemCmd(itemId);

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }

        /// <summary>
        /// Clears all bit map items with one command; unlike ClearVMap, ClearMessages and
        /// ClearContacts it raises no progress events.
        /// </summary>
        public void DeleteAllBitMapItems()
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildDeleteAllBitMapItemsCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Selects the items to delete by tag id rather than by bit map id; the device decides
        /// which items belong to the tag.
        /// </summary>
        public void DeleteBitMapItemForTag(int tagId)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildDeleteTagBitMapItemsCmd(tagId);
            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// The header uses the same hardware and firmware rule as ReadVMapList: a 16-bit count at
        /// bytes 3-4 with ids from byte 5, or a one-byte count at byte 3 with ids from byte 4.
        /// </summary>
        public List<MessageInfo> ReadMessages()
        {
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadMessages, OperationState.InProgress));
            byte[] modbusCmd = Protocol.BuildReadMessagesCmd();

            byte[] response;
            _ModbusClient.ExecuteCommand(modbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
            int itemCount = 0;
            int parseOffset = 0;
            if (_HardwareId == HardwareId.FX30 || _HardwareId == HardwareId.CloudgateMini || _HardwareId == HardwareId.CELIA || _FirmwareVersionNumber > 266)
            {
                parseOffset = 5;
                itemCount |= ((int)response[3] << 8);
                itemCount |= ((int)response[4]);
            }
            else
            {
                parseOffset = 4;
                itemCount = (int)response[3];
            }

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadMessages, OperationState.InProgress, itemCount, 0));
            //read the items one by one
            List<MessageInfo> itemList = new List<MessageInfo>();
            for (int i = 0; i < itemCount; i++)
            {
                //get the tagId
                int itemId = 0;
                itemId |= ((int)response[parseOffset]) << 8;
                itemId |= response[parseOffset + 1];
                //read all the fields of the item
                modbusCmd = Protocol.BuildReadMessageInfoCmd(itemId);

                byte[] itemData;
                _ModbusClient.ExecuteCommand(modbusCmd, out itemData);
                // The error code is checked inline so that the exception names the message id.
                int errorCode = ((int)itemData[1] << 8) | itemData[2];
                if (errorCode != (int)ErrorCode.ERR_OK)
                    throw new InvalidOperationException(String.Format("Device return error on READ MESSAGE #{0} INFO operation. Error code: {1}", itemId, errorCode));

                // Byte 3 of each item reply is a version byte and must be 0x01; any other value
                // throws before parsing. Parsing then starts at byte 4, after the version byte.
                if (itemData[3] != 0x01)
                    throw new InvalidOperationException("Cannot parse message's configuration data. Unknown tag version.");

                var itemInfo = new MessageInfo();
                try
                {
                    itemInfo.Parse(itemData, 4);   //... an error code and version number or read
                }
                catch (System.Exception ex)
                {
                    itemList.Clear();
                    throw ex;
                }

                itemList.Add(itemInfo);
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadMessages, OperationState.InProgress, itemCount, i + 1));
                // Moves to the next 2-byte message id in the list reply.
                parseOffset += 2;
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadMessages, OperationState.Completed));

            return itemList;
        }
        /// <summary>
        /// Sends one configuration write for the message, with no progress events.
        /// </summary>
        public void WriteMessage(MessageInfo Message)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildWriteMessageCfgCmd(Message);

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// One delete command per id in list order; it stops at the first device error, and
        /// deletions already made remain.
        /// </summary>
        public void DeleteMessages(List<int> MessageIdList)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            foreach (var id in MessageIdList)
            {
                byte[] modbusCmd = Protocol.BuildDeleteMessageCmd(id);
                byte[] response;
                _ModbusClient.ExecuteCommand(modbusCmd, out response);
                ThrowExceptionIfErrorCode(response);
            }
        }
        /// <summary>
        /// Single-id form of DeleteMessages.
        /// </summary>
        public void DeleteMessage(int MessageId)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildDeleteMessageCmd(MessageId);
            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Removes all messages with one command, raising InProgress and then, only on success,
        /// Completed.
        /// </summary>
        public void ClearMessages()
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearMessages, OperationState.InProgress));
            byte[] ModbusCmd = Protocol.BuildClearMessagesCmd();

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearMessages, OperationState.Completed));
        }
        /// <summary>
        /// Contacts always use a one-byte count at byte 3 with 2-byte ids from byte 4, with no
        /// hardware or firmware branch, so a single read returns at most 255 contacts.
        /// </summary>
        public List<ContactInfo> ReadContacts()
        {
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadContacts, OperationState.InProgress));
            byte[] modbusCmd = Protocol.BuildReadContactsCmd();

            byte[] response;
            _ModbusClient.ExecuteCommand(modbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
            int itemCount = (int)response[3];

            List<ContactInfo> itemList = new List<ContactInfo>();

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadContacts, OperationState.InProgress, itemCount, 0));
            //read the items one by one
            int parseOffset = 4;
            for (int i = 0; i < itemCount; i++)
            {
                //read all the fields of the item
                modbusCmd = Protocol.BuildReadContactInfoCmd((response[parseOffset] << 8) | response[parseOffset + 1]);

                byte[] itemData;
                _ModbusClient.ExecuteCommand(modbusCmd, out itemData);
                // Unlike the other item reads, this uses ThrowExceptionIfErrorCode, so the
                // exception does not name the contact id.
                ThrowExceptionIfErrorCode(itemData);
                // The same version byte rule applies as for messages: byte 3 must be 0x01, and
                // parsing starts at byte 4.
                if (itemData[3] != 0x01)
                    throw new InvalidOperationException("Cannot parse message's configuration data. Unknown tag version.");

                ContactInfo itemInfo = new ContactInfo();
                try
                {
                    itemInfo.Parse(itemData, 4);   //... an error code and version number or read
                }
                catch (System.Exception ex)
                {
                    itemList.Clear();
                    throw ex;
                }

                itemList.Add(itemInfo);
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadContacts, OperationState.InProgress, itemCount, i + 1));
                // Advances past the 2-byte id just used.
                parseOffset += 2;
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadContacts, OperationState.Completed));

            return itemList;
        }
        /// <summary>
        /// Sends one configuration write for the contact, with no progress events.
        /// </summary>
        public void WriteContact(ContactInfo Contact)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildWriteContactCfgCmd(Contact);

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Deletes the contacts one command at a time; the first error ends the loop, and earlier
        /// deletions stay in effect.
        /// </summary>
        public void DeleteContacts(List<int> ContactIdList)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            foreach (var id in ContactIdList)
            {
                byte[] modbusCmd = Protocol.BuildDeleteContactCmd(id);
                byte[] response;
                _ModbusClient.ExecuteCommand(modbusCmd, out response);
                ThrowExceptionIfErrorCode(response);
            }
        }
        /// <summary>
        /// Single-id form of DeleteContacts.
        /// </summary>
        public void DeleteContact(int ContactId)
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildDeleteContactCmd(ContactId);
            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Removes all contacts with one command; the Completed event follows only if the reply
        /// carries no error code.
        /// </summary>
        public void ClearContacts()
        {
            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearContacts, OperationState.InProgress));
            byte[] ModbusCmd = Protocol.BuildClearContactsCmd();

            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ClearContacts, OperationState.Completed));
        }

        /// <summary>
        /// Returns the log's start id, next id and record count, plus, on newer firmware, the times
        /// of its first and last records. The times stay null when the firmware is too old or the
        /// device's date bytes do not form a valid date.
        /// </summary>
        public void GetLogInfo(out UInt32 StartId, out UInt32 NextId, out UInt32 RecCount, out DateTime? startTime, out DateTime? endTime)
        {
            // Both times are set to null first so they stay null whenever the firmware branch
            // below does not run.
            startTime = null;
            endTime = null;

            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildGetLogInfoCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            ThrowExceptionIfErrorCode(response);
            // The three counters are 4-byte big-endian values at bytes 3-6, 7-10 and 11-14.
            // Example: 00 00 01 00 gives 256. The error code is checked on this response before
            // parsing.
            StartId = 0;
            StartId |= ((UInt32)response[3] << 24);
            StartId |= ((UInt32)response[4] << 16);
            StartId |= ((UInt32)response[5] << 8);
            StartId |= response[6];
            NextId = 0;
            NextId |= ((UInt32)response[7] << 24);
            NextId |= ((UInt32)response[8] << 16);
            NextId |= ((UInt32)response[9] << 8);
            NextId |= response[10];
            RecCount = 0;
            RecCount |= ((UInt32)response[11] << 24);
            RecCount |= ((UInt32)response[12] << 16);
            RecCount |= ((UInt32)response[13] << 8);
            RecCount |= response[14];

            // On firmware number 320 or higher the reply has two 5-byte timestamps, at bytes 15-19
            // and 20-24. Each is year offset from 2000, then month, day, hour and minute; seconds
            // are always zero.
            if (_FirmwareVersionNumber >= 320)
            {
                int Year = response[15] + 2000;
                int Month = response[16];
                int Day = response[17];
                int Hour = response[18];
                int Minute = response[19];
                // Out-of-range bytes, such as month 0 or day 31 in a 30-day month, make the
                // DateTime constructor throw ArgumentOutOfRangeException; catching it leaves that
                // time null instead of failing the whole call.
                try
                {
                    DateTime startTimeStamp = new DateTime(Year, Month, Day, Hour, Minute, 0);
                    startTime = startTimeStamp;
                }
                catch
                {
                    startTime = null;
                }

                // The end timestamp is decoded separately, so an invalid start time does not
                // prevent a valid end time from being returned.
                Year = response[20] + 2000;
                Month = response[21];
                Day = response[22];
                Hour = response[23];
                Minute = response[24];
                try
                {
                    DateTime endTimeStamp = new DateTime(Year, Month, Day, Hour, Minute, 0);
                    endTime = endTimeStamp;
                }
                catch
                {
                    endTime = null;
                }
            }
        }
        /// <summary>
        /// Prepares the device to read log records from StartRecordId. An empty log and locked data
        /// are reported through the two flags instead of as exceptions; any other error code still
        /// throws.
        /// </summary>
        public void InitLogReading(UInt32 StartRecordId, out bool emptyLog, out bool isDataLocked)
        {
            // Both flags default to false, so a normal return with neither set means reading can
            // go ahead.
            emptyLog = false;
            isDataLocked = false;

            if (_ModbusClient == null)
                throw new InvalidOperationException("MODBUS Client object was not created.");

            byte[] ModbusCmd = Protocol.BuildInitLogReadingCmd(StartRecordId);
            byte[] response;
            _ModbusClient.ExecuteCommand(ModbusCmd, out response);
            // The code is read here, before ThrowExceptionIfErrorCode, so the no-data and
            // data-locked cases return normally without reaching that check.
            int errorCode = ((int)response[1] << 8) | response[2];
            if (errorCode == (int)ErrorCode.ERR_MODBUS_NO_DATA)
            {
                emptyLog = true;
                return;
            }
            else if (errorCode == (int)ErrorCode.ERR_MODBUS_DATA_LOCKED)
            {
                isDataLocked = true;
                return;
            }

            // Any remaining non-OK code goes through the shared check, the same as for the other
            // commands.
            ThrowExceptionIfErrorCode(response);
        }
    }
}
