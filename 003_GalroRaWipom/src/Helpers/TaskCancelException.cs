/*
 * Exception carrying only a message, passed straight to the base Exception.
 */
using System;

namespace GalroRa.Wipom.Helpers
{
    public class TaskCancelException : Exception
    {
        public TaskCancelException(string Message) : base(Message)
        {
        }
    }
}
