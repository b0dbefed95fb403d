/*
 * Builds the request frames of the device's serial protocol as byte arrays, one static method per
 * command, with the opcode in the first byte. Requests without arguments are two bytes, the opcode
 * followed by a zero. Requests that address one item append its id as a big-endian 16- or 32-bit
 * number. Write requests append the payload returned by a configuration object's ToArray, which
 * for many types is also given the hardware id and firmware version so the payload layout fits the
 * target device. The builders keep no shared state, so they can be called in any order and from
 * any thread; nothing here sends bytes or parses replies. ProtocolErrorException pairs an error
 * message with a numeric code.
 */
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.FirmwareUpdater;
using GalroRa.Wipom.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroRa.Wipom.ClientProtocol
{
    /// <summary>
    /// Stateless collection of frame builders. In every documented method the command number in the
    /// summary is the opcode written in decimal, so Command 99 sends 0x63 and Command 111 sends
    /// 0x6F. This gives a quick check when adding a command. Each call returns a new array, so
    /// callers may keep or change the result freely.
    /// </summary>
    public static class Protocol
    {
        #region "Serial Port Protocol"

        /// <summary>
        /// Command #85: Read Statistics
        /// </summary>
        public static byte[] BuildReadStatisticCmd()
        {
            // Most argument-free requests share this exact two-byte shape: the opcode, then 0x00
            // in the argument slot. For command 85 that is 0x55, 0x00.
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x55;
            res[idx++] = 0x00;

            return res;
        }



        /// <summary>
        /// Command #84: Read Datapush status info
        /// Usage notes: Certain Firmware and Hardware combos do not support the second byte, so the older commmand is supported
        /// </summary>
        public static byte[] BuildReadDataPushInfoCmd(HardwareId hwId, int firmwareVersion)
        {
            byte[] res = new byte[2];
            int idx = 0;

            // Zero is the default sub-type, which keeps the older form of the request. Only the
            // branch below switches to sub-type 2.
            byte msgType = 0;
            // Both conditions must hold. A Linux-based unit on firmware 219 still gets 0x54, 0x00,
            // while on 220 it gets 0x54, 0x02. Hardware that is not Linux-based always gets 0x00,
            // whatever its firmware.
            if (HardwareNames.IsLinuxBased(hwId) && firmwareVersion >= 220)
            {
                // Allows us to retrieve MQTT and HTTP status information using new data push service
                msgType = 2;
            }

            res[idx++] = 0x54;
            res[idx++] = msgType;

            return res;
        }



        /// <summary>
        /// Command #72: Read Bit Map List
        /// </summary>
        public static byte[] BuildReadBitMapListCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x48;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command #73: Read Bit Map Item
        /// </summary>
        public static byte[] BuildReadBitMapItemCmd(int id)
        {
            // Single-item requests for bit map entries send the id as two bytes, so the frame is
            // always three bytes long.
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x49;
            // The high byte comes first (big-endian). An id of 300 becomes 0x01, 0x2C. Ids above
            // 65535 lose their upper bits in the casts, so only the low 16 bits reach the device.
            res[idx++] = (byte)(id >> 8);
            res[idx++] = (byte)(id);

            return res;
        }

        /// <summary>
        /// Command #74: Write Bit Item
        /// </summary>
        public static byte[] BuildWriteBitMapItemCmd(BitMapItem item)
        {
            // The item serializes itself. This builder only puts the opcode in front and does not
            // inspect the payload.
            byte[] itemArray = item.ToArray();
            // The buffer has room for two bytes besides the payload, but only the opcode comes
            // before it. The last byte is therefore left at its default of zero.
            byte[] res = new byte[2 + itemArray.Length];
            int idx = 0;

            res[idx++] = 0x4A;
            // The copy fills positions 1 to N in payload order, directly after the opcode.
            foreach (var x in itemArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command #75: Delete Bit Item
        /// </summary>
        public static byte[] BuildDeleteBitMapItemCmd(int id)
        {
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x4B;
            res[idx++] = (byte)(id >> 8);
            res[idx++] = (byte)(id);

            return res;
        }

        /// <summary>
        /// Command #76: Delete All Bit Map Items
        /// </summary>
        public static byte[] BuildDeleteAllBitMapItemsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x4C;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command #77: Delete Tag's Bit Map Items
        /// </summary>
        public static byte[] BuildDeleteTagBitMapItemsCmd(int tagId)
        {
            // The tag id here is 16 bits big-endian, the same width as the bit map item ids above.
            // A tag id of 0x0102 becomes 0x01, 0x02.
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x4D;
            res[idx++] = (byte)(tagId >> 8);
            res[idx++] = (byte)(tagId);

            return res;
        }

        /// <summary>
        /// Command #71: Get Log Info
        /// </summary>
        public static byte[] BuildGetLogInfoCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x47;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command #62: Save counters
        /// </summary>
        public static byte[] BuildSaveCountersCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x3E;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 68: read modem model
        /// </summary>
        public static byte[] BuildReadModemModelCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x44;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 83: read modem firmware revision
        /// </summary>
        public static byte[] BuildReadModemFwRevCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x53;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 57: read tag value
        /// </summary>
        public static byte[] BuildReadTagValueCmd(int tagId)
        {
            // Commands 57 and 90 carry the tag id as a full 32-bit value. This differs from
            // commands 6 and 8, which send only two bytes.
            byte[] res = new byte[5];
            int idx = 0;

            res[idx++] = 0x39;
            // The id is written most significant byte first. For example, 0x00012345 becomes 0x00,
            // 0x01, 0x23, 0x45. Masking with 0xFF before the cast makes the byte selection
            // explicit, including for negative ids.
            res[idx++] = (byte)((tagId >> 24) & 0xFF);
            res[idx++] = (byte)((tagId >> 16) & 0xFF);
            res[idx++] = (byte)((tagId >> 8) & 0xFF);
            res[idx++] = (byte)(tagId & 0xFF);

            return res;
        }

        /// <summary>
        /// Command 90: read tag value V2, returns PN or RTU+Sensor ID for certain B-proto tags
        /// </summary>
        public static byte[] BuildReadTagValueV2Cmd(int tagId)
        {
            // This layout is byte for byte the same as command 57 except for the opcode.
            byte[] res = new byte[5];
            int idx = 0;

            res[idx++] = 0x5A;
            res[idx++] = (byte)((tagId >> 24) & 0xFF);
            res[idx++] = (byte)((tagId >> 16) & 0xFF);
            res[idx++] = (byte)((tagId >> 8) & 0xFF);
            res[idx++] = (byte)(tagId & 0xFF);

            return res;
        }

        /// <summary>
        /// Command 64: Read all tag values
        /// </summary>
        public static byte[] BuildReadAllTagValuesCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x40;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 69: Read all tag values V2, all range and scale are applied to values
        /// </summary>
        public static byte[] BuildReadAllTagValuesV2Cmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x45;
            res[idx++] = 0x00;

            return res;
        }


        /// <summary>
        /// Command 99: Read specified tags
        /// </summary>
        public static byte[] BuildReadValuesForTagsCmd(List<int> tagIdList)
        {
            int idx = 0;
            // Reading Count on a null list throws before anything is allocated, so callers must
            // pass a list, even an empty one.
            int tagsQty = tagIdList.Count;
            // The frame holds three header bytes plus four bytes per tag. Two tags give 3 + 8 = 11
            // bytes. An empty list gives a three-byte frame whose count is zero.
            byte[] res = new byte[3 + tagsQty * 4];

            res[idx++] = 0x63;
            // The count goes out as a big-endian 16-bit value. Only its low 16 bits are sent,
            // while the loop below still writes every id in the list.
            res[idx++] = (byte)((tagsQty >> 8) & 0xFF);
            res[idx++] = (byte)(tagsQty & 0xFF);

            // Ids are written in list order, each as four big-endian bytes. Duplicates are not
            // removed, so they are sent as given.
            foreach(var tagId in tagIdList)
            {
                res[idx++] = (byte)((tagId >> 24) & 0xFF);
                res[idx++] = (byte)((tagId >> 16) & 0xFF);
                res[idx++] = (byte)((tagId >> 8) & 0xFF);
                res[idx++] = (byte)(tagId & 0xFF);
            }

            return res;
        }


        /// <summary>
        /// Command 55: read configuration of SMTP messages
        /// </summary>
        public static byte[] BuildReadSmtpCfgCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x37;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 56: write configuration of SMTP messages
        /// </summary>
        public static byte[] BuildWriteSmtpCfgCmd(SmtpConfig sc, HardwareId hwId, int firmwareVersion)
        {
            // The payload depends on both the hardware id and the firmware version. Passing values
            // that differ from the connected device can produce a layout it does not expect.
            byte[] cfgArray = sc.ToArray(hwId, firmwareVersion);
            // As with command 74, the buffer is one byte longer than the opcode plus payload, so
            // it ends with a zero byte.
            byte[] res = new byte[2 + cfgArray.Length];
            int idx = 0;

            res[idx++] = 0x38;

            foreach (var x in cfgArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 50: read data pushing configuration
        /// </summary>
        public static byte[] BuildReadDataPushingCfgCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x32;
            res[idx++] = 0x00;

            return res;
        }
        /// <summary>
        /// Command 51: write data pushing configuration
        /// </summary>
        public static byte[] BuildWriteDataPushingCfgCmd(DataPushingConfig dpc, HardwareId hwId, int firmwareVersion)
        {
            // The data-push configuration is serialized for the given hardware and firmware. Only
            // the opcode is prepended, leaving a trailing zero byte in the two-extra-byte buffer.
            byte[] cfgArray = dpc.ToArray(hwId, firmwareVersion);
            byte[] res = new byte[2 + cfgArray.Length];
            int idx = 0;

            res[idx++] = 0x33;

            foreach (var x in cfgArray)
            {
                res[idx++] = x;
            }

            return res;
        }


        /// <summary>
        /// Command 45: read virtual memory map list
        /// </summary>
        public static byte[] BuildReadVMapListCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x2D;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 46: read virtual memory map item
        /// </summary>
        public static byte[] BuildReadVMapItemCmd(int Id)
        {
            // Virtual memory map item ids are 16 bits big-endian. An id of 513 becomes 0x02, 0x01.
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x2E;
            res[idx++] = (byte)(Id >> 8);
            res[idx++] = (byte)(Id);

            return res;
        }

        /// <summary>
        /// Command 47: write virtual memory map item
        /// </summary>
        public static byte[] BuildWriteVMapItemCmd(VMapItem Item, int firmwareVersion, HardwareId hardwareId)
        {
            // VMapItem.ToArray takes the firmware version first and the hardware id second. This
            // is the reverse of the argument order used by the other configuration serializers in
            // this class.
            byte[] itemArray = Item.ToArray(firmwareVersion, hardwareId);
            // Here the buffer is exactly the opcode plus the payload, so every byte is written.
            byte[] res = new byte[1 + itemArray.Length];
            int idx = 0;

            res[idx++] = 0x2F;
            foreach (var x in itemArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 48: delete virtual memory map item
        /// </summary>
        public static byte[] BuildDeleteVMapItemCmd(int Id)
        {
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x30;
            res[idx++] = (byte)(Id >> 8);
            res[idx++] = (byte)(Id);

            return res;
        }

        /// <summary>
        /// Command 49: clear all virtual memory map items
        /// </summary>
        public static byte[] BuildClearVMapCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x31;
            res[idx++] = 0x00;

            return res;
        }



        /// <summary>
        /// Command 35: read messages configuration list
        /// </summary>
        public static byte[] BuildReadMessagesCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x23;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 36: read message configuration
        /// </summary>
        public static byte[] BuildReadMessageInfoCmd(int id)
        {
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x24;
            res[idx++] = (byte)(id >> 8);
            res[idx++] = (byte)(id);

            return res;
        }

        /// <summary>
        /// Command 37: write message configuration
        /// </summary>
        public static byte[] BuildWriteMessageCfgCmd(MessageInfo Message)
        {
            // The message serializes itself without hardware or firmware input.
            byte[] cfgArray = Message.ToArray();

            // The two extra bytes are the opcode and the fixed 0x01 below, so the payload fills
            // the rest of the buffer exactly.
            byte[] res = new byte[2 + cfgArray.Length];
            int idx = 0;

            res[idx++] = 0x25;
            // A constant 0x01 sits between the opcode and the payload. The same second byte
            // appears in commands 4, 25, 32, the start-logger form of 23, and the license write.
            res[idx++] = 0x01;
            foreach (var x in cfgArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 38: delete message
        /// </summary>
        public static byte[] BuildDeleteMessageCmd(int ContactId)
        {
            // The id is sent as two big-endian bytes after opcode 0x26.
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x26;
            res[idx++] = (byte)(ContactId >> 8);
            res[idx++] = (byte)(ContactId);

            return res;
        }

        /// <summary>
        /// Command 39: clear all messages
        /// </summary>
        public static byte[] BuildClearMessagesCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x27;
            res[idx++] = 0x00;

            return res;
        }



        /// <summary>
        /// Command 30: read contacts configuration list
        /// </summary>
        public static byte[] BuildReadContactsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x1E;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 31: read contact configuration
        /// </summary>
        public static byte[] BuildReadContactInfoCmd(int id)
        {
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x1F;
            res[idx++] = (byte)(id >> 8);
            res[idx++] = (byte)(id);

            return res;
        }

        /// <summary>
        /// Command 32: write contact configuration
        /// </summary>
        public static byte[] BuildWriteContactCfgCmd(ContactInfo Contact)
        {
            // Contact writes use the same frame as message writes: the opcode, a fixed 0x01, then
            // the contact's own bytes.
            byte[] cfgArray = Contact.ToArray();

            byte[] res = new byte[2 + cfgArray.Length];
            int idx = 0;

            res[idx++] = 0x20;
            res[idx++] = 0x01;
            foreach (var x in cfgArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 33: delete contact
        /// </summary>
        public static byte[] BuildDeleteContactCmd(int ContactId)
        {
            // The contact id is sent as a 16-bit big-endian value.
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x21;
            res[idx++] = (byte)(ContactId >> 8);
            res[idx++] = (byte)(ContactId);

            return res;
        }

        /// <summary>
        /// Command 34: clear contacts
        /// </summary>
        public static byte[] BuildClearContactsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x22;
            res[idx++] = 0x00;

            return res;
        }



        /// <summary>
        /// Command 1: read configuration
        /// </summary>
        public static byte[] BuildReadCfgCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x01;
            res[idx++] = 0x00;

            return res;
        }
        /// <summary>
        /// Command 2: write configuration
        /// </summary>
        public static byte[] BuildWriteCfgCmd(DeviceInfo cfg, HardwareId hwId, int firmwareVersion)
        {
            // The main device configuration is serialized for the given hardware and firmware.
            byte[] cfgArray = cfg.ToArray(hwId, firmwareVersion);

            // The buffer is two bytes larger than the payload but only the opcode is prepended, so
            // the frame ends with a zero byte.
            byte[] res = new byte[2 + cfgArray.Length];
            int idx = 0;

            res[idx++] = 0x02;
            foreach (var x in cfgArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 66: read LCD configuration
        /// </summary>
        public static byte[] BuildReadLcdCfgCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x42;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 67: write LCD configuration
        /// </summary>
        public static byte[] BuildWriteLcdCfgCmd(LcdConfig info, HardwareId hwId, int firmwareVersion)
        {
            // LCD configuration follows the same pattern as command 2: a hardware- and
            // firmware-dependent payload after the opcode, plus one trailing zero byte.
            byte[] cfgArray = info.ToArray(hwId, firmwareVersion);

            byte[] res = new byte[2 + cfgArray.Length];
            int idx = 0;

            res[idx++] = 0x43;
            foreach (var x in cfgArray)
            {
                res[idx++] = x;
            }

            return res;
        }


        /// <summary>
        /// Command 3: read datetime
        /// </summary>
        public static byte[] BuildReadDateTimeCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x03;
            res[idx++] = 0x00;

            return res;
        }
        /// <summary>
        /// Command 4: write datetime
        /// </summary>
        public static byte[] BuildWriteDateTimeCmd(DateTime dt)
        {
            // The nine-byte frame is the opcode, 0x01, the year as a big-endian 16-bit value, then
            // month, day, hour, minute and second as one byte each. The fields are taken from dt
            // exactly as given, with no UTC conversion, unlike the date filters of command 87.
            // Sub-second precision is dropped.
            return (new List<byte>()
            {
                0x04,
                0x01,
                (byte)(dt.Year >> 8),
                (byte)(dt.Year),
                (byte)(dt.Month),
                (byte)(dt.Day),
                (byte)(dt.Hour),
                (byte)(dt.Minute),
                (byte)(dt.Second)
            }).ToArray();
        }



        /// <summary>
        /// Command 20: read ADC calibration
        /// </summary>
        public static byte[] BuildReadAdcCalibrationCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x14;
            res[idx++] = 0x00;

            return res;
        }
        /// <summary>
        /// Command 21: calibrate ADC
        /// </summary>
        public static byte[] BuildCalibrateAdcCmd(AdcChannels Channel)
        {
            // Each calibration request covers a single channel, so several channels need several
            // calls.
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x15;
            // The channel enum value is cast straight to a byte, so the protocol number of a
            // channel is its enum value.
            res[idx++] = (byte)Channel;

            return res;
        }

        /// <summary>
        /// Command 5: read tags from device
        /// </summary>
        public static byte[] BuildReadTagsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x05;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 91: read tags from device
        /// </summary>
        public static byte[] BuildReadTagsV2Cmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            // Version 2 of the tag list request differs from command 5 only in its opcode.
            res[idx++] = 0x5B;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 6: read tag
        /// </summary>
        public static byte[] BuildReadTagCfgCmd(int TagId)
        {
            // Commands 6 and 8 identify a tag by two bytes. Tag ids above 65535 keep only their
            // low 16 bits in these frames.
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x06;
            res[idx++] = (byte)(TagId >> 8);
            res[idx++] = (byte)(TagId);

            return res;
        }
        /// <summary>
        /// Command 8: delete tag
        /// </summary>
        public static byte[] BuildDeleteTagCmd(int TagId)
        {
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x08;
            res[idx++] = (byte)(TagId >> 8);
            res[idx++] = (byte)(TagId);

            return res;
        }
        /// <summary>
        /// Command 7: write tag
        /// </summary>
        public static byte[] BuildWriteTagCfgCmd(TagConfig tc, HardwareId hwId, int firmwareVersion)
        {
            // Tag configuration depends on the hardware and firmware of the target.
            byte[] tagArray = tc.ToArray(hwId, firmwareVersion);

            // The buffer is exactly one opcode byte plus the payload.
            byte[] res = new byte[1 + tagArray.Length];
            int idx = 0;

            res[idx++] = 0x07;
            foreach (var x in tagArray)
            {
                res[idx++] = x;
            }

            return res;
        }
        /// <summary>
        /// Command 22: clear tags
        /// </summary>
        public static byte[] BuildClearTagsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x16;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 13: reset software
        /// </summary>
        public static byte[] BuildResetCmd(byte restartReason)
        {
            // The caller supplies the argument byte directly, and it is sent unchanged after
            // opcode 0x0D.
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x0D;
            res[idx++] = restartReason;

            return res;
        }

        /// <summary>
        /// Command 12: set default parameters
        /// </summary>
        public static byte[] BuildSetDefaultsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x0C;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 11: reset logged data
        /// </summary>
        public static byte[] BuildClearLoggedDataCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x0B;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 9: read logged data
        /// </summary>
        /// <param name="StartRecordId">Id of start record to read or 0xFFFFFFFF</param>
        public static byte[] BuildInitLogReadingCmd(UInt32 StartRecordId)
        {
            // The five-byte frame is the opcode plus the start record id as a big-endian unsigned
            // 32-bit value.
            byte[] res = new byte[5];
            int idx = 0;

            res[idx++] = 0x09;
            // Since the parameter is unsigned, the shifts never bring in sign bits. 0xFFFFFFFF is
            // sent as four 0xFF bytes.
            res[idx++] = (byte)(StartRecordId >> 24);
            res[idx++] = (byte)(StartRecordId >> 16);
            res[idx++] = (byte)(StartRecordId >> 8);
            res[idx++] = (byte)(StartRecordId);

            return res;
        }


        /// <summary>
        /// Command 87: read logged data
        /// </summary>
        public static byte[] BuildInitLogReading2Cmd(ReadLoggedDataOptions options)
        {
            // The frame is 17 bytes: opcode (1), index-present flag (1), record index (4), filter
            // flags (1), start date (5) and end date (5). Every section is always written, so each
            // field keeps a fixed offset whether or not the option is set.
            byte[] buff = new byte[1 + 1 + 4 + 1 + 5 + 5];
            int idx;

            ////// Main command
            idx = 0;
            buff[idx++] = 0x57;

            ////// Engage Optional settings

            //// Current log index
            if (!options.StartRecordId.HasValue) {
                buff[idx++] = 0;
                buff[idx++] = 0;
                buff[idx++] = 0;
                buff[idx++] = 0;
                buff[idx++] = 0;
            }
            else
            {
                int curLogIdx = options.StartRecordId.Value;
                // A flag of 1 tells the device that the next four bytes hold a big-endian record
                // index. For example, 258 is sent as 0x00, 0x00, 0x01, 0x02.
                buff[idx++] = 1;
                buff[idx++] = (byte)(curLogIdx >> 24);
                buff[idx++] = (byte)(curLogIdx >> 16);
                buff[idx++] = (byte)(curLogIdx >> 8);
                buff[idx++] = (byte)curLogIdx;
            }


            //// Filter Flags
            // bit0: Read data records
            // bit1: Read alarm records
            // bit2: Read event records
            int filterFlags = 0;
            // The flags combine by bitwise OR. Reading data and event records but not alarms gives
            // 1 | 4 = 5. If all three options are off, the byte is 0.
            if (options.ReadDataRecords) filterFlags |= 1;
            if (options.ReadAlarmRecords) filterFlags |= 2;
            if (options.ReadEventRecords) filterFlags |= 4;

            buff[idx++] = (byte)filterFlags;


            //// Date range (start)
            if (!options.StartDateRange.HasValue)
            {
                buff[idx++] = 0;
                buff[idx++] = 0;
                buff[idx++] = 0;
                buff[idx++] = 0;
                buff[idx++] = 0;
            }
            else
            {
                // The date is converted to UTC before it is split, so the device receives UTC
                // fields whatever the Kind of the supplied value. Only minute precision is kept;
                // seconds are not sent.
                DateTime dateStart = options.StartDateRange.Value.ToUniversalTime();
                // The year is stored as an offset from 2000 in one byte. This covers years 2000 to
                // 2255; any other year wraps through the byte cast.
                buff[idx++] = (byte)(dateStart.Year - 2000);
                buff[idx++] = (byte)(dateStart.Month);
                buff[idx++] = (byte)(dateStart.Day);
                buff[idx++] = (byte)(dateStart.Hour);
                buff[idx++] = (byte)(dateStart.Minute);
            }


            //// Date range (end)
            if (!options.EndDateRange.HasValue)
            {
                buff[idx++] = 0;
                buff[idx++] = 0;
                buff[idx++] = 0;
                buff[idx++] = 0;
                buff[idx++] = 0;
            }
            else
            {
                // As with the start date, the value is converted to UTC first and sent with minute
                // resolution.
                DateTime dateEnd = options.EndDateRange.Value.ToUniversalTime();
                buff[idx++] = (byte)(dateEnd.Year - 2000);
                buff[idx++] = (byte)(dateEnd.Month);
                buff[idx++] = (byte)(dateEnd.Day);
                buff[idx++] = (byte)(dateEnd.Hour);
                buff[idx++] = (byte)(dateEnd.Minute);
            }


            // At this point idx equals 17, the full buffer length, so no byte of the frame is left
            // unset.
            return buff;
        }


        /// <summary>
        /// Command 10: read record(s)
        /// </summary>
        public static byte[] BuildReadLogRecordsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x0A;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 24: read logger state (started or stopped)
        /// </summary>
        public static byte[] BuildReadLoggerStateCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x18;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 23: stop logger
        /// </summary>
        public static byte[] BuildStopLoggerCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            // Stop and start share opcode 0x17 and differ only in the second byte: 0x00 stops the
            // logger and 0x01 starts it.
            res[idx++] = 0x17;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 23: start logger
        /// </summary>
        public static byte[] BuildStartLoggerCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x17;
            res[idx++] = 0x01;

            return res;
        }

        /// <summary>
        /// Command 26: read features
        /// </summary>
        public static byte[] BuildReadFeaturesCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x1A;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 25: write features
        /// </summary>
        public static byte[] BuildWriteFeaturesCmd(FirmwareFeatures ff)
        {
            // The features are a 64-bit value, but only bytes for bits 0 to 31 are written below.
            UInt64 flags = ff.FeaturesFlags;

            // The frame is six bytes: the opcode, 0x01, and four feature bytes.
            byte[] res = new byte[6];
            int idx = 0;

            res[idx++] = 0x19;
            res[idx++] = 0x01;
            // The bytes go out big-endian from bit 24 down to bit 0. Any flags above bit 31 are
            // not sent.
            res[idx++] = (byte)(flags >> 24);
            res[idx++] = (byte)(flags >> 16);
            res[idx++] = (byte)(flags >> 8);
            res[idx++] = (byte)(flags);

            return res;
        }

        /// <summary>
        /// Command 14: read dataflash sector
        /// </summary>
        public static byte[] BuildReadDFSectorCmd(int Sector)
        {
            byte[] res = new byte[5];
            int idx = 0;

            res[idx++] = 0x0E;
            // The sector number is sent as a big-endian 32-bit value. Each mask picks one byte
            // before it is shifted down; for example, sector 1000 becomes 0x00, 0x00, 0x03, 0xE8.
            res[idx++] = (byte)((Sector & 0xFF000000) >> 24);
            res[idx++] = (byte)((Sector & 0x00FF0000) >> 16);
            res[idx++] = (byte)((Sector & 0x0000FF00) >> 8);
            res[idx++] = (byte)((Sector & 0x000000FF));

            return res;
        }

        /// <summary>
        /// Command 15: write dataflash sector
        /// </summary>
        public static byte[] BuildWriteDFSectorCmd(int Sector, byte[] Data)
        {
            // The sector image must be exactly 512 bytes. A null or wrongly sized array throws
            // ArgumentException before any frame is built.
            if (Data == null || Data.Length != 512)
                throw new ArgumentException("Sector data is empty or has incorrect size.");

            // The frame is 517 bytes: one opcode byte, four sector bytes, and the 512 data bytes.
            byte[] res = new byte[1 + 4 + 512];
            int idx = 0;

            res[idx++] = 0x0F;
            res[idx++] = (byte)((Sector & 0xFF000000) >> 24);
            res[idx++] = (byte)((Sector & 0x00FF0000) >> 16);
            res[idx++] = (byte)((Sector & 0x0000FF00) >> 8);
            res[idx++] = (byte)((Sector & 0x000000FF));
            // The data is copied in order, filling offsets 5 through 516.
            for (int i = 0; i < 512; ++i)
            {
                res[idx++] = Data[i];
            }

            return res;
        }

        /// <summary>
        /// Command 16: read dataflash crc
        /// </summary>
        /// <param name="StartSector">Sector</param>
        /// <param name="NumberOfSectors">Number of sectors</param>
        public static byte[] BuildReadDFCrc16Cmd(int StartSector, ushort NumberOfSectors)
        {
            // The seven-byte frame is the opcode, a four-byte big-endian start sector, and a
            // two-byte big-endian sector count.
            byte[] res = new byte[7];
            int idx = 0;

            res[idx++] = 0x10;
            res[idx++] = (byte)((StartSector & 0xFF000000) >> 24);
            res[idx++] = (byte)((StartSector & 0x00FF0000) >> 16);
            res[idx++] = (byte)((StartSector & 0x0000FF00) >> 8);
            res[idx++] = (byte)((StartSector & 0x000000FF));
            // The count is unsigned 16-bit, so its two bytes cover its full range. A count of 300
            // becomes 0x01, 0x2C.
            res[idx++] = (byte)((NumberOfSectors & 0xFF00) >> 8);
            res[idx++] = (byte)((NumberOfSectors & 0x00FF));

            return res;
        }


        /// <summary>
        /// Command 27: read RS-485 port configuration
        /// </summary>
        public static byte[] BuildReadRS485CfgCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x1B;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 28: write RS-485 port configuration
        /// </summary>
        public static byte[] BuildWriteRS485CfgCmd(SerialPortConfig spc, HardwareId hardwareId, int firmwareVersion)
        {
            // Commands 28 and 41 both send a SerialPortConfig payload for the given hardware and
            // firmware. Only the opcode tells the device which port it is for.
            byte[] cfgArray = spc.ToArray(hardwareId, firmwareVersion);

            // The buffer is exactly one opcode byte plus the payload.
            byte[] res = new byte[1 + cfgArray.Length];
            int idx = 0;

            res[idx++] = 0x1C;
            foreach (var x in cfgArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 40: Read UART1 config
        /// </summary>
        public static byte[] BuildReadUart1CfgCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x28;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 41: Write UART1 config
        /// </summary>
        public static byte[] BuildWriteUart1CfgCmd(SerialPortConfig spc, HardwareId hardwareId, int firmwareVersion)
        {
            // UART1 reuses the RS-485 frame shape, with opcode 0x29 in place of 0x1C.
            byte[] cfgArray = spc.ToArray(hardwareId, firmwareVersion);

            byte[] res = new byte[1 + cfgArray.Length];
            int idx = 0;

            res[idx++] = 0x29;
            foreach (var x in cfgArray)
            {
                res[idx++] = x;
            }

            return res;
        }



        /// <summary>
        /// Command 42: read cell modem configuration
        /// </summary>
        public static byte[] BuildReadCellCfgCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x2A;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 43: write cell modem configuration
        /// </summary>
        public static byte[] BuildWriteCellCfgCmd(CellConfig ac, HardwareId hwId, int firmwareVersion)
        {
            // The cell modem configuration is serialized for the given hardware and firmware and
            // copied after opcode 0x2B with no padding.
            byte[] cfgArray = ac.ToArray(hwId, firmwareVersion);

            byte[] res = new byte[1 + cfgArray.Length];
            int idx = 0;

            res[idx++] = 0x2B;
            foreach (var x in cfgArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 29: read HW status
        /// </summary>
        public static byte[] BuildReadHWStatusCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x1D;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 44: read TLC2543 selftest result
        /// </summary>
        public static byte[] BuildReadTlc2543SelftestCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x2C;
            res[idx++] = 0x00;

            return res;
        }


        /// <summary>
        /// Command 60: read DO initial state and limits
        /// </summary>
        public static byte[] BuildReadDOStateConfigCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x3C;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 61: write DO initial state and limits
        /// </summary>
        public static byte[] BuildWriteDOStateConfigCmd(DigitalOutputsStateConfig state, int firmwareVersion)
        {
            // The digital output state is serialized with only the firmware version; unlike most
            // writers here, the hardware id is not passed.
            byte[] stateArray = state.ToArray(firmwareVersion);

            byte[] res = new byte[1 + stateArray.Length];
            int idx = 0;

            res[idx++] = 0x3D;
            foreach (var x in stateArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 88: read DO control by tag
        /// </summary>
        public static byte[] BuildReadDOControlByTagCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x58;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 89: write DO control by tag
        /// </summary>
        public static byte[] BuildWriteDOControlByTagCmd(DigitalOutputControlByTag cfg, int firmwareVersion)
        {
            // Control-by-tag settings are serialized with the firmware version only, then prefixed
            // by opcode 0x59.
            byte[] stateArray = cfg.ToArray(firmwareVersion);

            byte[] res = new byte[1 + stateArray.Length];
            int idx = 0;

            res[idx++] = 0x59;
            foreach (var x in stateArray)
            {
                res[idx++] = x;
            }

            return res;
        }



        /// <summary>
        /// Command 78: read expression list
        /// </summary>
        public static byte[] BuildReadExpressionListCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x4E;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 79: read expression item
        /// </summary>
        public static byte[] BuildReadExpressionItemCmd(int addr)
        {
            // Expression items are addressed by a 32-bit big-endian value, unlike the 16-bit ids
            // used by actions and bit map items.
            byte[] res = new byte[5];
            int idx = 0;

            res[idx++] = 0x4F;
            // The address 0x00000102 is sent as 0x00, 0x00, 0x01, 0x02.
            res[idx++] = (byte)((addr >> 24) & 0xFF);
            res[idx++] = (byte)((addr >> 16) & 0xFF);
            res[idx++] = (byte)((addr >> 8) & 0xFF);
            res[idx++] = (byte)(addr & 0xFF);

            return res;
        }

        /// <summary>
        /// Command 80: write expression item
        /// </summary>
        public static byte[] BuildWriteExpressionItemCmd(UserDefinedExpression item)
        {
            // The expression serializes itself without any hardware or firmware input.
            byte[] itemArray = item.ToArray();

            // Only the opcode precedes the payload in this two-extra-byte buffer, so the frame
            // ends with a zero byte.
            byte[] res = new byte[2 + itemArray.Length];
            int idx = 0;

            res[idx++] = 0x50;
            foreach (var x in itemArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 81: delete expression item
        /// </summary>
        public static byte[] BuildDeleteExpressionItemCmd(int addr)
        {
            // Deleting an expression uses the same 32-bit big-endian address as reading one.
            byte[] res = new byte[5];
            int idx = 0;

            res[idx++] = 0x51;
            res[idx++] = (byte)((addr >> 24) & 0xFF);
            res[idx++] = (byte)((addr >> 16) & 0xFF);
            res[idx++] = (byte)((addr >> 8) & 0xFF);
            res[idx++] = (byte)(addr & 0xFF);

            return res;
        }

        /// <summary>
        /// Command 82: delete all expression items
        /// </summary>
        public static byte[] BuildDeleteAllExpressionItemsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x52;
            res[idx++] = 0x00;

            return res;
        }



        /// <summary>
        /// Command 92: read action list
        /// </summary>
        public static byte[] BuildReadActionsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x5C;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 93: read action config
        /// </summary>
        public static byte[] BuildReadActionCfgCmd(int id)
        {
            // Action ids are 16-bit big-endian values, in the same form for read (0x5D) and delete
            // (0x5F).
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x5D;
            res[idx++] = (byte)(id >> 8);
            res[idx++] = (byte)(id);

            return res;
        }
        /// <summary>
        /// Command 95: delete action
        /// </summary>
        public static byte[] BuildDeleteActionCmd(int id)
        {
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x5F;
            res[idx++] = (byte)(id >> 8);
            res[idx++] = (byte)(id);

            return res;
        }

        /// <summary>
        /// Command 94: write action
        /// </summary>
        public static byte[] BuildWriteActionCfgCmd(ActionConfig ac, HardwareId hwId, int firmwareVersion)
        {
            // The action configuration is serialized for the given hardware and firmware and
            // prefixed by opcode 0x5E, with no padding.
            byte[] cfgArray = ac.ToArray(hwId, firmwareVersion);

            byte[] res = new byte[1 + cfgArray.Length];
            int idx = 0;

            res[idx++] = 0x5E;
            foreach (var x in cfgArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 96: clear all actions
        /// </summary>
        public static byte[] BuildClearActionsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x60;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 111: CG Probe DIO configuration
        /// </summary>
        public static byte[] BuildReadCGProbeDioConfigCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x6F;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 112: CG Probe DIO configuration
        /// </summary>
        public static byte[] BuildWriteCGProbeDioConfigCmd(CGProbeDIOConfig cfg, HardwareId hardwareId, int firmwareVersionNumber)
        {
            // The peripheral writers for commands 112, 98, 106 and 108 share one shape: serialize
            // for the given hardware and firmware, then copy the payload after the opcode into a
            // buffer of exactly one extra byte.
            byte[] tagArray = cfg.ToArray(hardwareId, firmwareVersionNumber);

            byte[] res = new byte[1 + tagArray.Length];
            int idx = 0;

            res[idx++] = 0x70;
            foreach (var x in tagArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 97: CG Mini DIO configuration
        /// </summary>
        public static byte[] BuildReadCGMiniDioConfigCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x61;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 98: CG Mini DIO configuration
        /// </summary>
        public static byte[] BuildWriteCGMiniDioConfigCmd(CGMiniPeripheralsConfig cfg, HardwareId hardwareId, int firmwareVersionNumber)
        {
            // Only the configuration type and the opcode 0x62 differ from the command 112 builder.
            byte[] tagArray = cfg.ToArray(hardwareId, firmwareVersionNumber);

            byte[] res = new byte[1 + tagArray.Length];
            int idx = 0;

            res[idx++] = 0x62;
            foreach (var x in tagArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 105: FX30 DIO configuration
        /// </summary>
        public static byte[] BuildReadFX30ConfigCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x69;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 106: FX30 DIO configuration
        /// </summary>
        public static byte[] BuildWriteFX30ConfigCmd(FX30PeripheralsConfig cfg, HardwareId hardwareId, int firmwareVersionNumber)
        {
            // FX30 settings are framed in the same way, with opcode 0x6A.
            byte[] tagArray = cfg.ToArray(hardwareId, firmwareVersionNumber);

            byte[] res = new byte[1 + tagArray.Length];
            int idx = 0;

            res[idx++] = 0x6A;
            foreach (var x in tagArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 107: Pico Wipom devices
        /// </summary>
        public static byte[] BuildReadPicoConfigCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x6B;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 108: Pico Wipom devices
        /// </summary>
        public static byte[] BuildWritePicoConfigCmd(PicoWipomPeripheralsConfig cfg, HardwareId hardwareId, int firmwareVersionNumber)
        {
            // Pico settings use opcode 0x6C with the same one-opcode-plus-payload layout.
            byte[] tagArray = cfg.ToArray(hardwareId, firmwareVersionNumber);

            byte[] res = new byte[1 + tagArray.Length];
            int idx = 0;

            res[idx++] = 0x6C;
            foreach (var x in tagArray)
            {
                res[idx++] = x;
            }

            return res;
        }

        /// <summary>
        /// Command 100: Read all sensors
        /// </summary>
        public static byte[] BuildReadSensorsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x64;
            res[idx++] = 0x00;

            return res;
        }

        /// <summary>
        /// Command 101: Read single sensor configuration
        /// </summary>
        public static byte[] BuildReadSensorCmd(int rtu)
        {
            // The rtu number is sent as a 16-bit big-endian value. An rtu of 258 becomes 0x01,
            // 0x02.
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x65;
            res[idx++] = (byte)(rtu >> 8);
            res[idx++] = (byte)(rtu);

            return res;
        }

        /// <summary>
        /// Command 102: Write sensor configuration
        /// </summary>
        public static byte[] BuildWriteSensorCmd(int rtu, int type)
        {
            // The five-byte frame is the opcode followed by two big-endian 16-bit fields, rtu
            // first and then type. For example, rtu 1 with type 260 gives 0x66, 0x00, 0x01, 0x01,
            // 0x04.
            byte[] res = new byte[5];
            int idx = 0;

            res[idx++] = 0x66;
            res[idx++] = (byte)(rtu >> 8);
            res[idx++] = (byte)(rtu);
            res[idx++] = (byte)(type >> 8);
            res[idx++] = (byte)(type);

            return res;
        }

        /// <summary>
        /// Command 103: Delete sensor configuration
        /// </summary>
        public static byte[] BuildDeleteSensorCmd(int rtu)
        {
            // Deletion identifies a sensor by the same two-byte rtu as command 101.
            byte[] res = new byte[3];
            int idx = 0;

            res[idx++] = 0x67;
            res[idx++] = (byte)(rtu >> 8);
            res[idx++] = (byte)(rtu);

            return res;
        }

        /// <summary>
        /// Command 104: Drop all sensor configurations
        /// </summary>
        public static byte[] BuildClearSensorsCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x68;
            res[idx++] = 0x00;

            return res;
        }


        /// <summary>
        /// This builder is internal and has no summary; its opcode is 0x6D, and it takes the usual
        /// zero argument byte.
        /// </summary>
        internal static byte[] BuildReadLicenseNumberCmd()
        {
            byte[] res = new byte[2];
            int idx = 0;

            res[idx++] = 0x6D;
            res[idx++] = 0x00;

            return res;
        }


        /// <summary>
        /// The frame is the opcode 0x6E, a fixed 0x01, a one-byte length, and then the string bytes
        /// appended by the helper. A null licenseNumber throws when its Length is read.
        /// </summary>
        internal static byte[] BuildWriteLicenseNumberCmd(string licenseNumber)
        {
            List<byte> res = new List<byte>();
            res.Add(0x6E);
            res.Add(0x01);
            // The length prefix is the character count cast to a byte, so lengths over 255 wrap.
            // For example, 260 characters are announced as 4.
            res.Add((byte)licenseNumber.Length);
            // The helper receives the same character count that was written as the prefix, so both
            // describe the same number of characters.
            Utils.AddStringToBytesList(licenseNumber, res, licenseNumber.Length);

            return res.ToArray();
        }
        #endregion
    }

    /// <summary>
    /// Exception type for protocol-level failures, carrying an optional numeric code alongside the
    /// message.
    /// </summary>
    public class ProtocolErrorException : Exception
    {
        /// <summary>
        /// This field is public and writable. It keeps its default of 0 unless a code is passed to
        /// the constructor or set later.
        /// </summary>
        public int ErrorCode;

        /// <summary>
        /// The parameterless form leaves the base exception's default message and an ErrorCode of
        /// 0.
        /// </summary>
        public ProtocolErrorException() { }
        /// <summary>
        /// When errCode is omitted, ErrorCode is 0, the same value the parameterless constructor
        /// leaves.
        /// </summary>
        public ProtocolErrorException(string message, int errCode = 0) : base(message)
        {
            ErrorCode = errCode;
        }
    }
}
