using System;

using System.Text.RegularExpressions;
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;





namespace GalroRa.WipomClient.Helpers
{
  public class Utilities
  {

    /// <summary>
    /// Selects the first item whose text equals ItemText exactly. With no match, the current
    /// selection is left unchanged.
    /// </summary>
    public static void SelectItemInDropList(ComboBox ctrl, string ItemText)
    {
      // Make sure method has been given a ComboBox
      if (ctrl == null)
        throw new ArgumentNullException(@"ctrl");

      // Attempt to find the item in the ComboBox
      for (int i = 0; i < ctrl.Items.Count; ++i)
      {
        string currItem = ctrl.Items[i].ToString();

        if (currItem != null && currItem == ItemText)
        {
          // Select the item we have found in the ComboBox
          ctrl.SelectedIndex = i;
          break;
        }
      }
    }

    //---------------------------------------------
    public static string GetTextForTimePeriod(int PeriodInSeconds)
    {
      // Known periods get friendly labels. Any other value becomes "{n} sec", which
      // GetPeriodInSecondsFromText reads back.
      string Result;

      switch (PeriodInSeconds)
      {
        case 5: Result = "5 sec"; break;
        case 10: Result = "10 sec"; break;
        case 15: Result = "15 sec"; break;
        case 30: Result = "30 sec"; break;
        case 60: Result = "1 min"; break;
        case 120: Result = "2 min"; break;
        case 180: Result = "3 min"; break;
        case 240: Result = "4 min"; break;
        case 300: Result = "5 min"; break;
        case 600: Result = "10 min"; break;
        case 900: Result = "15 min"; break;
        case 1800: Result = "30 min"; break;
        case 3600: Result = "1 hour"; break;
        case 7200: Result = "2 hours"; break;
        case 10800: Result = "3 hours"; break;
        case 14400: Result = "4 hours"; break;
        case 21600: Result = "6 hours"; break;
        case 28800: Result = "8 hours"; break;
        case 43200: Result = "12 hours"; break;
        case 86400: Result = "1 day"; break;

        default: Result = String.Format("{0} sec", PeriodInSeconds); break;
      }

      return Result;
    }

    //---------------------------------------------
    public static int GetPeriodInSecondsFromText(string PeriodAsText)
    {
      // The inverse of GetTextForTimePeriod. Labels must match exactly, including case and
      // spacing.
      int Result;

      switch (PeriodAsText)
      {
        case "5 sec": Result = 5; break;
        case "10 sec": Result = 10; break;
        case "15 sec": Result = 15; break;
        case "30 sec": Result = 30; break;
        case "1 min": Result = 60; break;
        case "2 min": Result = 120; break;
        case "3 min": Result = 180; break;
        case "4 min": Result = 240; break;
        case "5 min": Result = 300; break;
        case "10 min": Result = 600; break;
        case "15 min": Result = 900; break;
        case "30 min": Result = 1800; break;
        case "1 hour": Result = 3600; break;
        case "2 hours": Result = 7200; break;
        case "3 hours": Result = 10800; break;
        case "4 hours": Result = 14400; break;
        case "6 hours": Result = 21600; break;
        case "8 hours": Result = 28800; break;
        case "12 hours": Result = 43200; break;
        case "1 day": Result = 86400; break;

        default:
          // Takes the number before the first space, so "45 sec" gives 45. Text without a space
          // makes Substring throw, and a non-numeric prefix makes int.Parse throw.
          var splitIndex = PeriodAsText.IndexOf(' ');
          PeriodAsText = PeriodAsText.Substring(0, splitIndex);
          Result = int.Parse(PeriodAsText);
          break;
      }

      return Result;
    }

    //---------------------------------------------
    public static bool IsValidDataPushingUrl(string Value, bool allowBlank = true)
    {
      // Make sure empty ('') HTTP Info is always OK.
      // This means that data pushing for that entry is disabled.

      if (Value == "") return allowBlank;

      // Check for 'static' pushing urls that would always be OK
      // against protocols that are valid for data pushing but with
      // different limitations on url formatting
      // more 'static' data just means no '<>' brackets.

      var staticOne = "<[^<>]*>";

      var replacement = "0";

      // make our replacements in to the value trying to validate

      Value = Regex.Replace(Value, staticOne, replacement);



      // now process

      Uri validatedUri;

      // Only absolute URLs with the http, https, mqtt or mqtts schemes pass. Only the exact empty
      // string counts as blank, so whitespace fails.
      if (Uri.TryCreate(Value, UriKind.Absolute, out validatedUri))
      {
        bool isHttp = validatedUri.Scheme == Uri.UriSchemeHttp
          || validatedUri.Scheme == Uri.UriSchemeHttps;

        bool isMqtt = validatedUri.Scheme == "mqtt"
          || validatedUri.Scheme == "mqtts";

        if (isHttp || isMqtt)
          return true;
      }

      return false;
    }

    //---------------------------------------------
    public static bool IsValidDataPushingOffset(int Value)
    {
      // Accepts 0 to 59 inclusive.
      return !(Value < 0 || Value > 59);
    }


    //---------------------------------------------
    public static bool IsValidMqttKeepAlivePeriod(int Value)
    {
      // Accepts 60 to 3600 inclusive.
      return !(Value < 60 || Value > 3600);
    }

    internal static bool IsValidMqttReConnectPeriod(int Value)
    {
      // Accepts 0 to 3600 inclusive.
      return !(Value <0 || Value > 3600);
    }

    //---------------------------------------------
    public static bool IsValidJson(string Value)
    {
      // Check for 'dynamic' pushing urls that would always be OK
      // at this level of input validation

      var dynamicOnes = "\\$[^\\$]*\\$";

      var replacement = "0";

      // Each $...$ token becomes 0 so a template parses as JSON. For example, {"v": $tag$} becomes
      // {"v": 0}.
      Value = Regex.Replace(Value, dynamicOnes, replacement);

      try
      {
        // The JObject cast makes a top-level array or scalar fail as well as malformed text.
        var obj = (JObject)JsonConvert.DeserializeObject(Value);
      }
      catch
      {
        return false;
      }

      return true;   // not an exception, so must be okay... :)
    }

    public static string RegulateUrl(string rawUrl, bool isHttpSchema)
    {

      // Only the exact empty string short-circuits. Whitespace is trimmed and still gets a scheme
      // prefix.
      if (rawUrl == string.Empty)
        return string.Empty;

      string result = rawUrl.Trim().Replace('\\','/');
      string[] parts = result.Split(new string[] { " : " }, StringSplitOptions.RemoveEmptyEntries);
      if (parts.Length > 1)
        result = parts[1];

      if (isHttpSchema)
      {
        if (!result.ToLower().StartsWith("http"))
          result = "http://" + result;
      }
      else
      {
        if (!result.ToLower().StartsWith("mqtt"))
          result = "mqtt://" + result;
      }

      return result;
    }

  }
}
