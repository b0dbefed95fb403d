/*
 * Two small UI models. UrlEventArgs carries a set of combo boxes together with an IsHttpUrl flag.
 * PushDataProfile holds a data-pushing setup, and its ToString returns Name so list controls
 * display it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.UIModels
{
    public class UrlEventArgs
    {
        public IEnumerable<ComboBox> Controls;
        public bool IsHttpUrl;
    }

    class PushDataProfile
    {
        public bool IsApplicable { get; set; }
        public string Name { get; set; }
        public string Url1 { get; set; }
        public string Url2 { get; set; }
        public DataPushingFormat Format { get; set; }
        public override string ToString()
        {
            return this.Name;
        }
    }
}
