/*
 * A bare search query element with no properties; it shares the tag name query with the roster and
 * differs from it only by namespace.
 */
namespace agsXMPP.protocol.iq.search
{
    /// <summary>
    /// &lt;query xmlns='jabber:iq:search'/&gt;
    /// </summary>
    public class Search : Xml.Dom.Element
    {
        public Search()
        {
            TagName = "query";
            Namespace = "jabber:iq:search";
        }
    }
}
