/*
 * Pairs a display text with a DataPushingFormat value, so a list control shows the text while the
 * selected item carries the format.
 */
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Helpers
{
    public class DataPushingFormatItem
    {
        public string Text;
        public DataPushingFormat Format;

        public DataPushingFormatItem(string text, DataPushingFormat format)
        {
            Text = text;
            Format = format;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
