/*
 * A groupitem element with no namespace, so it takes its parent's.
 */
namespace agsXMPP.protocol.iq.group
{
    /// <summary>
    /// &lt;groupitem/&gt;
    /// </summary>
    public class GroupItem : Xml.Dom.Element
    {
        public GroupItem()
        {
            TagName = "groupitem";
        }
    }
}
