/*
 * Progress data for a conversion step: a caller state object, the current page index and the total
 * page count, all stored as given without checks. TotalProgress and CureentProgress are read-only
 * aliases for the count and the index. A consumer can compute a fraction from them, for example
 * index 3 of count 12 gives 0.25; a count of zero must be handled by the consumer.
 */
using System;
using System.Runtime.Remoting.Messaging;

namespace CYTAVIO.Authware.VideoRecord
{
    public class ConvertingEventArgs : EventArgs
    {
        public ConvertingEventArgs(object userState,int PageIndex,int PageCount)
        {
            this.userState = userState;
            this.pageIndex = PageIndex;
            this.pageCount = PageCount;
        }

        private object userState;

        public object UserState
        {
            get { return userState; }
            protected set { userState = value; }
        }

        private int pageIndex;

        public int PageIndex
        {
            get { return pageIndex; }
            protected set { pageIndex = value; }
        }

        /// <summary>总进度（即 PageCount）。</summary>
        public int TotalProgress => pageCount;
        /// <summary>当前进度（即 PageIndex）。</summary>
        public int CureentProgress => pageIndex;

        private int pageCount;

        public int PageCount
        {
            get { return pageCount; }
            protected set { pageCount = value; }
        }
    }
}
