/*
 * An empty decline element that inherits its parent's namespace.
 */
namespace agsXMPP.protocol.iq.jingle
{
    /// <summary>
    /// &lt;decline/&gt;
    /// </summary>
    public class Decline : Xml.Dom.Element
    {
        public Decline()
        {
            TagName = "decline";
        }
    }
}
