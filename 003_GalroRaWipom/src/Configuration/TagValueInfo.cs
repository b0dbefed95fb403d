/*
 * Holds one tag reading in several forms: a state, the raw value as unsigned, signed and float, a
 * calculated float and an optional holding-register value.
 */
namespace GalroRa.Wipom.Configuration
{
    public class TagValueInfo
    {
        public int Id;
        public int State;
        public uint RawValueAsUInt;
        public int RawValueAsInt;
        public float RawValueAsFloat;
        public float CalcValueAsFloat;
        public float? HoldingRegValue;

        /// <summary>
        /// Overwrites every field of dest; dest must not be null.
        /// </summary>
        public void CopyTo(TagValueInfo dest)
        {
            dest.Id = Id;
            dest.State = State;
            dest.RawValueAsUInt = RawValueAsUInt;
            dest.RawValueAsInt = RawValueAsInt;
            dest.RawValueAsFloat = RawValueAsFloat;
            dest.CalcValueAsFloat = CalcValueAsFloat;
            dest.HoldingRegValue = HoldingRegValue;
        }
    }
}
