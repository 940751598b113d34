/*
 * An empty affiliates element in the pubsub owner namespace, with its tag and namespace fixed by
 * the constructor.
 */
namespace agsXMPP.protocol.extensions.pubsub.owner
{
    /// <summary>
    /// &lt;affiliates xmlns='http://jabber.org/protocol/pubsub#owner'/&gt;
    /// </summary>
    public class Affiliates : Xml.Dom.Element
    {
        public Affiliates()
        {
            TagName = "affiliates";
            Namespace = "http://jabber.org/protocol/pubsub#owner";
        }
    }
}
