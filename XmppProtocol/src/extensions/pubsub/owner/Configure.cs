/*
 * An empty configure element in the pubsub owner namespace, which ToString writes with its own
 * xmlns.
 */
namespace agsXMPP.protocol.extensions.pubsub.owner
{
    /// <summary>
    /// &lt;configure xmlns='http://jabber.org/protocol/pubsub#owner'/&gt;
    /// </summary>
    public class Configure : Xml.Dom.Element
    {
        public Configure()
        {
            TagName = "configure";
            Namespace = "http://jabber.org/protocol/pubsub#owner";
        }
    }
}
