/*
 * Carries one integer progress value. Unlike the other argument types here, it does not derive
 * from EventArgs.
 */
using System;

namespace GalroRa.Wipom.Helpers
{
    public class ProgressUpdatedEventArgs
    {
        public int Progress { get; set; }
        
        public ProgressUpdatedEventArgs(int Progress)
        {
            this.Progress = Progress;
        }
    }
}
