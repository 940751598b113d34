/*
 * Describes a group chat element in the group namespace. Its groupid is an attribute, text and
 * image are child tags, and there is an optional Html child. GroupChatIq only generates an id and
 * may set a type; it attaches no child element itself.
 */
using System;
using System.Xml;

using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.iq.group
{
	/// <summary>
	/// chat message
	/// </summary>
	public class GroupChat : Xml.Dom.Element
    {
        public GroupChat()
        {
            this.TagName = "groupchat";
            this.Namespace = "http://im.fafacn.com/namespace/group";
        }

        /// <summary>
        /// group id
        /// </summary>
        public string GroupId
        {
            get { return GetAttribute("groupid"); }
            set { SetAttribute("groupid", value); }
        }

        /// <summary>
        /// text
        /// </summary>
        public string Text
        {
            get { return GetTag("text"); }
            set { SetTag("text", value); }
        }
        /// <summary>
        /// image
        /// </summary>
        public string Image
        {
            get { return GetTag("image"); }
            set { SetTag("image", value); }
        }

        /// <summary>
        /// Html tag
        /// </summary>
        public protocol.extensions.html.Html Html
        {
            get { return this.SelectSingleElement(typeof(protocol.extensions.html.Html)) as protocol.extensions.html.Html; }
            set
            {
                // The removal runs every time, so an old Html child is dropped before a new one is
                // added, and a null value simply clears it.
                RemoveTag(typeof(protocol.extensions.html.Html));
                if (value != null)
                    this.AddChild(value);
            }
        }
    }

    public class GroupChatIq : protocol.client.IQ
    {
        public GroupChatIq()
        {
            // The id is generated here so that the typed constructor, which chains to this one,
            // also gets an id.
            this.GenerateId();
        }

        public GroupChatIq(protocol.client.IqType type)
            : this()
        {
            this.Type = type;
        }
    }
}
