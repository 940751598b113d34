/*
 * Models a presence stanza in jabber:client, with a typed type attribute, a to address and status
 * text in a child element.
 */
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.client
{
    /// <summary>
    /// &lt;presence xmlns='jabber:client' type='subscribe' to='...'&gt;&lt;status&gt;...&lt;/status&gt;&lt;/presence&gt;
    /// </summary>
    public class Presence : Element
    {
        public Presence()
        {
            TagName = "presence";
            Namespace = Uri.CLIENT;
        }

        public PresenceType Type
        {
            // A presence without a type attribute reads as (PresenceType)-1, which is none of the
            // four members.
            get { return (PresenceType)GetAttributeEnum("type", typeof(PresenceType)); }
            set { SetAttribute("type", value.ToString()); }
        }

        public Jid To
        {
            get { return HasAttribute("to") ? new Jid(GetAttribute("to")) : null; }
            set { SetAttribute("to", value == null ? null : value.ToString()); }
        }

        public string Status
        {
            get { return GetTag("status"); }
            // Adds the status child once; setting null afterwards keeps an empty status element.
            set { SetTag("status", value); }
        }
    }
}
