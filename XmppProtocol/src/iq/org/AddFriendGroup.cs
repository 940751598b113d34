/*
 * Builds the element that requests a new friend group label, carrying only the group name as an
 * attribute.
 */
using agsXMPP;
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.iq.org
{
	/// <summary>
	/// 增加好友分组标签
	/// </summary>
	public class AddFriendGroup : Element
	{
		public AddFriendGroup()
		{
			TagName = "addfriendgroup";
			Namespace = "http://im.syrilia.com/namespace/employee";
		}

		/// <summary>
		/// 群组名称
		/// </summary>
		public string GroupName
		{
			set { SetAttribute("groupname", value); }
			get { return GetAttribute("groupname"); }
		}
	}
}
