/*
 * Builds a subscribe element in the userstate namespace holding SubItem children, which callers
 * append and later read back as an array.
 */
using agsXMPP;
using agsXMPP.Xml;
using agsXMPP.Xml.Dom;
using agsXMPP.protocol.client;

namespace agsXMPP.protocol.iq.state
{
	/// <summary>
	/// 订阅用户状态
	/// </summary>
	public class Subscribe : IQ
	{
 
        public Subscribe()
		{
            this.TagName = "subscribe";
            this.Namespace = "http://im.example/namespace/userstate";//空间名称
       
        }
        public SubItem AddSubItem()
        {
            SubItem newItem = new SubItem();
            this.AddChild(newItem);
            return newItem;
        }

        public void AddSubItem(SubItem item)
        {
            this.AddChild(item);
        }

        /// <summary>
        /// Copies each SubItem child found by type into an array of exactly that count; an element
        /// with none yields an empty array.
        /// </summary>
        public SubItem[] GetSubItems()
        {
            ElementList eList = this.SelectElements(typeof(SubItem));

            SubItem[] subItems = new SubItem[eList.Count];
            int i = 0;
            foreach (Element e in eList)
            {
                subItems[i] = (SubItem)e;
                i++;
            }
            return subItems;
        }

	}
 
}
