/*
 * Event data that wraps the exception passed in. ErrorException returns it, and only this class or
 * a subclass can replace it.
 */
using System;
using System.Runtime.Remoting.Messaging;

namespace CYTAVIO.Authware.VideoRecord
{
    public class ConvertErrorEventArgs : EventArgs
    {
        public ConvertErrorEventArgs(Exception error)
        {
            this.error = error;
        }

        private Exception error;

        public Exception ErrorException
        {
            get { return error; }
            protected set { error = value; }
        }
    }
}
