using System;

using agsXMPP.protocol;
using agsXMPP.protocol.client;

namespace agsXMPP.protocol.iq.state
{
	/// <summary>
	/// Summary description for SubscribeIq.
	/// <stream>
	///    <iq to='me@server.example' from='you@server2.example' type='result'>
	///        <subscribe xmlns="http://im.example/namespace/userstate">
	///            <subItem userId="jid">offline</subItem>
	///            <subItem userId="jid2">offline</subItem>
	///            <subItem userId="jid3">offline</subItem>
	///            <subItem userId="jid4">offline</subItem>
	///         </subscribe>
	/// </iq>
    ///</stream>
	/// </summary>
	public class SubscribeIq : IQ
	{
		#region << Constructors >>
		public SubscribeIq()
		{
			// The Subscribe from the field initializer becomes the query child, and Query returns
			// that same instance.
			base.Query = m_Subscribe;			
		    GenerateId();
		}
		
		public SubscribeIq(IqType type) : this()
		{
		    Type = type;
		}
		#endregion
		
        private Subscribe m_Subscribe = new Subscribe();
        public Subscribe Subscribe
        {
            // The cast throws if the query child holds some other element type.
            get { return (Subscribe)base.Query; }set{base.Query=value;}
        }

        public Subscribe Query
        {
            get { return m_Subscribe; }
        }
	}
}
