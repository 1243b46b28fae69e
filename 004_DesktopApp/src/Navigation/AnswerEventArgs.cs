/*
 * Event data carrying an answer's key and whether it was cancelled, both fixed at construction.
 */
using System;

namespace DesktopApp.Navigation
{
    public class AnswerEventArgs : EventArgs
    {
        public AnswerEventArgs(
            object key,
            bool cancelled)
        {
            Key = key;
            Cancelled = cancelled;
        }

        public object Key { get; }

        public bool Cancelled { get; }
    }
}
