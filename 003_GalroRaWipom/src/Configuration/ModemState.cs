/*
 * Holds five integer modem readings: CsqRaw, CsqdBm, SimError, SimStatus and RegStatus.
 */
namespace GalroRa.Wipom.Configuration
{
    public class ModemState
    {
        public int CsqRaw;
        public int CsqdBm;
        public int SimError;
        public int SimStatus;
        public int RegStatus;
    }
}
