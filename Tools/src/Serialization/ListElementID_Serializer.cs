/*
 * Declares a serializer class that holds only an empty parameterless constructor.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Tools.Serialization
{
    public class ListElementID_Serializer
    {
        public ListElementID_Serializer()
        {
        }
    }
}
