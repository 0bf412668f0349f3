/*
 * Static XML helpers that read an attribute with an empty default, wrap text in a root element,
 * and validate a string against schemas while handing each problem to a caller's delegate.
 */
using System.Xml;
using System.Xml.Schema;
using System;
using System.IO;

namespace Intuit.Jalrato.Map.Core.Xml
{
    internal static partial class XmlUtil
    {
        public static String GetAttribute(XmlNode inNode, String inAttrName)
        {
            String attrValue;
            // inNode must have an attribute collection, as an element does; an absent attribute
            // gives "" rather than null.
            XmlAttribute attribute = inNode.Attributes[inAttrName];
            if (attribute == null)
                attrValue = "";
            else
                attrValue = attribute.Value;

            return attrValue;
        }

        public static String AddRoot(String oldXml, String root)
        {
            // Neither argument is escaped, e.g. AddRoot("<a/>", "r") gives "<r>\n<a/>\n</r>".
            return string.Format("<{0}>\n{1}\n</{0}>", root, oldXml);
        }

        public delegate void XmlSchemaValidation(object sender, ValidationEventArgs e);
        public static void ValidateXmlAgainstSchema(String xmlDocString, string schemaUri, string schemaUrn,
                                                    XmlSchemaValidation validateDelegate)
        {
            var xmlSchemaSet = new XmlSchemaSet();
            // schemaUrn is the target namespace and schemaUri the location the schema is loaded
            // from; a null namespace takes the schema's own.
            xmlSchemaSet.Add(schemaUrn, schemaUri);
            ValidateXmlAgainstSchema(xmlDocString, xmlSchemaSet, validateDelegate);
        }

        /// <summary>
        /// Reads the whole document, handing every warning and error to the delegate.
        /// </summary>
        public static void ValidateXmlAgainstSchema(String xmlDocString, XmlSchemaSet xmlSchemaSet,
                                                    XmlSchemaValidation validateDelegate)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xmlDocString), CreateReaderSettings(xmlSchemaSet, validateDelegate)))
            {
                // Reading to the end is what drives validation.
                while (reader.Read())
                {
                }
            }
        }

        /// <summary>
        /// Use XmlReader as it's better than XmlDocument for streaming.
        /// </summary>
        private static XmlReaderSettings CreateReaderSettings(XmlSchemaSet xmlSchemaSet,
                                                              XmlSchemaValidation validateDelegate)
        {
            var readerSettings = new XmlReaderSettings()
                                     {
                                         ValidationType = ValidationType.Schema,
                                         Schemas = xmlSchemaSet
                                     };
            // Invoke adapts the custom delegate type to ValidationEventHandler; with a handler
            // attached, validation errors go to it instead of being thrown.
            readerSettings.ValidationEventHandler += validateDelegate.Invoke;

            return readerSettings;
        }
    }
}
