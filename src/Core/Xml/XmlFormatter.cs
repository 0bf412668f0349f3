/*
 * Builds XML fragments as strings. Tag names are reduced to letters, digits and underscores.
 * Values get the five XML entities escaped, or are replaced whole by the hex of their UTF-8 bytes
 * when they hold characters XML cannot carry. Every member is static.
 */
#region using statements

using System;
using System.Collections.Generic;
using System.Text;

#endregion

namespace Intuit.Jalrato.Map.Core.Xml
{
    internal abstract partial class XmlFormatter
    {
        public static string Create(string tag, string value)
        {
            return CreateStartTag(tag) + CreateValue(value) + CreateEndTag(tag);
        }

        public static string CreateStartTag(String value)
        {
            return "<" + CreateTag(value) + ">";
        }

        public static string CreateEndTag(String value)
        {
            return "</" + CreateTag(value) + ">";
        }

        public static string CreateTag(String value)
        {
            // Each disallowed character is replaced everywhere at once, e.g. "first name!" becomes
            // "first_name_"; a null value throws.
            value = value.Replace(" ", "_");
            for (int index = 0; index < value.Length; ++index)
            {
                if (!char.IsLetterOrDigit(value[index]) && value[index] != '_')
                    value = value.Replace(value[index], '_');
            }
            // After the loop only letters, digits and underscores remain, so this call leaves the
            // name unchanged.
            return CreateValue(value);
        }

        public static string CreateValue(String value)
        {
            // The ampersand goes first so the entities added below are not escaped a second time.
            value = value.Replace("&", "&amp;");
            value = value.Replace("<", "&lt;");
            value = value.Replace(">", "&gt;");
            value = value.Replace("\"", "&quot;");
            value = value.Replace("'", "&apos;");

            // The hex form covers the whole escaped text, e.g. "a" followed by U+0001 becomes
            // "6101".
            if (!CheckUnicodeString(value))
            {
                List<byte> charactersInBytes = new List<byte>(Encoding.UTF8.GetBytes(value.ToCharArray()));
                return ConvertToHex(charactersInBytes);
            }
            return value;
        }
        
        /// <summary>
        /// Two upper-case hex digits per byte, no separators.
        /// </summary>
        internal static String ConvertToHex(List<byte> bytes)
        {
            // E.g. bytes 0x0A and 0xFF give "0AFF".
            return BitConverter.ToString(bytes.ToArray()).Replace("-", "");
        }

        internal static Boolean CheckUnicodeString(String value)
        {
            for (int index = 0; index < value.Length; index++)
            {
                int charValue = value[index];
                // 0xFFFE and 0xFFFF fail here, while surrogate halves, being lower, pass.
                if (charValue > 0xfffd)
                    return false;
                
                // Control characters below 0x20 fail unless they are tab, line feed or carriage
                // return.
                if (charValue < 0x20 && !value[index].Equals('\t') && !value[index].Equals('\n') && !value[index].Equals('\r'))
                    return false;

            }
            return true;
        }
    }
}
