/*
 * Tests for a digit 0–9 or uppercase A–F; lowercase letters fail.
 */
using System;

namespace GalroRa.WipomClient.Helpers.Extensions
{
  public static class CharExtensions
  {
    private static string HexChars = "0123456789ABCDEF";

    public static bool IsHexNumber(this char ch)
    {
      return HexChars.IndexOf(ch) >= 0;
    }
  }
}
