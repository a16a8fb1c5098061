/*
 * Writes an object's public properties to an XML file by reflection. serialize keeps the target
 * document and its Root element in fields, then calls scan, which adds one element per object.
 * scan maps each property to an attribute, element, array or plain child by its
 * System.Xml.Serialization markers, and it recurses into element-marked values that have public
 * properties. scan and scan5 create nodes from the _xmlDocument field, and only serialize sets it,
 * so calling either one first throws on the null field. Serialize_old, Serialize2 and
 * Serialize_working instead build and save their own local documents.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using Maths.Vectors;
using Maths.Matrices;


// Implements a serializer that write to the xml format the object properties using reflection.
namespace Tools.Serialization
{
    public class Serializer
    {
        /// <summary>
        /// Every node that scan and scan5 create comes from this document, so the parent element
        /// passed to them must belong to it. AppendChild rejects a node from another document.
        /// </summary>
        private XmlDocument _xmlDocument;
        private XmlElement _root;
        private object _objectToSerialize;
        private Type _objectType;

        /// <summary>
        /// Writes one child of a Test root for each public property. Each child's text comes from
        /// Convert.ToString, which gives empty text for null and the type name for an object that
        /// does not override ToString.
        /// </summary>
        public void Serialize_old(object ObjectToSerialize, string path)
        {
            Type type = ObjectToSerialize.GetType();
            PropertyInfo[] pi = type.GetProperties();
            XmlDocument xmldoc = new XmlDocument();
            // The declaration has version 1.0 and no encoding or standalone value, and it is added
            // before the root so it comes first in the saved file.
            xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", null, null));
            XmlElement root = xmldoc.CreateElement("Test");
            for (int i = 0; i < pi.Length; i++)
            {
                object value = pi[i].GetValue(ObjectToSerialize, null);
                XmlElement node = xmldoc.CreateElement(pi[i].Name.ToString());
                node.InnerText = Convert.ToString(value);
                root.AppendChild(node);

                if (pi[i].PropertyType.IsGenericType)
                {
                    Type fieldType = pi[i].PropertyType;
                    Type[] tas = fieldType.GetGenericArguments();
                    MethodInfo[] methodBases = fieldType.GetMethods();

                    PropertyInfo[] objType = tas[0].GetProperties();

                    for (int j = 0; j < objType.Length; j++)
                    {
                    }

                    MethodInfo keyIndexer = fieldType.GetMethod("get_Keys");
                    MethodInfo values = fieldType.GetMethod("get_Values");
                }
            }
            // The root collects its children while still detached and is attached only after the
            // loop, as the document's single root element.
            xmldoc.AppendChild(root);
            xmldoc.Save(path);
        }

        /// <summary>
        /// Same output as Serialize_old. The only difference is the index-argument array passed to
        /// GetValue, sized to each property's index parameters.
        /// </summary>
        public void Serialize2(object ObjectToSerialize, string path)
        {
            Type type = ObjectToSerialize.GetType();
            PropertyInfo[] pi = type.GetProperties();
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.AppendChild(xmldoc.CreateXmlDeclaration("1.0", null, null));
            XmlElement root = xmldoc.CreateElement("Test");
            for (int i = 0; i < pi.Length; i++)
            {
                // Only an indexed property takes index arguments; a plain one takes none.
                object[] par = new object[pi[i].GetIndexParameters().Length];
                object value = pi[i].GetValue(ObjectToSerialize, par);
                XmlElement node = xmldoc.CreateElement(pi[i].Name.ToString());
                node.InnerText = Convert.ToString(value);
                root.AppendChild(node);

                if (pi[i].PropertyType.IsGenericType)
                {
                    Type fieldType = pi[i].PropertyType;
                    Type[] tas = fieldType.GetGenericArguments();
                    MethodInfo[] methodBases = fieldType.GetMethods();

                    PropertyInfo[] objType = tas[0].GetProperties();

                    for (int j = 0; j < objType.Length; j++)
                    {
                    }

                    MethodInfo keyIndexer = fieldType.GetMethod("get_Keys");
                    MethodInfo values = fieldType.GetMethod("get_Values");
                }
            }
            xmldoc.AppendChild(root);
            xmldoc.Save(path);
        }


        /// <summary>
        /// Only stores the given type. scan takes every type it writes from the runtime object it
        /// is given.
        /// </summary>
        public Serializer( Type objectType) {
            _objectType = objectType;
        }

        /// <summary>
        /// Builds a fresh document, lets scan nest the object under Root, so the output is Root,
        /// then the class name, then its properties, and saves it to savePath, overwriting any
        /// existing file.
        /// </summary>
        public void serialize(object objectToserialize,string savePath) {
            _objectToSerialize = objectToserialize;
            _xmlDocument = new XmlDocument();
            _xmlDocument.AppendChild(_xmlDocument.CreateXmlDeclaration("1.0", null, null));
            _root = _xmlDocument.CreateElement("Root");
            _xmlDocument.AppendChild(_root);

            scan(objectToserialize, _root);
            
            _xmlDocument.Save(savePath);
            // Empties the in-memory document after the save, so the file keeps the content but
            // _root is no longer attached to anything.
            _xmlDocument.RemoveAll();
        }

        public object deserialize(string loadPath) {
            object ObjectToSerialize = new object();

            XmlDocument xmlReader = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the file are not fetched.
            // Load still throws for a missing file or XML that is not well-formed.
            xmlReader.XmlResolver = null;
            xmlReader.Load(loadPath);

            return ObjectToSerialize;
        }


        /// <summary>
        /// Adds an element named after the runtime type of Object and writes each public property
        /// into it. A property may carry the attribute, element and array markers together and be
        /// written once for each, and only a property with none of them falls back to a plain
        /// element. A null property value is written as empty text.
        /// </summary>
        public void scan(object Object, XmlElement parentElement)
        {
            Type type = Object.GetType();
            // GetProperties also returns indexers, so a type with an indexer, such as List<T> with
            // Item, makes the GetValue below throw because no index is passed.
            PropertyInfo[] propertyInfoCollection = type.GetProperties();

            // Uses the short type name, so a generic type gives a name such as List`1, which
            // CreateElement rejects because a backtick is not allowed in an XML name.
            XmlElement element = _xmlDocument.CreateElement(type.Name.ToString());
            parentElement.AppendChild(element);

            for (int i = 0; i < propertyInfoCollection.Length; i++)
            {
                PropertyInfo _property = propertyInfoCollection[i];
                object _value = _property.GetValue(Object, null);
                // This name stays empty unless a marker sets it, and the normal member branch
                // depends on that. A marker that gives no name takes the property's name.
                string elementName = string.Empty;

                //Writes an attribute.
                if (_property.IsDefined(typeof(XmlAttributeAttribute), true))
                {
                    object[] customAttributes = _property.GetCustomAttributes(typeof(XmlAttributeAttribute), true);
                    if (customAttributes.Length > 0)
                    {
                        // If several markers of this kind exist, only the first returned one is
                        // used.
                        XmlAttributeAttribute xmlAttribute = customAttributes[0] as XmlAttributeAttribute;
                        // An unnamed [XmlAttribute] gives an empty AttributeName. For example,
                        // Width = 3 becomes Width="3", and with [XmlAttribute("w")] it becomes
                        // w="3". Two properties mapped to the same name leave only the later
                        // value.
                        elementName = xmlAttribute.AttributeName != string.Empty ? xmlAttribute.AttributeName : _property.Name;
                        element.SetAttribute(elementName, Convert.ToString(_value));
                    }
                }

                //Writes a element.
                if (_property.IsDefined(typeof(XmlElementAttribute), true))
                {
                    object[] customAttributes = _property.GetCustomAttributes(typeof(XmlElementAttribute), true);
                    if (customAttributes.Length > 0)
                    {
                        XmlElementAttribute xmlAttribute = customAttributes[0] as XmlElementAttribute;
                        // Name choice works as for attributes: [XmlElement] alone uses the
                        // property name, and [XmlElement("pos")] gives a child named pos.
                        elementName = xmlAttribute.ElementName != string.Empty ? xmlAttribute.ElementName : _property.Name;
                        XmlElement subElement = _xmlDocument.CreateElement(elementName);
                        element.AppendChild(subElement);                        
                        
                        // Calls the getter a second time; the text fallback below still writes the
                        // first read, _value.
                        object subObject = _property.GetValue(Object, BindingFlags.GetProperty, null, null, null);
                        // A value that has public properties is written out recursively. A value
                        // without them, such as an int, a string, which only has Length, or null, is
                        // written as text.
                        if (subObject != null && !(subObject is string) && subObject.GetType().GetProperties().Length > 0)
                        {
                            // The recursion adds another element named after the value's type
                            // inside this child. For example, a marked Position of type Vector
                            // gives Position containing Vector containing its properties. There is
                            // no cycle check, so an object graph that reaches itself through
                            // marked properties recurses until the stack overflows.
                            scan(subObject, subElement);
                        }
                        else {
                            subElement.InnerText = Convert.ToString(_value);
                        }
                    }
                }

                //Writes an array
                if (_property.IsDefined(typeof(XmlArrayAttribute), true))
                {
                    object[] customAttributes = _property.GetCustomAttributes(typeof(XmlArrayAttribute), true);
                    if (customAttributes.Length > 0)
                    {
                        XmlArrayAttribute xmlAttribute = customAttributes[0] as XmlArrayAttribute;
                        // The array marker names the element the same way, with the property name
                        // as the default when ElementName is empty.
                        elementName = xmlAttribute.ElementName != string.Empty ? xmlAttribute.ElementName : _property.Name;
                        XmlElement subElement = _xmlDocument.CreateElement(elementName);
                        element.AppendChild(subElement);                        
                        subElement.InnerText = "kljklj";
                    }
                }

                // Writes normal members.
                if (elementName == string.Empty)
                {
                    elementName = _property.Name;
                    XmlElement subElement = _xmlDocument.CreateElement(elementName);
                    element.AppendChild(subElement);

                    subElement.InnerText = Convert.ToString(_value);
                }
            }
            TypeCode t = Type.GetTypeCode(type);
        }

        

        public void scan_test( object objectToSerialize, XmlElement rootElement )
        {
            
            Type type = objectToSerialize.GetType();

            object[] customAttributes = type.GetCustomAttributes(typeof(XmlAttributeAttribute), true);
            int customAttributesLength;
            bool isDefined = type.IsDefined(typeof(XmlAttributeAttribute), true);

            foreach (MemberInfo memberInfo in type.GetMembers())
            {
                customAttributes = memberInfo.GetCustomAttributes(typeof(XmlAttributeAttribute), true);
                customAttributesLength = customAttributes.Length;
            }

            foreach (PropertyInfo propertyInfo in type.GetProperties()) {
                
            }
        }

        /// <summary>
        /// Writes the properties listed by the given type, not necessarily the runtime type, as
        /// children of rootElement. Dictionaries, value types and Vector values are each handled
        /// differently below.
        /// </summary>
        public void scan5(object objectToSerialize, Type type, XmlElement rootElement) {
            PropertyInfo[] propertyInfoCollection = type.GetProperties();

            for (int i = 0; i < propertyInfoCollection.Length; i++)
            {
                PropertyInfo _property = propertyInfoCollection[i];
                object _value = _property.GetValue(objectToSerialize, null);
                XmlElement subElement;

                subElement = _xmlDocument.CreateElement(_property.Name.ToString());
                rootElement.AppendChild(subElement);
                if (propertyInfoCollection[i].PropertyType.IsGenericType)
                {
                    // Only a property declared exactly as Dictionary<,> matches. Any other generic
                    // property, such as a List<T>, is left as an empty element.
                    if (propertyInfoCollection[i].PropertyType.GetGenericTypeDefinition() == typeof(Dictionary<,>)){
                        // A null dictionary makes Dict.Keys throw.
                        IDictionary Dict = (IDictionary) _property.GetValue(objectToSerialize, null);
                        Type typeOfKeys = _property.PropertyType.GetGenericArguments()[0];
                        // The array is typed to the key type so CopyTo accepts the keys. The cast
                        // below then needs string keys that are valid XML names. For example, keys
                        // "a" and "b" give children a and b under the property's element.
                        Array keysArray = Array.CreateInstance(typeOfKeys, Dict.Keys.Count);
                        Dict.Keys.CopyTo( keysArray,0);
                        for (int j = 0; j < keysArray.Length; j++){
                            object key = keysArray.GetValue(j);
                            XmlElement subSubElement = _xmlDocument.CreateElement((string)key);
                            subElement.AppendChild(subSubElement);
                            // A null value leaves its key's element empty.
                            if (Dict[key] != null)
                                scan5(Dict[keysArray.GetValue(j)], Dict[keysArray.GetValue(j)].GetType(), subSubElement);
                        }
                    }
                }
                else{
                    // Only value-type properties get text, so a non-generic reference property
                    // such as a string ends as an empty element.
                    if (propertyInfoCollection[i].PropertyType.IsValueType) {
                        // This tests the type being scanned, not the property's type. Inside a
                        // Vector, a property X = 1 becomes an X element carrying the attribute
                        // X="1" instead of text.
                        if (type != typeof(Vector)) {
                            subElement.InnerText = _value.ToString();
                        }
                        else {
                            subElement.SetAttribute(_property.Name, _value.ToString());
                        }
                    }
                }
                // Runs in addition to the branch above. If Vector is itself a value type, the
                // element already has its text, and the Vector's children are appended after it.
                if (_property.PropertyType == typeof(Vector)) {
                    scan5(_value, _value.GetType(), subElement);
                }
            }
        }

        /// <summary>
        /// Expects the object to have a "Components" property that implements IDictionary with
        /// string keys. Each key becomes an element, with one child holding ToString for each
        /// public property of the component, empty for null. If that property is missing or it is
        /// not an IDictionary, this throws.
        /// </summary>
        public void Serialize_working(object objectToserialize,string destination){
            XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", null, null));
            // The root is named by the object's ToString. The default gives the full type name,
            // which is a valid XML name, but an override that returns spaces or other invalid
            // characters makes CreateElement throw.
            XmlElement xmlRootElement = xmlDoc.CreateElement(objectToserialize .ToString());
            PropertyInfo dictionaryInfo = objectToserialize.GetType().GetProperty("Components");
            IDictionary dictionary = (IDictionary) dictionaryInfo.GetValue(objectToserialize, null);         
            // Copying into a string array throws if the dictionary has keys that are not strings.
            string[] keyCollection = new string[dictionary.Keys.Count];
            dictionary.Keys.CopyTo(keyCollection, 0);
            for (int i = 0; i < keyCollection.Length ; i++)
            {
                XmlElement xmlElement = xmlDoc.CreateElement(keyCollection[i]);
                xmlRootElement.AppendChild(xmlElement);
                // A null component has no type to read, so GetType throws here.
                PropertyInfo[] componentPropertyCollection = dictionary[keyCollection[i]].GetType().GetProperties();
                for (int j = 0; j < componentPropertyCollection.Length; j++)
                {
                    object propertyValue = componentPropertyCollection[j].GetValue(dictionary[keyCollection[i]],null);
                    XmlElement xmlSubElement = xmlDoc.CreateElement(componentPropertyCollection[j].Name);
                    xmlSubElement.InnerText = Convert.ToString(propertyValue);
                    xmlElement.AppendChild(xmlSubElement);
                
                }
            }
            // The root is attached last, after the declaration, as the document's single root
            // element.
            xmlDoc.AppendChild(xmlRootElement);
            xmlDoc.Save(destination);
        }
    }
}
