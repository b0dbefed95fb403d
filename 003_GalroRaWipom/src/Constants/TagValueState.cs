/*
 * Byte codes 0 to 11 for the state of a tag's value, covering not read, valid, reply problems,
 * Modbus errors, a TCP connect failure and not pushed. A lookup turns each code into display text.
 * The static constructor fills the name table once, before the class is first used.
 */
using System;
using System.Collections.Generic;

namespace GalroRa.Wipom.Constants
{
    public static class TagValueState
    {
        public const byte NotRead = 0;
        public const byte NotValid = 1;
        public const byte Valid = 2;
        public const byte NoReply = 3;
        public const byte BadReply = 4;
        public const byte ModbusException = 5;
        public const byte ModbusBadAddress = 6;
        public const byte ModbusFailure = 7;
        public const byte ModbusBusy = 8;
        public const byte ModbusBadGateway = 9;
        public const byte TcpNotConnected = 10;
        public const byte NotPushed = 11;

        /// <summary>
        /// Keys are int, so the byte constants are cast when added. Dictionary.Add throws on a
        /// duplicate key, so two states sharing a value would make type initialization fail.
        /// </summary>
        private static Dictionary<int, String> StateNames;

        static TagValueState()
        {
            StateNames = new Dictionary<int, string>();
            StateNames.Add((int)TagValueState.NotRead, "Not Read");
            StateNames.Add((int)TagValueState.NotValid, "Not Valid");
            StateNames.Add((int)TagValueState.Valid, "Valid");
            StateNames.Add((int)TagValueState.NoReply, "No Reply");
            StateNames.Add((int)TagValueState.BadReply, "Bad Reply");
            StateNames.Add((int)TagValueState.ModbusException, "MB Exception");
            StateNames.Add((int)TagValueState.ModbusBadAddress, "MB Bad Address");
            StateNames.Add((int)TagValueState.ModbusFailure, "MB Failure");
            StateNames.Add((int)TagValueState.ModbusBusy, "MB Busy");
            StateNames.Add((int)TagValueState.ModbusBadGateway, "MB Bad Gateway");
            StateNames.Add((int)TagValueState.TcpNotConnected, "Connect Failed");
            StateNames.Add((int)TagValueState.NotPushed, "Not Pushed");
        }

        /// <summary>
        /// Takes any int and returns "Unknown" for codes with no entry. Example: 10 returns
        /// "Connect Failed" and 12 returns "Unknown".
        /// </summary>
        public static string GetStateName(int state)
        {
            if (!StateNames.ContainsKey(state))
                return "Unknown";

            return StateNames[state];
        }
    }
}
