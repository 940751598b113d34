/*
 * An IQ stanza that carries one SI element. The parameterless constructor generates an id and
 * attaches the element, and each longer constructor chains through the shorter ones before setting
 * Type, then To, then From.
 */
using System;
using agsXMPP.protocol.client;

namespace agsXMPP.protocol.extensions.si
{
    /// <summary>
    /// Summary description for SIIq.
    /// </summary>
    public class SIIq : IQ
    {
        private SI m_SI = new SI();

        public SIIq()
        {
            GenerateId();
            AddChild(m_SI);
        }

        public SIIq(IqType type)
            : this()
        {
            Type = type;
        }

        public SIIq(IqType type, Jid to)
            : this(type)
        {
            To = to;
        }

        public SIIq(IqType type, Jid to, Jid from)
            : this(type, to)
        {
            From = from;
        }

        public SI SI
        {
            get
            {
                return m_SI;
            }
        }
    }
}
