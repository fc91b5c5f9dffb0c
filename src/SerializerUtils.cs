/*
 * Reads and writes one XML document type through a single XmlSerializer per type argument. Both
 * methods return success as a bool and put any exception text in an out string instead of
 * throwing. Writing produces UTF-8, tab-indented XML with LF newlines, and reading validates
 * against an XSD file while it parses.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace NationalInstruments.VeriStand.SystemStorage
{
    internal class SerializerUtils<Type> where Type : class
    {
        /// <summary>
        /// A static field in a generic class exists once per type argument, so the serializer is
        /// built once per document type and shared by all instances.
        /// </summary>
        static private XmlSerializer serializer
            = new XmlSerializer(typeof(Type));

        #region Custom serialization methods
        public virtual bool SerializeTo(string filepath, Type node, out string error)
        {
            error = string.Empty;
            try
            {
                var fileInfo = new FileInfo(filepath);
                // OpenWrite opens without truncating, so deleting first keeps leftover bytes of a
                // longer old file from trailing the new document.
                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                }
                using var fileStream = fileInfo.OpenWrite();
                var serializerSettings = new XmlWriterSettings();
                serializerSettings.Encoding = System.Text.Encoding.UTF8;
                serializerSettings.NewLineChars = "\n";
                serializerSettings.Indent = true;
                serializerSettings.IndentChars = "\t";
                var serializerNamespaces = new XmlSerializerNamespaces();
                // Registers the xsi prefix so the schema-instance namespace is written with that
                // prefix.
                serializerNamespaces.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                using var writer = XmlWriter.Create(fileStream, serializerSettings);
                serializer.Serialize(writer, node, serializerNamespaces);
                writer.Close();
                fileStream.Close();
                fileStream.Dispose();
            }
            catch (Exception e)
            {
                error = e.ToString();
                return false;
            }

            return true;
        }

        public bool DeserializeFrom(string filepath, string schemapath, out Type result, out string error)
        {
            result = null;
            error = string.Empty;
            try
            {
                FileInfo fileInfo = new FileInfo(filepath);
                using var fileStream = fileInfo.OpenRead();
                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                // A null target namespace takes the one declared in the schema; any validation
                // failure then surfaces during Deserialize.
                xmlReaderSettings.Schemas.Add(null, schemapath);
                xmlReaderSettings.ValidationType = ValidationType.Schema;
                using var reader = XmlReader.Create(fileStream, xmlReaderSettings);
                object deserializedGeneratedClass = serializer.Deserialize(reader);
                fileStream.Close();
                fileStream.Dispose();
                result = deserializedGeneratedClass as Type;
            }
            catch (InvalidOperationException e)
            {
                // XmlSerializer wraps reading and validation errors in InvalidOperationException,
                // so the inner message, which names the actual problem, is appended.
                error = e.Message;
                if (e.InnerException != null)
                {
                    error += e.InnerException.Message;
                }
                return false;
            }
            catch (Exception e)
            {
                error = e.ToString();
                return false;
            }

            return true;
        }
        #endregion
    }
}
