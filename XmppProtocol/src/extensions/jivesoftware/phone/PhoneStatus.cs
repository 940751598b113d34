/*
 * Builds the phone-status element in the jivesoftware phone namespace, writing Status as the
 * enum's name into the status attribute and parsing it back through GetAttributeEnum.
 */
namespace agsXMPP.protocol.extensions.jivesoftware.phone
{
	/// <summary>
	/// sample: 
	/// <phone-status status='OPEN' />
	/// </summary>
	public class PhoneStatus : Xml.Dom.Element
    {
        public PhoneStatus() 
        {
            TagName     = "phone-status";
            Namespace   = "http://jivesoftware.com/xmlns/phone";
        }

        public PhoneStatusType   Status
        {
            set { SetAttribute("status", value.ToString()); }
            get { return (PhoneStatusType)GetAttributeEnum("status", typeof(PhoneStatusType)); }
        }
    }
}
