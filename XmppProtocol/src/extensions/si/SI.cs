/*
 * An empty si element whose namespace is fixed by its constructor.
 */
namespace agsXMPP.protocol.extensions.si
{
    /// <summary>
    /// &lt;si xmlns='http://jabber.org/protocol/si'/&gt;
    /// </summary>
    public class SI : Xml.Dom.Element
    {
        public SI()
        {
            TagName = "si";
            Namespace = "http://jabber.org/protocol/si";
        }
    }
}
