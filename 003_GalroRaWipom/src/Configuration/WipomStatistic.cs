/*
 * Holds a cell connection state code, an IP address, an operator name and a CCID. It reads them
 * from a versioned record and turns the state code into a readable phrase.
 */
using System;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.Wipom.Configuration
{
    public class WipomStatistic
    {
        /// <summary>
        /// CellStateText compares this against WipomCellState values cast to int.
        /// </summary>
        public int CellState;
        public string IPAddress;
        public string OperatorName;
        public string CCID;

        /// <summary>
        /// Maps each listed WipomCellState to a fixed phrase; any other code gives an empty string.
        /// </summary>
        public string CellStateText
        {
            get
            {
                string retVal = "";
                switch (CellState)
                {
                    case (int)WipomCellState.WCS_Idle:
                        retVal = "Idle";
                        break;

                    case (int)WipomCellState.WCS_StartingTCPServer:
                        retVal = "Starting TCP Listen Server";
                        break;

                    case (int)WipomCellState.WCS_WaitingForIncomingConn:
                        retVal = "Waiting for Incoming Connection";
                        break;

                    case (int)WipomCellState.WCS_StoppingTCPServer:
                        retVal = "Stopping TCP Listen Server";
                        break;

                    case (int)WipomCellState.WCS_StartingTCPClient:
                        retVal = "Starting TCP Client";
                        break;

                    case (int)WipomCellState.WCS_StopTCPClient:
                        retVal = "Stop TCP Client";
                        break;

                    case (int)WipomCellState.WCS_StartingCellData:
                        retVal = "Opening Cell Data Connection";
                        break;

                    case (int)WipomCellState.WCS_StoppingCellData:
                        retVal = "Closing Cell Data Connection";
                        break;

                    case (int)WipomCellState.WCS_TurnONModem:
                        retVal = "Turning modem's hardware ON";
                        break;

                    case (int)WipomCellState.WCS_TurnOFFModem:
                        retVal = "Turning modem's hardware OFF";
                        break;

                    case (int)WipomCellState.WCS_HardResetModem:
                        retVal = "Hardware reset of modem";
                        break;

                    case (int)WipomCellState.WCS_ProcessingIncomingRequest:
                        retVal = "Processing incoming request";
                        break;

                    case (int)WipomCellState.WCS_ProcessingAlarms:
                        retVal = "Processing alarms";
                        break;

                    case (int)WipomCellState.WCS_ModemDetect:
                        retVal = "Detecting modem";
                        break;

                    case (int)WipomCellState.WCS_SoftResetModem:
                        retVal = "Software reset of modem";
                        break;

                    case (int)WipomCellState.WCS_ProcessingDataPush:
                        retVal = "Processing data push";
                        break;

                    case (int)WipomCellState.WCS_SyncTimeFromInternet:
                        retVal = "Synchronyzing time from Internet ...";
                        break;
                    case (int)WipomCellState.WCS_MQTTService:
                        retVal = "MQTT service is running";
                        break;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Layout: a version byte, a state byte, then length-prefixed strings, with the IP address
        /// always present, the operator name from version 2 and the CCID from version 3. A version
        /// 1 record with an 8-byte address ends at offset + 3 + 8 = offset + 11. Fields a record
        /// lacks keep their previous values, which are null on a new instance, and no end index is
        /// returned.
        /// </summary>
        public void Parse(byte[] data, int offset)
        {
            int Index = offset;
            int Length;

            byte recordVersion = data[Index++];

            // The state is one byte, so codes run from 0 to 255.
            CellState = data[Index++];

            // Each string is a length byte followed by that many bytes; a length of 0 moves Index
            // by just one byte.
            Length = data[Index++];
            IPAddress = Utils.GetString(data, Index, Length);
            Index += Length;

            if (recordVersion >= 2)
            {
                Length = data[Index++];
                OperatorName = Utils.GetString(data, Index, Length);
                Index += Length;
            }

            if (recordVersion >= 3)
            {
                Length = data[Index++];
                CCID =  Utils.GetString(data, Index, Length);
                Index += Length;
            }
        }
    }
}
