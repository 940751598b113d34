/*
 * Builds a friendgroupitem element carrying a login name and a group name as attributes; unlike
 * the group elements it sets no namespace of its own.
 */
using agsXMPP.Xml;
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.iq.org
{
    /// <summary>
    /// Summary description for FriendGroupItem.
    /// </summary>
    public class FriendGroupItem : Element
    {
        /**
        * <friendgroupitem loginname="user@example" groupname="" />
        */

        public FriendGroupItem()
        {
            TagName = "friendgroupitem";
        }

        /// <summary>
        /// Maps to the loginname attribute, as GroupName maps to groupname.
        /// </summary>
        public string LoginName
        {
            get{ return this.GetAttribute("loginname"); }
            set{ this.SetAttribute("loginname", value); }
        }

        public string GroupName
        {
            get { return this.GetAttribute("groupname"); }
            set { this.SetAttribute("groupname", value); }
        }

    }
}
