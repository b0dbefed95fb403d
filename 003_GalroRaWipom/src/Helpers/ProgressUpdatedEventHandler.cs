/*
 * Delegate type for handlers that take ProgressUpdatedEventArgs.
 */
namespace GalroRa.Wipom.Helpers
{
    public delegate void ProgressUpdatedEventHandler(object sender, ProgressUpdatedEventArgs e);
}
