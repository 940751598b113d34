/*
 * Models the groupinfo element of a group query: a ver attribute plus GroupItem children, which
 * callers append one by one and read back as an array. GroupRole separately pairs a name with an
 * En value and shows the name as its text.
 */
using agsXMPP;
using agsXMPP.Xml;
using agsXMPP.Xml.Dom;
using agsXMPP.protocol.client;

namespace agsXMPP.protocol.iq.group
{
    public class GroupRole
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string en;

        public string En
        {
            get { return en; }
            set { en = value; }
        }

        public GroupRole(string name, string en)
        {
            this.name = name;
            this.en = en;
        }

        /// <summary>
        /// Returns only the name, so lists and string formatting show Name and not En.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

	/// <summary>
	/// Summary description for GroupItems.
    /// 
	/// </summary>
    public class GroupItems : IQ
	{
        /**
        * <iq type='result'>
            <groupinfo xmlns='http://im.example/namespace/group' ver='888888'>
              <groupitem groupid='1000_2000' logo='' groupname='我的组名'>
                <memberlist jid1='user1@im.example' loginname1='user1' pic1='' name1='User One' />
              </groupitem>
            </groupinfo>
          </iq>
        */

        public GroupItems()
        {
            TagName = "groupinfo";
            Namespace = "http://im.example/namespace/group";
        }

        public string Ver
        {
            get { return this.GetAttribute("ver"); }
            set { this.SetAttribute("ver", value); }
        }
        public GroupItem AddGroupItem()
        {
            GroupItem newItem = new GroupItem();
            this.AddChild(newItem);
            
            return newItem;
        }

        public void AddGroupItem(GroupItem item)
        {
            this.AddChild(item);
        }

        /// <summary>
        /// Collects every GroupItem child selected by type into an array sized to the match count;
        /// with no items it returns an empty array, not null.
        /// </summary>
        public GroupItem[] GetGroupItems()
        {
            ElementList eList = this.SelectElements(typeof(GroupItem));

            GroupItem[] groupItems = new GroupItem[eList.Count];
            int i = 0;
            foreach (Element e in eList)
            {
                // The cast cannot fail, since the selection was made by the same type.
                groupItems[i] = (GroupItem)e;
                i++;
            }
            return groupItems;
        }

	}
}
