/*
 * Reuses the pubsub item under the pubsub#event namespace and adds a Retract flag backed by
 * whether a retract child tag exists.
 */
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.extensions.pubsub.@event
{
	public class Item : pubsub.Item
    {
		private const string RETRACT = "retract";

		#region << Constructors >>
		public Item()
			: base()
		{
			// Replaces the namespace that the base constructor set, so event items are written
			// under pubsub#event.
			this.Namespace = "http://jabber.org/protocol/pubsub#event";
        }

        public Item(string id)
        : this()
        {
            this.Id = id;
        }

		#endregion
		#region << Properties >>
		public bool Retract 
		{
			get { return HasTag(RETRACT); }
			set 
			{
				if (value == true)
					SetTag(RETRACT);
				else
					RemoveTag(RETRACT);
			}
		}
		#endregion
	}
}
