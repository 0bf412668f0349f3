/*
 * Checks the XML helpers: XmlFormatter.Create building an element from a key and a value, XmlUtil
 * adding a root and reading attributes, and two validation routes. Both validation routes use a
 * one-element schema written to a fresh temporary file. The schema declares an int element named
 * count in urn:test, so "5" is valid and "five" is not.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Intuit.Jalrato.Map.Core.Xml;
using Xunit;
using XmlSchemaValidator = Intuit.Jalrato.Map.Core.Xml.XmlSchemaValidator;

namespace Tests
{
    public class XmlTests
    {
        private const string Schema = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:test' elementFormDefault='qualified'>" +
                                      "<xs:element name='count' type='xs:int' /></xs:schema>";

        private static string WriteSchema()
        {
            string fileName = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName, "test.xsd");
            File.WriteAllText(fileName, Schema);
            return fileName;
        }

        [Fact]
        public void CreateSanitizesTheTagAndEscapesTheValueOrGivesHex()
        {
            // In the key, the space, dot, dash and exclamation mark each become an underscore. In
            // the value, all five XML special characters become entities.
            Assert.Equal("<my_key_a_b_>x&amp;y&lt;z&gt;&quot;q&quot;&apos;s&apos;</my_key_a_b_>", XmlFormatter.Create("my key.a-b!", "x&y<z>\"q\"'s'"));
            // A value containing a control character is written as hex digits instead of escaped
            // text.
            Assert.Equal("<t>610162</t>", XmlFormatter.Create("t", "a\u0001b"));
        }

        [Fact]
        public void GetAttributeAndAddRoot()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(XmlUtil.AddRoot("<item id='7' />", "root"));
            XmlNode item = document.DocumentElement.FirstChild;
            Assert.Equal("root", document.DocumentElement.Name);
            Assert.Equal("7", XmlUtil.GetAttribute(item, "id"));
            // A missing attribute yields an empty string, not null.
            Assert.Equal("", XmlUtil.GetAttribute(item, "missing"));
        }

        [Fact]
        public void ValidateXmlAgainstSchemaHandsEveryErrorToTheDelegate()
        {
            string schemaFile = WriteSchema();
            List<ValidationEventArgs> events = new List<ValidationEventArgs>();

            // Validation problems go to the delegate rather than being thrown. The valid document
            // raises none, and "five" raises exactly one error.
            XmlUtil.ValidateXmlAgainstSchema("<count xmlns='urn:test'>5</count>", schemaFile, "urn:test", (sender, e) => events.Add(e));
            Assert.Empty(events);

            XmlUtil.ValidateXmlAgainstSchema("<count xmlns='urn:test'>five</count>", schemaFile, "urn:test", (sender, e) => events.Add(e));
            Assert.Equal(XmlSeverityType.Error, Assert.Single(events).Severity);
        }

        [Fact]
        public void XmlSchemaValidatorTellsTheOutcome()
        {
            XmlSchemaSet schemas = new XmlSchemaSet();
            schemas.Add("urn:test", WriteSchema());

            XmlSchemaValidator valid = new XmlSchemaValidator();
            // Success leaves ValidationError empty. A failure sets IsValidXml to false and keeps a
            // message naming the offending value.
            Assert.True(valid.Validate("<count xmlns='urn:test'>5</count>", schemas));
            Assert.Equal("", valid.ValidationError);

            XmlSchemaValidator invalid = new XmlSchemaValidator();
            Assert.False(invalid.Validate("<count xmlns='urn:test'>five</count>", schemas));
            Assert.False(invalid.IsValidXml);
            Assert.Contains("five", invalid.ValidationError);
        }
    }
}
