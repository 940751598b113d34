/*
 * Describes one employee within a department as an item element. Each property reads and writes a
 * lowercase attribute of the same name, so the element itself holds all of its state.
 */
using agsXMPP;
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.iq.org
{
	/// <summary>
	/// 组织架构-》部门-》某个(部门中的)一个员工
	/// </summary>
	public class EmployeeItem : Element
	{
		/// <summary>
		/// Only the tag name is set here; unlike the request elements, no namespace is assigned.
		/// </summary>
		public EmployeeItem()
		{
			TagName = "item";
		}

		/// <summary>
		/// 员工Id
		/// </summary>
		public string EmployeeId
		{
			set { SetAttribute("employeeid", value); }
			get { return GetAttribute("employeeid"); }
		}
		/// <summary>
		/// 部门Id
		/// </summary>
		public string DeptId
		{
			set { SetAttribute("deptid", value); }
			get { return GetAttribute("deptid"); }
		}

		/// <summary>
		/// 登录账号
		/// </summary>
		public string LoginName
		{
			set { SetAttribute("loginname", value); }
			get { return GetAttribute("loginname"); }
		}

		/// <summary>
		/// 员工姓名
		/// </summary>
		public string EmployeeName
		{
			set { SetAttribute("employeename", value); }
			get { return this.GetAttribute("employeename"); }
		}

		/// <summary>
		/// 登录密码
		/// </summary>
		public string PassWord
		{
			set { SetAttribute("password", value); }
			get { return this.GetAttribute("password"); }
		}
	}
}
