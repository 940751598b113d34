/*
 * An IQ stanza whose query is a RenameFriendGroup element made with each instance. Every
 * constructor chains down to the parameterless one, which installs the query and generates an id
 * before Type, To and From are set.
 */
using System;
using agsXMPP;
using agsXMPP.protocol;
using agsXMPP.protocol.client;
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.iq.org
{
	public class RenameFriendGroupIQ : agsXMPP.protocol.client.IQ
	{
		private RenameFriendGroup m_RenameFriendGroup = new RenameFriendGroup();

        public RenameFriendGroupIQ()
        {
            base.Query = m_RenameFriendGroup;
            GenerateId();
        }

        public RenameFriendGroupIQ(agsXMPP.protocol.client.IqType type)
            : this()
        {
            Type = type;
        }

        public RenameFriendGroupIQ(agsXMPP.protocol.client.IqType type, Jid to)
            : this(type)
        {
            To = to;
        }

        public RenameFriendGroupIQ(agsXMPP.protocol.client.IqType type, Jid to, Jid from)
            : this(type, to)
        {
            From = from;
        }

        /// <summary>
        /// Hides the base Query so callers get the stored element already typed as
        /// RenameFriendGroup.
        /// </summary>
        public new RenameFriendGroup Query
        {
            get { return m_RenameFriendGroup; }
        }

	}
}
