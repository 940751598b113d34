/*
 * Describes a rawrequest element in the group namespace that names a group, an employee name and a
 * media type as attributes.
 */
namespace agsXMPP.protocol.iq.group
{
    public class RawRequest : Xml.Dom.Element
    {
        public RawRequest()
        {
            TagName = "rawrequest";
            Namespace = "http://im.fafacn.com/namespace/group";
        }
        public string GroupID
        {
            get { return GetAttribute("groupid"); }
            set { SetAttribute("groupid", value); }
        }
        public string EmployName
        {
            get { return GetAttribute("employeName"); }
            set { SetAttribute("employeName", value); }
        }
        public static string RAWTYPE_AUDIO = "audio";
        public static string RAWTYPE_VIDEO = "video";
        public static string RAWTYPE_AUDIOVIDEO = "audiovideo";
        /// <summary>
        /// The RAWTYPE fields give the audio, video and audiovideo values, but the setter stores
        /// any string as given.
        /// </summary>
        public string RawType
        {
            get { return GetAttribute("rawtype"); }
            set { SetAttribute("rawtype", value); }
        }
    }
}
