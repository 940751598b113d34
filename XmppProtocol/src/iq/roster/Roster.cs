/*
 * An empty roster query element; an iq of type get that wraps it asks for the roster.
 */
namespace agsXMPP.protocol.iq.roster
{
    /// <summary>
    /// &lt;query xmlns='jabber:iq:roster'/&gt;
    /// </summary>
    public class Roster : Xml.Dom.Element
    {
        public Roster()
        {
            TagName = "query";
            Namespace = "jabber:iq:roster";
        }
    }
}
