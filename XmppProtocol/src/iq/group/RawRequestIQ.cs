/*
 * An IQ stanza whose query is a RawRequest element created with each instance. Every constructor
 * chains down to the parameterless one, which installs the query and generates an id before Type,
 * To and From are set.
 */
using System;
using agsXMPP;
using agsXMPP.protocol;
using agsXMPP.protocol.client;
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.iq.group
{
	public class RawRequestIQ : agsXMPP.protocol.client.IQ
	{
		private RawRequest m_RawRequest = new RawRequest();

        public RawRequestIQ()
        {
            base.Query = m_RawRequest;
            GenerateId();
        }

        public RawRequestIQ(agsXMPP.protocol.client.IqType type)
            : this()
        {
            Type = type;
        }

        public RawRequestIQ(agsXMPP.protocol.client.IqType type, Jid to)
            : this(type)
        {
            To = to;
        }

        public RawRequestIQ(agsXMPP.protocol.client.IqType type, Jid to, Jid from)
            : this(type, to)
        {
            From = from;
        }

        /// <summary>
        /// Hides the base Query and returns the field stored in the constructor, already typed as
        /// RawRequest.
        /// </summary>
        public new RawRequest Query
        {
            get { return m_RawRequest; }
        }
	}
}
