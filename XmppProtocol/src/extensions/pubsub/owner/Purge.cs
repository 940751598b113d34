/*
 * An empty purge element in the pubsub owner namespace, set up by its constructor.
 */
namespace agsXMPP.protocol.extensions.pubsub.owner
{
    /// <summary>
    /// &lt;purge xmlns='http://jabber.org/protocol/pubsub#owner'/&gt;
    /// </summary>
    public class Purge : Xml.Dom.Element
    {
        public Purge()
        {
            TagName = "purge";
            Namespace = "http://jabber.org/protocol/pubsub#owner";
        }
    }
}
