/*
 * A Jingle content element that holds at most one Description and one Transport, found by their
 * type among its children. It has no namespace of its own, so it inherits the jingle element's
 * namespace.
 */
namespace agsXMPP.protocol.iq.jingle
{
    /// <summary>
    /// &lt;content creator='initiator' name='voice'&gt;description and transport&lt;/content&gt;
    /// </summary>
    public class Content : Xml.Dom.Element
    {
        public Content()
        {
            TagName = "content";
        }

        public string Creator
        {
            get { return GetAttribute("creator"); }
            set { SetAttribute("creator", value); }
        }

        public string Name
        {
            get { return GetAttribute("name"); }
            set { SetAttribute("name", value); }
        }

        public Description Description
        {
            // SelectSingleElement also matches derived types; `as` yields null when there is none.
            get { return SelectSingleElement(typeof(Description)) as Description; }
            set
            {
                // Setting null only removes the existing child. A new value is appended at the
                // end, so the order of the sets decides the output order.
                RemoveTag(typeof(Description));
                if (value != null)
                    AddChild(value);
            }
        }

        public Transport Transport
        {
            get { return SelectSingleElement(typeof(Transport)) as Transport; }
            // If Transport is set before Description, the transport child is written first.
            set
            {
                RemoveTag(typeof(Transport));
                if (value != null)
                    AddChild(value);
            }
        }
    }
}
