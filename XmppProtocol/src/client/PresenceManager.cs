using System;
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.client
{
	/// <summary>
	/// Summary description for PresenceManager.
    /// 
	/// </summary>
	public class PresenceManager
	{
		XmppClientConnection m_connection = null;

        /// <summary>
        /// Every method sends through this connection, so it must be non-null before any request is
        /// made.
        /// </summary>
        public PresenceManager(XmppClientConnection con)
        {
            m_connection = con;
        }
		
		#region << Methods >>
		/// <summary>
		/// send a presence of type subscribe
		/// </summary>
		/// <param name="to"></param>
		public void Subscribe(Jid to)
		{
			// A plain subscription request asking to receive the contact's presence.
			Presence presence = new Presence();
			presence.Type = PresenceType.subscribe;
			presence.To = to;
			m_connection.Send(presence);
		}
		
		/// <summary>
		/// send a presence of type subscribe with a message
		/// </summary>
		/// <param name="to"></param>
		/// <param name="message"></param>
		public void Subscribe(Jid to, string message)
		{
			Presence presence   = new Presence();
			presence.Type       = PresenceType.subscribe;
			presence.To         = to;
			// The request text travels as the presence status, which the receiving client can show
			// beside the request.
			presence.Status     = message;
			m_connection.Send(presence);
		}
		
		/// <summary>
		/// send a presence of type unsubscribe
		/// </summary>
		/// <param name="to"></param>
		public void Unsubscribe(Jid to)
		{
			Presence presence = new Presence();
			presence.Type = PresenceType.unsubscribe;
			presence.To = to;
			m_connection.Send(presence);
		}
		
		/// <summary>
		/// "subscribed" lets the requester see our presence.
		/// </summary>
		public void ApproveSubscriptionRequest(Jid to)
		{
			Presence presence = new Presence();
			presence.Type = PresenceType.subscribed;
			presence.To = to;
			m_connection.Send(presence);
		}
		
		/// <summary>
		/// "unsubscribed" denies a pending request or revokes one that was already granted.
		/// </summary>
		public void RefuseSubscriptionRequest(Jid to)
		{
			Presence presence = new Presence();
			presence.Type = PresenceType.unsubscribed;
			presence.To = to;
			m_connection.Send(presence);
		}

        #endregion
	}
}
