/*
 * An empty subscribers element in the pubsub owner namespace, with no attributes or children of
 * its own.
 */
namespace agsXMPP.protocol.extensions.pubsub.owner
{
    /// <summary>
    /// &lt;subscribers xmlns='http://jabber.org/protocol/pubsub#owner'/&gt;
    /// </summary>
    public class Subscribers : Xml.Dom.Element
    {
        public Subscribers()
        {
            TagName = "subscribers";
            Namespace = "http://jabber.org/protocol/pubsub#owner";
        }
    }
}
