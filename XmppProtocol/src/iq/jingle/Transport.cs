namespace agsXMPP.protocol.iq.jingle
{
    /// <summary>
    /// &lt;transport xmlns='urn:xmpp:jingle:transports:p2p:1' sid='...'&gt;candidate...&lt;/transport&gt;
    /// </summary>
    public class Transport : Xml.Dom.Element
    {
        public Transport()
        {
            TagName = "transport";
        }

        /// <summary>
        /// the transport method, which is the element's namespace
        /// </summary>
        public string Method
        {
            get { return Namespace; }
            set { Namespace = value; }
        }

        public string SId
        {
            get { return GetAttribute("sid"); }
            set { SetAttribute("sid", value); }
        }

        public void AddCandidate(Candidate candidate)
        {
            AddChild(candidate);
        }
    }
}
