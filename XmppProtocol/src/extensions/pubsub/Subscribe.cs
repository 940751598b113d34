/*
 * Models a pubsub subscribe element whose node and jid attributes name the node and the
 * subscriber. The two-argument constructor runs the default one first, so the tag and namespace
 * are set before the attributes.
 */
namespace agsXMPP.protocol.extensions.pubsub
{
	/// <summary>
	/// Summary description for Subscribe.
	/// </summary>
	public class Subscribe : Xml.Dom.Element
    {
        public Subscribe()
        {
            this.TagName    = "subscribe";
            this.Namespace  = "http://jabber.org/protocol/pubsub";
        }

        public Subscribe(string node, Jid jid)
        : this()
        {
            Node    = node;
            Jid     = jid;
        }

        public string Node
        {
            get { return GetAttribute("node"); }
            set { SetAttribute("node", value); }
        }

        public Jid Jid
        {
            // A missing jid attribute yields null instead of a Jid built from nothing, and setting
            // null removes the attribute.
            get { return HasAttribute("jid") ? new Jid(GetAttribute("jid")) : null; }
            set
            {
                if (value != null)
                    SetAttribute("jid", value.ToString());
                else
                    RemoveAttribute("jid");
            }
        }
    }
}
