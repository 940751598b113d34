/*
 * Models an iq stanza in the jabber:client namespace. Its type, id, to and from attributes are
 * mapped onto typed properties stored as Element attributes, and its first child is the payload.
 * IqGrabber matches replies by Id, so GenerateId has to run before sending with a callback.
 */
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.client
{
    /// <summary>
    /// &lt;iq xmlns='jabber:client' type='get' id='TyXMPP_1' to='...' from='...'&gt;query&lt;/iq&gt;
    /// </summary>
    public class IQ : Element
    {
        public IQ()
        {
            TagName = "iq";
            Namespace = Uri.CLIENT;
        }

        public IqType Type
        {
            // A missing or unknown type reads as (IqType)-1, which matches no member, so
            // IqGrabber.OnIq ignores that stanza.
            get { return (IqType)GetAttributeEnum("type", typeof(IqType)); }
            // ToString writes the member name as it is, for example "result".
            set { SetAttribute("type", value.ToString()); }
        }

        public string Id
        {
            get { return GetAttribute("id"); }
            set { SetAttribute("id", value); }
        }

        public Jid To
        {
            get { return HasAttribute("to") ? new Jid(GetAttribute("to")) : null; }
            // A null Jid removes the attribute instead of writing an empty one.
            set { SetAttribute("to", value == null ? null : value.ToString()); }
        }

        public Jid From
        {
            get { return HasAttribute("from") ? new Jid(GetAttribute("from")) : null; }
            set { SetAttribute("from", value == null ? null : value.ToString()); }
        }

        /// <summary>
        /// the payload, the first child; setting replaces it
        /// </summary>
        public Element Query
        {
            // Every child is an Element, so this returns the first child whatever its type.
            get { return SelectSingleElement(typeof(Element)); }
            set
            {
                // Removes only the first child; the new payload is appended after any remaining
                // children.
                RemoveTag(typeof(Element));
                if (value != null)
                    AddChild(value);
            }
        }

        /// <summary>
        /// gives the IQ the next id of agsXMPP.Id
        /// </summary>
        public void GenerateId()
        {
            // Qualified because the Id property would otherwise hide the agsXMPP.Id class.
            Id = agsXMPP.Id.GetNextId();
        }
    }
}
