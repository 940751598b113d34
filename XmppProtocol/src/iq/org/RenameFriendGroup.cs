/*
 * A bare renamefriendgroup element in the employee namespace; it defines no attributes of its own,
 * so it is written as an empty tag.
 */
namespace agsXMPP.protocol.iq.org
{
    /// <summary>
    /// &lt;renamefriendgroup xmlns='http://im.syrilia.com/namespace/employee'/&gt;
    /// </summary>
    public class RenameFriendGroup : Xml.Dom.Element
    {
        public RenameFriendGroup()
        {
            TagName = "renamefriendgroup";
            Namespace = "http://im.syrilia.com/namespace/employee";
        }
    }
}
