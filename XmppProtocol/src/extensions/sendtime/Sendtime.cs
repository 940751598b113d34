/*
 * Builds a sendtime element in the time namespace, optionally holding a caller-supplied time
 * string as its text.
 */
namespace agsXMPP.protocol.extensions.sendtime
{
	using agsXMPP.Xml.Dom;

    public class Sendtime : Element
    {
        public Sendtime()
        {
			TagName		= "sendtime";
			Namespace	= "http://jabber.org/protocol/time";
        }

        public Sendtime(string time)
            : this()
        {
            Value = time;
        }
    }
}
