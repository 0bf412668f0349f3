/*
 * Validates an XML string against a schema set by reading it to the end through a validating
 * XmlReader whose callback records the outcome in the instance's fields.
 */
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using Intuit.Jalrato.Map.Core.Tracing;



namespace Intuit.Jalrato.Map.Core.Xml
{
    internal class XmlSchemaValidator
    {
        public XmlSchemaValidator()
        {

        }

        /// <summary>
        /// Starts true and nothing resets it, so after one document fails, later Validate calls on
        /// the same instance also return false.
        /// </summary>
        private bool isValidXml = true;
        private string validationError = "";
    
        public string ValidationError
        {
            get {return validationError; }
            set{validationError = value;}
        }
 
        public bool IsValidXml
        {
            get { return isValidXml; }
        }
        /// <summary>
        /// Reads the whole document against the schema set; IsValidXml and ValidationError then
        /// tell the outcome.
        /// </summary>
        public bool Validate(string xml, XmlSchemaSet xmlSchemaSet)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), CreateReaderSettings(xmlSchemaSet)))
            {
                // Reading every node is what drives validation; nothing is kept.
                while (reader.Read())
                {
                }
            }
            return IsValidXml;
        }

        /// <param name="args">ValidationEventArgs</param>
        /// <param name="sender">sender object</param>
        private void ValidationCallBack(object sender, ValidationEventArgs args)
        {
            isValidXml = false;
            // When several errors occur, only the last message is kept.
            ValidationError = args.Message;
        }

        /// <param name="xmlSchemaSet">XmlSchemaSet</param>
        /// <returns>XmlReaderSettings</returns>
        private XmlReaderSettings CreateReaderSettings(XmlSchemaSet xmlSchemaSet)
        {
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // Because a handler is attached, schema errors reach the callback instead of being
            // thrown; XML that is not well-formed still throws XmlException from Read.
            readerSettings.ValidationType = ValidationType.Schema;
            readerSettings.Schemas = xmlSchemaSet;

            // set our custom ValidationEventHandler delegate
            readerSettings.ValidationEventHandler += ValidationCallBack;
            return readerSettings;
        }
    }
}
