using System.Collections.Generic;

namespace agsXMPP.Xml.Dom
{
    /// <summary>
    /// a list of elements, as SelectElements gives it
    /// </summary>
    public class ElementList : List<Element>
    {
    }
}
