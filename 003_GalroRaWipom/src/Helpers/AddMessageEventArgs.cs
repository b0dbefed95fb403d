/*
 * Event data holding one text message, set by the constructor and replaceable later through the
 * public setter.
 */
using System;
using GalroRa.Wipom.ClientProtocol;

namespace GalroRa.Wipom.Helpers
{
    public class AddMessageEventArgs : EventArgs
    {
        public string Message { get; set; }

        public AddMessageEventArgs(string Message)
        {
            this.Message = Message;
        }
    }
}
