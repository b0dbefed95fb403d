/*
 * Operation states; Idle is 0, and the members after it count up from 1.
 */
namespace GalroRa.Wipom.Helpers
{
    public enum OperationState : int
    {
        Idle = 0,
        InProgress,
        Completed,
        Failed,
        Skipped,
    }
}
