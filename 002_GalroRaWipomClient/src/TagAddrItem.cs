/*
 * Pairs a tag address with display text; list controls show the text while Address gives back the
 * number.
 */
namespace GalroRa.WipomClient
{
    public class TagAddrItem
    {
        readonly int _Addr;
        readonly string _Text;

        public TagAddrItem(int Addr, string Text)
        {
            _Addr = Addr;
            _Text = Text;
        }

        public override string ToString()
        {
            return _Text;
        }

        public int Address { get { return _Addr; } }
    }
}
