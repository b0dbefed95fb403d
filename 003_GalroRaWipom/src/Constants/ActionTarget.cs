/*
 * Int codes for action targets. Target1 and Target2 are distinct single bits (2 and 4), so OR-ing
 * both gives 6.
 */
namespace GalroRa.Wipom.Constants
{
    public static class ActionTarget
    {
        public static readonly int None = 0;
        public static readonly int Special = 1;
        public static readonly int Target1 = 2; // 0b00000010;
        public static readonly int Target2 = 4; // 0B00000100
    }
}
