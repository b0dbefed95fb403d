/*
 * Int codes for special action targets: 0 for none, 1 for pushing ADC buffers.
 */
namespace GalroRa.Wipom.Constants
{
    public static class SpecialActionTarget
    {
        public static readonly int None = 0;
        public static readonly int TG_PushAdcBuffers = 1;
    }
}
