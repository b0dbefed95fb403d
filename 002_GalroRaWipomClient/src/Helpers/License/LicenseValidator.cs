/*
 * Rejects null, empty or whitespace-only license numbers before checking the key against the
 * serial.
 */
namespace GalroRa.WipomClient.Helpers.License
{
  using WiPOMLicense;

  public class LicenseValidator
  {
    public static bool IsLicenseValid(string licenseNumber, string serial)
    {
      if (string.IsNullOrWhiteSpace(licenseNumber))
        return false;

      return WipomLicenseTools.IsKeyValid(serial, licenseNumber);
    }
  }
}
