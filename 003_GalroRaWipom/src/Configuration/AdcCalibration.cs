/*
 * Holds two double zero-offset values in volts, one for AN2 and one for AN3.
 */
namespace GalroRa.Wipom.Configuration
{
    public class AdcCalibration
    {
        public double AN2ZeroOffsetVolts { get; set; }

        public double AN3ZeroOffsetVolts { get; set; }
    }
}
