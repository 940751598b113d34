/*
 * Builds the owner-side pubsub element in the pubsub#owner namespace. Each of the Delete, Purge,
 * Subscribers, Affiliates and Configure properties reads the first child of its own type. Each
 * setter first removes an existing child of that type and then adds the new one, so setting a
 * property replaces that child instead of duplicating it. Children of different types are
 * independent and can sit side by side.
 */
namespace agsXMPP.protocol.extensions.pubsub.owner
{
	public class PubSub : Xml.Dom.Element
    {
        public PubSub()
        {
			TagName		= "pubsub";
			Namespace	= "http://jabber.org/protocol/pubsub#owner";
        }

        public Delete Delete
        {
            // The as cast gives null when the lookup finds no Delete element, so callers must
            // check for null.
            get { return SelectSingleElement(typeof(Delete)) as Delete; }
            set
            {
                if (HasTag(typeof(Delete)))
                    RemoveTag(typeof(Delete));
                // A null value leaves the element with no Delete child, which is how a caller
                // clears it.
                if (value != null)
                    AddChild(value);
            }
        }

        public Purge Purge
        {
            get { return SelectSingleElement(typeof(Purge)) as Purge; }
            set
            {
                if (HasTag(typeof(Purge)))
                    RemoveTag(typeof(Purge));
                if (value != null)
                    AddChild(value);
            }
        }

        public Subscribers Subscribers
        {
            get { return SelectSingleElement(typeof(Subscribers)) as Subscribers; }
            set
            {
                if (HasTag(typeof(Subscribers)))
                    RemoveTag(typeof(Subscribers));
                if (value != null)
                    AddChild(value);
            }
        }

        public Affiliates Affiliates
        {
            get { return SelectSingleElement(typeof(Affiliates)) as Affiliates; }
            set
            {
                if (HasTag(typeof(Affiliates)))
                    RemoveTag(typeof(Affiliates));
                if (value != null)
                    AddChild(value);
            }
        }

        public Configure Configure
        {
            get { return SelectSingleElement(typeof(Configure)) as Configure; }
            set
            {
                if (HasTag(typeof(Configure)))
                    RemoveTag(typeof(Configure));
                if (value != null)
                    AddChild(value);
            }
        }
	}
}
