/*
 * Two URL delegates; the refresh handler also receives the new URL string.
 */
using System;
using System.Windows.Forms;

namespace GalroRa.WipomClient.UIModels
{
    public delegate void UrlsInitHandler(object sender, UrlEventArgs e);
    public delegate void UrlsRefreshHandler(object sender, String newUrl, UrlEventArgs e);
}
