/*
 * Byte codes for a restart request: 0 for a user request, 1 for a software upgrade.
 */
namespace GalroRa.Wipom.Constants
{
    public static class RestartReason
    {
        public static readonly byte UserRequest = 0;
        public static readonly byte SoftwareUpgrade = 1;
    }
}
