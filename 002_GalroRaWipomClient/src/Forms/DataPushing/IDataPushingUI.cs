using System;
using System.Windows.Forms;

using GalroRa.WipomClient.UIModels;

namespace GalroRa.WipomClient.Forms.DataPushing
{
    /// <summary>
    /// Each raiser uses ?.Invoke, so a host may leave any of these events unhandled.
    /// </summary>
    public interface IDataPushingUI
    {
        // Occurs when a control's property value has changed.
        // and can be saved in the device configuration.
        event EventHandler OnUpdateDataPushing;
        // Occurs on the control load,
        // because the URL controls are common for all types of transport.
        event UrlsInitHandler OnInitUrls;
        // Occurs on a URL control leave, if the URL was changed.
        event UrlsRefreshHandler OnRefreshUrls;
    }
}
