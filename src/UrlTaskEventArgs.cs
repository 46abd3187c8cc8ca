/*
 * Carries the task that just ran to Progress handlers, with its counters already updated.
 */
using System;

namespace UrlSubmit
{
    public class UrlTaskEventArgs : EventArgs
    {
        public UrlTask UrlTask
        {
            get;
            set;
        }
        public UrlTaskEventArgs(UrlTask task)
        {
            this.UrlTask = task;
        }
    }
}
