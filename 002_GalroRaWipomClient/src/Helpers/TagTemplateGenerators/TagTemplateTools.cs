/*
 * Validates a comma-separated list of device EUIs, each needing exactly 16 hex digits once
 * separators are stripped.
 */
using GalroRa.WipomClient.Helpers.Extensions;
using System;
using System.Linq;

namespace GalroRa.WipomClient.Helpers.TagTemplateGenerators
{
  public static class TagTemplateTools
  {
    public static bool IsValidDeviceEui(string deviceEuis)
    {
      if(string.IsNullOrWhiteSpace(deviceEuis))
        return false;
      var devEui = deviceEuis.Split(',');
      for (int i = 0; i < devEui.Length; ++i)
      {
        string v = devEui[i];
        // For example, " 00-1a-22-33-44-55-66-77 " becomes 16 uppercase hex characters and passes.
        // Uppercasing is required because IsHexNumber accepts only A–F. An empty item, as in
        // "a,,b", fails the length test.
        string value = v.Trim().Replace("-", "").Replace(" ", "").ToUpper();
        if (value.Length != 16)
          return false;
        if (value.Where(o => o.IsHexNumber() == false).Count() > 0)
          return false;
      }
      return true;
    }
  }
}
