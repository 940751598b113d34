using System;

using agsXMPP.Xml;
using agsXMPP.Xml.Dom;

using agsXMPP.protocol.client;

namespace agsXMPP.protocol.iq.search
{
	///  <summary>
	///  Summary description for IqSearch.
    ///  
	///  </summary>
	///  
	///  <example>
	/// <stream>
	/// 	<iq type = "set" from = "bob@example.org/pda" id = "search1">
	/// 		<jabber:iq:search:1 jid = "test.search.service1">
	/// 			<items>
	/// 				<jid>juliet@example.org</jid>
	/// 				<first>Juliet</first>
	/// 				<last>Capulet</last>
	/// 				<nick/>
	/// 				<email/>
	/// 			</items>
	/// 		</jabber:iq:search:1>
	/// 	</iq>
	/// </stream>
	/// 
	/// the result
	/// 
	/// <stream >
	/// 	<iq type = "result" from = "test.search.service1" to = "bob@example.org/pda" id = "search1">
	/// 		<jabber:iq:search:1 jid = "test.search.service1">
	/// 			<item action = "update">
	/// 				<jid>juliet@example.org</jid>
	/// 				<first>Juliet</first>
	/// 				<last>Capulet</last>
	/// 				<nick>JuliC</nick>
	/// 				<email>juliet@example.org</email>
	/// 			</item>
	/// 		</jabber:iq:search:1>
	/// 	</iq>
	/// </stream>
	/// </example>
	public class SearchIq : IQ
	{
		#region << Constructors >>
		public SearchIq()
		{
			// The field initializer has already created m_Search, so the IQ's query child and
			// Query are the same Search instance. Changes made through Query are what gets sent.
			base.Query = m_Search;
		    GenerateId();
		}
		
		public SearchIq(IqType type) : this()
		{
		    Type = type;
		}
		
        /// <summary>
        /// Each overload chains to the previous one, so the type, a fresh id and then the addresses
        /// are all set.
        /// </summary>
        public SearchIq(IqType type, Jid to) : this(type)
		{
			To = to;		
		}
		
        public SearchIq(IqType type, Jid to, Jid from) : this(type, to)
		{
			From = from;
		}
		#endregion
		
        private Search m_Search = new Search();
        public Search Query
        {
            get { return m_Search; }
        }
	}
}
