/*
 * Builds a creategroup element in the group namespace holding GroupItem children, added ready-made
 * or created empty and returned for filling in.
 */
using agsXMPP;
using agsXMPP.Xml;
using agsXMPP.Xml.Dom;
using agsXMPP.protocol.client;

namespace agsXMPP.protocol.iq.group
{
    /// <summary>
    /// Summary description for GroupCreate.
    /// </summary>
    public class GroupCreate : Element
    {
        public GroupCreate()
        {
            TagName = "creategroup";
            Namespace = "http://im.example/namespace/group";
        }

        /// <summary>
        /// adds a new GroupItem child
        /// </summary>
        public GroupItem AddChild()
        {
            GroupItem gi = new GroupItem();
            AddChild(gi);
            return gi;
        }

        public void AddChild(GroupItem item)
        {
            // Qualified with base since an unqualified call would pick this same overload and
            // recurse.
            base.AddChild(item);
        }
    }
}
