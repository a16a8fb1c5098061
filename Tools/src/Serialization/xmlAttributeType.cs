/*
 * Lists the XML mapping kinds a member can take, starting with None.
 */
using System;

namespace Tools.Serialization
{
    public enum xmlAttributeType
    {
        None,
        Element,
        Attribute,
        Array,
        ArrayItem        
    }
}
