/*
 * An empty XHTML-IM html element whose namespace is written as xmlns when it differs from the
 * parent's.
 */
namespace agsXMPP.protocol.extensions.html
{
    /// <summary>
    /// &lt;html xmlns='http://jabber.org/protocol/xhtml-im'/&gt;
    /// </summary>
    public class Html : Xml.Dom.Element
    {
        public Html()
        {
            TagName = "html";
            Namespace = "http://jabber.org/protocol/xhtml-im";
        }
    }
}
