/*
 * Event data reporting a configuration operation's progress: the operation, its state, the total
 * and current item numbers, and an error message.
 */
using System;

namespace GalroRa.Wipom.Helpers
{
    public class CfgOpProgressEventArgs : EventArgs
    {
        public ConfigOperation Operation { get; set; }
        public OperationState State { get; set; }
        public int TotalItems { get; set; }
        public int CurrentItem { get; set; }
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Single-step form: TotalItems and CurrentItem are both 1, so the event reads as item 1 of
        /// 1. ErrorMessage starts empty rather than null.
        /// </summary>
        public CfgOpProgressEventArgs(ConfigOperation operation, OperationState state)
        {
            this.Operation = operation;
            this.State = state;
            this.TotalItems = 1;
            this.CurrentItem = 1;
            this.ErrorMessage = "";
        }

        /// <summary>
        /// The counts are stored as given, with no check that currentItem lies within totalItems.
        /// ErrorMessage starts empty.
        /// </summary>
        public CfgOpProgressEventArgs(ConfigOperation operation, OperationState state, int totalItems, int currentItem)
        {
            this.Operation = operation;
            this.State = state;
            this.TotalItems = totalItems;
            this.CurrentItem = currentItem;
            this.ErrorMessage = "";
        }
    }
}
