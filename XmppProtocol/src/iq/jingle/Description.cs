/*
 * A Jingle RTP description element with a media attribute and payload-type children.
 */
namespace agsXMPP.protocol.iq.jingle
{
    /// <summary>
    /// &lt;description xmlns='urn:xmpp:jingle:apps:rtp:1' media='audio'&gt;payload-type...&lt;/description&gt;
    /// </summary>
    public class Description : Xml.Dom.Element
    {
        public Description()
        {
            TagName = "description";
            Namespace = "urn:xmpp:jingle:apps:rtp:1";
        }

        public string Media
        {
            get { return GetAttribute("media"); }
            set { SetAttribute("media", value); }
        }

        public void AddPayloadType(PayloadType payloadType)
        {
            // Appends without checking for duplicates; payload types are written in the order they
            // were added.
            AddChild(payloadType);
        }
    }
}
