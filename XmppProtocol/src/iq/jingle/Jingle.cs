/*
 * A jingle element whose action, initiator and session id are plain string attributes. It can hold
 * one Content and one Reason child, each found by type. Each setter removes the first existing
 * child of that type before appending the new one, so a Content and a Reason can sit side by side.
 */
namespace agsXMPP.protocol.iq.jingle
{
    /// <summary>
    /// &lt;jingle xmlns='urn:xmpp:jingle:1' action='session-initiate' initiator='...' sid='...'&gt;content or reason&lt;/jingle&gt;
    /// </summary>
    public class Jingle : Xml.Dom.Element
    {
        public Jingle()
        {
            TagName = "jingle";
            Namespace = "urn:xmpp:jingle:1";
        }

        /// <summary>
        /// one of ActionAttribute's values
        /// </summary>
        public string Action
        {
            // Not checked against ActionAttribute; any string is written as given.
            get { return GetAttribute("action"); }
            set { SetAttribute("action", value); }
        }

        public string Initiator
        {
            get { return GetAttribute("initiator"); }
            set { SetAttribute("initiator", value); }
        }

        /// <summary>
        /// A null value removes the sid attribute, like the other setters.
        /// </summary>
        public string Sid
        {
            get { return GetAttribute("sid"); }
            set { SetAttribute("sid", value); }
        }

        public Content Content
        {
            get { return SelectSingleElement(typeof(Content)) as Content; }
            set
            {
                // Only the first Content is removed; the new one is appended after the other
                // children.
                RemoveTag(typeof(Content));
                if (value != null)
                    AddChild(value);
            }
        }

        public Reason Reason
        {
            get { return SelectSingleElement(typeof(Reason)) as Reason; }
            set
            {
                // Setting null removes the reason and adds nothing.
                RemoveTag(typeof(Reason));
                if (value != null)
                    AddChild(value);
            }
        }
    }
}
