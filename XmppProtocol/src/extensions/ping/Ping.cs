/*
 * Defines an empty ping child element in the ping namespace.
 */
namespace agsXMPP.protocol.extensions.ping
{
	using agsXMPP.Xml.Dom;

    public class Ping : Element
    {
        public Ping()
        {
			TagName		= "ping";
			Namespace	= Uri.PING; //urn:xmpp:ping
        }
    }
}
