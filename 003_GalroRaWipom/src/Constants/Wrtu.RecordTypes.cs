/*
 * Record kinds in a byte; the default value is Data (0), not None (0xFF).
 */
namespace GalroRa.Wipom.Constants
{
	public enum RecordTypes : byte
	{
		None = 0xFF,
		Data = 0x00,
		Event = 0x01,
		Alarm = 0x02		
	}
}
