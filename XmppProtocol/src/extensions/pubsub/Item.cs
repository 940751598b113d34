/*
 * A pubsub item element with an optional id attribute.
 */
namespace agsXMPP.protocol.extensions.pubsub
{
    /// <summary>
    /// &lt;item xmlns='http://jabber.org/protocol/pubsub' id='...'/&gt;
    /// </summary>
    public class Item : Xml.Dom.Element
    {
        public Item()
        {
            TagName = "item";
            Namespace = "http://jabber.org/protocol/pubsub";
        }

        public string Id
        {
            get { return GetAttribute("id"); }
            // Setting null removes the id attribute, so it is not written at all.
            set { SetAttribute("id", value); }
        }
    }
}
