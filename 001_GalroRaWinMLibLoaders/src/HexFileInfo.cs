namespace GalroRa.WinMLib.Loaders
{
    /// <summary>
    /// One contiguous chunk of an Intel-HEX image: where it starts and its bytes.
    /// </summary>
    public class HexFileInfo
    {
        public int StartAddress;
        public byte[] Data;

        public int Size
        {
            get { return Data == null ? 0 : Data.Length; }
        }
    }
}
