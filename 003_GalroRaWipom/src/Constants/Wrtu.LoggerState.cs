/*
 * Logger run states; Unknown is 0, so it is also the default value.
 */
namespace GalroRa.Wipom.Constants
{
	public enum LoggerState
	{
		Unknown = 0,
		Stopped = 1,
		Started = 2
	}
}
