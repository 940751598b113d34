/*
 * Models the reason element of a jingle session-terminate, with optional decline and success
 * children. Each setter first removes an existing child of its type and then appends the new value
 * unless it is null. So null only clears that child, and setting it again replaces the child
 * rather than adding a second one. Each getter returns the matching child, or null if there is
 * none.
 */
namespace agsXMPP.protocol.iq.jingle
{
    /// <summary>
    /// &lt;reason&gt;&lt;decline/&gt; or &lt;success/&gt;, with Value as its text&lt;/reason&gt;
    /// </summary>
    public class Reason : Xml.Dom.Element
    {
        public Reason()
        {
            TagName = "reason";
        }

        public Decline Decline
        {
            get { return SelectSingleElement(typeof(Decline)) as Decline; }
            set
            {
                RemoveTag(typeof(Decline));
                if (value != null)
                    AddChild(value);
            }
        }

        public Success Success
        {
            get { return SelectSingleElement(typeof(Success)) as Success; }
            set
            {
                RemoveTag(typeof(Success));
                if (value != null)
                    AddChild(value);
            }
        }
    }
}
