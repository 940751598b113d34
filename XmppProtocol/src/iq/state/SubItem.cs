/*
 * A subscription entry whose text Value names a state, such as offline in the tests.
 */
namespace agsXMPP.protocol.iq.state
{
    /// <summary>
    /// &lt;subItem/&gt;
    /// </summary>
    public class SubItem : Xml.Dom.Element
    {
        public SubItem()
        {
            TagName = "subItem";
        }
    }
}
