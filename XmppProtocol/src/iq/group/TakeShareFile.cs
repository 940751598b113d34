/*
 * Builds the element that asks for a group's shared file. The group id, file hash and file name
 * are kept as attributes on the element itself rather than in fields.
 */
namespace agsXMPP.protocol.iq.group
{
	/// <summary>
	/// 获取群组共享文件的最新版本
	/// </summary>
	public class TakeShareFile : agsXMPP.Xml.Dom.Element
	{
		/// <summary>
		/// Fixes the tag name and namespace, so every instance serializes under the same name.
		/// </summary>
		public TakeShareFile()
		{
			TagName = "takesharefile";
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
		/// 服务器有可能是根据文件指纹来查询的
		/// 根据文件名获取的指纹
		/// </summary>
		public string FileHashValue
		{
			set { SetAttribute("filehashvalue", value); }
			get { return GetAttribute("filehashvalue"); }
		}

		/// <summary>
		/// 文件名
		/// </summary>
		public string FileName
		{
			set { SetAttribute("filename", value); }
			get { return GetAttribute("filename"); }
		}
	}
}
