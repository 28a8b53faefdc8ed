/*
 * Event data that pairs an XmlNode with a caller-supplied state object. Both are set at
 * construction and returned unchanged by Node and UserState; only derived classes can reassign
 * them through the protected setters.
 */
using System;
using System.Xml;

namespace CYTAVIO.Authware.VideoRecord
{
    public class ConvertNotifyEventArgs : EventArgs
    {
        public ConvertNotifyEventArgs(XmlNode node, object userState)
        {
            this.node = node;
            this.userState = userState;
        }

        private XmlNode node;

        public XmlNode Node
        {
            get { return node; }
            protected set { node = value; }
        }
        private object userState;

        public object UserState
        {
            get { return userState; }
            protected set { userState = value; }
        }
    }
}
