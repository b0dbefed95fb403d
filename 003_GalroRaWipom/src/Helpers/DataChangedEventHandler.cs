/*
 * Delegate type for change handlers that take a plain EventArgs.
 */
using System;
namespace GalroRa.Wipom.Helpers
{
    public delegate void DataChangedEventHandler(object sender, System.EventArgs e);
}
