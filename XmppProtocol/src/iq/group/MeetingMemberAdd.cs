/*
 * Builds an inmeeting element in the group namespace whose only data is the group id, kept in the
 * groupid attribute.
 */
using agsXMPP;
using agsXMPP.Xml;
using agsXMPP.Xml.Dom;
using agsXMPP.protocol.client;

namespace agsXMPP.protocol.iq.group
{
    /// <summary>
    /// Summary description for MeetingMemberAdd.
    /// 
    /// </summary>
    public class MeetingMemberAdd : Element
    {
        /**
        * <inmeeting xmlns="http://im.example/namespace/group" groupid="GroupId" />
        */

        public MeetingMemberAdd()
        {
            TagName = "inmeeting";
            Namespace = "http://im.example/namespace/group";
        }

        /// <summary>
        /// Stored only as the groupid attribute; no field keeps a copy.
        /// </summary>
        public string GroupId
        {
            get { return this.GetAttribute("groupid"); }
            set { this.SetAttribute("groupid", value); }
        }

     }
}
