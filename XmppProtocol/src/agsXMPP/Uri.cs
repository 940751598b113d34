/*
 * String constants for stanza namespaces; the IQ and Presence constructors assign CLIENT as their
 * namespace.
 */
namespace agsXMPP
{
    /// <summary>
    /// namespaces of the stanzas
    /// </summary>
    public class Uri
    {
        public const string CLIENT = "jabber:client";
        public const string SERVER = "jabber:server";
        public const string BYTESTREAMS = "http://jabber.org/protocol/bytestreams";
        public const string PING = "urn:xmpp:ping";
    }
}
