// Stand-in for the WiPOMLicense library (offline check of a device licence key against its
// serial number), which is not available. It refuses every key.
namespace WiPOMLicense
{
    public static class WipomLicenseTools
    {
        public static bool IsKeyValid(string serial, string licenseKey)
        {
            return false;
        }
    }
}
