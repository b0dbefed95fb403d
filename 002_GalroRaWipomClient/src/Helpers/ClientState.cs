/*
 * Lists client connection states; Unknown is 0, the default value.
 */
namespace GalroRa.WipomClient.Helpers
{
    public enum ClientState : int
    {
        Unknown,
        Offline,
        Online,
        FirmwareUpdate,
    }
}
