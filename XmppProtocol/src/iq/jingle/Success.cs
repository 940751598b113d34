/*
 * An empty success element, placed inside a reason when a jingle session is ended.
 */
namespace agsXMPP.protocol.iq.jingle
{
    /// <summary>
    /// &lt;success/&gt;
    /// </summary>
    public class Success : Xml.Dom.Element
    {
        public Success()
        {
            TagName = "success";
        }
    }
}
