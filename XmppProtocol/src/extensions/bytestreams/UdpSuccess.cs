namespace agsXMPP.protocol.extensions.bytestreams
{
	using agsXMPP.Xml.Dom;

    /// <example>
    /// <udpsuccess xmlns='http://jabber.org/protocol/bytestreams' dstaddr='mycapulet'/>
    /// </example>
    public class UdpSuccess : Element
    {
        #region << Constructors >>
        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="dstaddr">the JID of the target entity that is to receive the data</param>
        public UdpSuccess(string dstaddr)
        {
            // There is no parameterless constructor, so dstaddr is set whenever an instance is
            // created. It can still be changed later through DestinationAddress.
            this.TagName            = "udpsuccess";
            // The bytestreams namespace matches the example above.
            this.Namespace          = Uri.BYTESTREAMS;
            this.DestinationAddress = dstaddr;
        }
        #endregion

        #region << Public Properties >>
        /// <summary>
        /// the JID of the target entity that is to receive the data
        /// </summary>	
        public string DestinationAddress
        {
            get { return this.GetAttribute("dstaddr"); }
            set { this.SetAttribute("dstaddr", value); }
        }
        #endregion
    }
}
