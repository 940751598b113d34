using System;

namespace agsXMPP.protocol.iq.group
{
	/// <summary>
	/// 获取群组共享文件的最新版本
	/// </summary>
	public class QueryGroupShareFile:agsXMPP.Xml.Dom.Element
	{
		public QueryGroupShareFile()
		{
			TagName = "querygroupsharefile";
			Namespace = "http://im.syrilia.com/namespace/group";
		}

		/// <summary>
		/// 群组Id
		/// </summary>
		public string GroupID
		{
			set { SetAttribute("groupid", value); }
			get { return GetAttribute("groupid"); }
		}

		/// <summary>
		/// 查询群组共享文件请求中的某一页，有重试的可能
		/// </summary>
		public int PageIndex
		{
			set { SetAttribute("pageindex", value);}
			// A missing or non-numeric pageindex reads as 0; TryParse writes 0 on failure.
			get {
				int id = 0;
				if(this.HasAttribute("pageindex"))
				{
					string strVal = this.GetAttribute("pageindex");
					Int32.TryParse(strVal, out id);
				}
				return id;
			}
		}

		/// <summary>
		/// 一页的容量，服务器会自行决定这一页的返回值
		/// </summary>
		public int PageSize
		{
			set { SetAttribute("pagesize", value); }
			// Defaults to 20 when the attribute is missing or unparsable.
			get {
				int id = 20;
				if(this.HasAttribute("pagesize"))
				{
					string strVal = this.GetAttribute("pagesize");
					if(!Int32.TryParse(strVal, out id))
						id = 20;
				}		
				return id;
			}
		}
	}
}
