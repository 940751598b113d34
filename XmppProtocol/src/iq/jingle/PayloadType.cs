/*
 * Models the payload-type element inside a jingle description; its id and name are XML attributes
 * that the properties read and write directly, with no parsing or checks.
 */
namespace agsXMPP.protocol.iq.jingle
{
    /// <summary>
    /// &lt;payload-type id='103' name='ISAC/16000'/&gt;
    /// </summary>
    public class PayloadType : Xml.Dom.Element
    {
        public PayloadType()
        {
            TagName = "payload-type";
        }

        public string Id
        {
            get { return GetAttribute("id"); }
            set { SetAttribute("id", value); }
        }

        public string Name
        {
            get { return GetAttribute("name"); }
            set { SetAttribute("name", value); }
        }
    }
}
