/*
 * Static checks for user input: email, IP address and URL text. It also has two alarm helpers: one
 * tells whether a limit alarm level is switched on in an alarm configuration, and one tells
 * whether a stored alarm type byte fits an action.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using GalroRa.Wipom.Constants;


namespace GalroRa.WipomClient.Helpers
{
    public static class ValidationRules
    {
        /// <summary>
        /// A null email counts as valid; other text is trimmed before checking.
        /// </summary>
        public static bool IsEmailValid(string Email)
        {
            if (Email == null)
                return true;

            Email = Email.Trim();

            int index_at = Email.LastIndexOf('@');
            if (index_at < 0)
                return false;

            string before_at = Email.Substring(0, index_at);
            string after_at = Email.Substring(index_at + 1, Email.Length - index_at - 1);

            if ((before_at.Length <= 0) || (after_at.Length <= 0))
                return false;

            if (after_at.Contains(".") == false)
                return false;

            string[] parts = after_at.Split('.');
            before_at = parts[0];
            after_at = parts[1];

            if ((before_at.Length <= 0) || (after_at.Length <= 0))
                return false;

            return true;
        }

        public static bool IsIPAddressValid(string ipAddr)
        {
            IPAddress ipVal;
            // Accepts any text that IPAddress.TryParse takes, whether IPv4 or IPv6.
            if (IPAddress.TryParse(ipAddr, out ipVal))
                return true;
            else
                return false;
        }

        public static bool IsUrlValid(string url)
        {
            if (Regex.IsMatch(url, @"^https?:\/\/", RegexOptions.IgnoreCase))
                return false;

            url = "http://" + url;

            Uri uriVal;
            return Uri.TryCreate(url, UriKind.Absolute, out uriVal) 
                && uriVal.Scheme == Uri.UriSchemeHttp;
        }


        public static bool LimitAlarmEnabled(GalroRa.Wipom.Configuration.AlarmConfig alarmCfg, 
            GalroRa.Wipom.Constants.ActionAlarm actionAlarm)
        {
            // Each of the five limit levels reads its own flag, and any nonzero value means
            // enabled; any other action has no flag and counts as enabled.
            if (actionAlarm == ActionAlarm.LimitHighHigh)
                return alarmCfg.HighHighEnabled != 0;
            else if (actionAlarm == ActionAlarm.LimitHigh)
                return alarmCfg.HighEnabled != 0;
            else if (actionAlarm == ActionAlarm.LimitNormal)
                return alarmCfg.NormalEnabled != 0;
            else if (actionAlarm == ActionAlarm.LimitLow)
                return alarmCfg.LowEnabled != 0;
            else if (actionAlarm == ActionAlarm.LimitLowLow)
                return alarmCfg.LowLowEnabled != 0;
            return true;
        }

        /// <summary>
        /// Value-changed and exact-value actions match their own alarm types; every other action
        /// matches a limit alarm.
        /// </summary>
        public static bool AlarmTypeMatch(Wipom.Constants.ActionAlarm actionAlarm, byte alarmType)
        {
            if (actionAlarm == GalroRa.Wipom.Constants.ActionAlarm.ValueChanged)
                return alarmType == (byte)GalroRa.Wipom.Constants.AlarmTypes.WRTU_ALARM_TYPE_VALUECHANGE;
            else if (actionAlarm == GalroRa.Wipom.Constants.ActionAlarm.ExactValue)
                return alarmType == (byte)GalroRa.Wipom.Constants.AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE;
            return alarmType == (byte)GalroRa.Wipom.Constants.AlarmTypes.WRTU_ALARM_TYPE_LIMIT;
        }
    }
}
