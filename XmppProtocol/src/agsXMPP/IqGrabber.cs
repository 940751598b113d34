using System.Collections.Generic;

using agsXMPP.protocol.client;

namespace agsXMPP
{
    /// <summary>
    /// called with the reply to an IQ and the data given with it
    /// </summary>
    public delegate void IqCB(object sender, IQ iq, object data);

    /// <summary>
    /// Sends IQs and calls back once on the result or error reply that carries the same id.
    /// </summary>
    public class IqGrabber
    {
        private XmppClientConnection m_connection;
        private Dictionary<string, KeyValuePair<IqCB, object>> m_grabbing = new Dictionary<string, KeyValuePair<IqCB, object>>();

        public IqGrabber(XmppClientConnection conn)
        {
            m_connection = conn;
        }

        public void SendIq(IQ iq)
        {
            m_connection.Send(iq);
        }

        /// <summary>
        /// registers cb under the IQ's id, then sends it
        /// </summary>
        public void SendIq(IQ iq, IqCB cb, object cbArgs)
        {
            if (cb != null)
            {
                lock (m_grabbing)
                {
                    m_grabbing[iq.Id] = new KeyValuePair<IqCB, object>(cb, cbArgs);
                }
            }
            m_connection.Send(iq);
        }

        internal void OnIq(IQ iq)
        {
            if (iq.Type != IqType.result && iq.Type != IqType.error || iq.Id == null)
                return;
            KeyValuePair<IqCB, object> grab;
            lock (m_grabbing)
            {
                if (!m_grabbing.TryGetValue(iq.Id, out grab))
                    return;
                m_grabbing.Remove(iq.Id);
            }
            grab.Key(this, iq, grab.Value);
        }
    }
}
