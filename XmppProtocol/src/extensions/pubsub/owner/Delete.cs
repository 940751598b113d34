/*
 * An empty delete element in the pubsub owner namespace, set up by its constructor.
 */
namespace agsXMPP.protocol.extensions.pubsub.owner
{
    /// <summary>
    /// &lt;delete xmlns='http://jabber.org/protocol/pubsub#owner'/&gt;
    /// </summary>
    public class Delete : Xml.Dom.Element
    {
        public Delete()
        {
            TagName = "delete";
            Namespace = "http://jabber.org/protocol/pubsub#owner";
        }
    }
}
