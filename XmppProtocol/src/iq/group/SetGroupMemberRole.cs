/*
 * Builds a setgroupmemberrole element in the group namespace that carries groupid, employeeid and
 * grouprole attributes. SetGroupMemberRoleIq only generates an id and optionally sets the IQ type.
 */
using System;
using System.Xml;

namespace agsXMPP.protocol.iq.group
{
	/// <summary>
	/// <setgroupmemberrole groupid="xxxxxxxxxxxxxxxxxxxxxxxx" employeeid="xxxxxxxxxxxxxxxx" grouprole="owner|manager|member"/>
	/// </summary>
	public class SetGroupMemberRole : Xml.Dom.Element
	{
		public SetGroupMemberRole()
		{
			TagName = "setgroupmemberrole";
			Namespace = "http://im.fafacn.com/namespace/group";	
		}

		public string GroupId
		{
			get { return GetAttribute("groupid"); }
			set { SetAttribute("groupid",value); }
		}
		public string EmployeeId
		{
			get { return GetAttribute("employeeid"); }
			set { SetAttribute("employeeid",value); }
		}
		public string GroupRole
		{
			get { return GetAttribute("grouprole"); }
			// Any string is stored as given; the owner, manager and member values from the sample
			// are not checked here.
			set { SetAttribute("grouprole",value); }
		}

	}

	public class SetGroupMemberRoleIq : protocol.client.IQ
	{
		public SetGroupMemberRoleIq()
		{
			this.GenerateId();
		}

		public SetGroupMemberRoleIq(protocol.client.IqType type)
			: this()
		{
			this.Type = type;
		}
	}
}
