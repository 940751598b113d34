/*
 * Builds a maytalk element in a group namespace; the group id and member id are stored as
 * attributes of this element itself, not as child elements.
 */
namespace agsXMPP.protocol.iq.group
{
    using agsXMPP.Xml.Dom;

    public class MeetingMayTalk : Element
    {
        public MeetingMayTalk()
        {
            TagName = "maytalk";
            // The namespace is a fixed literal, so a receiver must match this exact string.
            Namespace = "http://im.chatvendor.example/namespace/group";
        }

        /// <summary>
        /// 群组ID
        /// </summary>
        public string GroupId
        {
            get
            {
                return GetAttribute("groupid");
            }
            set
            {
                SetAttribute("groupid", value);
            }
        }

        /// <summary>
        /// 成员ID
        /// </summary>
        public string Member
        {
            get
            {
                return GetAttribute("member");
            }
            set
            {
                SetAttribute("member", value);
            }
        }
    }
}
