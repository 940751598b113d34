/*
 * A Jingle transport candidate whose attributes are all strings, stored and read back unchecked.
 */
namespace agsXMPP.protocol.iq.jingle
{
    /// <summary>
    /// &lt;candidate id='...' address='10.0.0.1' port='5000' priority='0' protocol='udp' type='host'/&gt;
    /// </summary>
    public class Candidate : Xml.Dom.Element
    {
        public Candidate()
        {
            // No namespace is set, so when written it inherits the namespace of its parent
            // element.
            TagName = "candidate";
        }

        public string Id
        {
            get { return GetAttribute("id"); }
            set { SetAttribute("id", value); }
        }

        public string Address
        {
            get { return GetAttribute("address"); }
            set { SetAttribute("address", value); }
        }

        /// <summary>
        /// Held as text; callers convert a numeric port, for example 5000 becomes "5000".
        /// </summary>
        public string Port
        {
            get { return GetAttribute("port"); }
            set { SetAttribute("port", value); }
        }

        public string Priority
        {
            get { return GetAttribute("priority"); }
            set { SetAttribute("priority", value); }
        }

        public string Protocol
        {
            get { return GetAttribute("protocol"); }
            set { SetAttribute("protocol", value); }
        }

        public string Type
        {
            get { return GetAttribute("type"); }
            // A plain string, unlike the enum-typed Type of IQ, so any value is written as given.
            set { SetAttribute("type", value); }
        }
    }
}
