using agsXMPP;
using agsXMPP.Xml;
using agsXMPP.Xml.Dom;

namespace agsXMPP.protocol.stream.feature
{
	/// <summary>
	/// class fr the stream feature Register.
    /// 
	/// </summary>	
	
	// <stream:features>
	//	<register xmlns='http://jabber.org/features/iq-register'/>
	// </stream:features>
	public class Register : Element
	{		
        /// <summary>
        /// Empty marker element: the server offers in-band account registration just by listing it
        /// among the stream features.
        /// </summary>
        public Register()
		{
            TagName     = "register";
            Namespace   = "http://jabber.org/features/iq-register";
		}		
	}
	
}
