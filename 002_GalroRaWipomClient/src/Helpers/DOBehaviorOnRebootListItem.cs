/*
 * Wraps a reboot behavior value for a list control; ToString and Parse map the three values to and
 * from the texts OFF, ON and Keep Last State.
 */
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Helpers
{
    class DOBehaviorOnRebootListItem
    {
        public DOBehaviorOnReboot Value;

        public DOBehaviorOnRebootListItem()
        {
            this.Value = DOBehaviorOnReboot.OFF;
        }

        public DOBehaviorOnRebootListItem(DOBehaviorOnReboot value)
        {
            this.Value = value;
        }

        public override string ToString()
        {
            string txt = "";
            // A value outside the three cases yields an empty string.
            switch (Value)
            {
                case DOBehaviorOnReboot.OFF: txt = "OFF"; break;
                case DOBehaviorOnReboot.ON: txt = "ON"; break;
                case DOBehaviorOnReboot.LastState: txt = "Keep Last State"; break;
            }
            return txt;
        }

        public void Parse(string textValue)
        {

            // Null or unrecognized text leaves OFF; matching is exact and case-sensitive, so "on"
            // parses as OFF.
            Value = DOBehaviorOnReboot.OFF;
            if (textValue != null)
            {
                if (textValue == "ON")
                {
                    Value = DOBehaviorOnReboot.ON;
                }
                else if (textValue == "Keep Last State")
                {
                    Value = DOBehaviorOnReboot.LastState;
                }
            }
        }
    }


}
