/*
 * Converts objects to and from XML strings with XmlSerializer for a given type.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Xml.Serialization;

namespace Solvetor.Azure.Storage.Utils
{
    public class SerializeHelper
    {
        public static object DeserializeFromXml(string Xml, Type ObjType)
        {
            XmlSerializer ser = new XmlSerializer(ObjType);
            StringReader stringReader = new StringReader(Xml);
            XmlTextReader xmlReader = new XmlTextReader(stringReader);
            // With no resolver, the reader does not fetch external entities or DTDs named in the
            // input.
            xmlReader.XmlResolver = null;
            object obj = ser.Deserialize(xmlReader);
            xmlReader.Close();
            stringReader.Close();
            return obj;
        }

        public static string SerializeToXml(object Obj, Type ObjType)
        {
            XmlSerializer ser = new XmlSerializer(ObjType);
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
            xmlWriter.Namespaces = true;
            ser.Serialize(xmlWriter, Obj);
            xmlWriter.Close();
            memoryStream.Close();
            // GetBuffer returns the whole internal buffer, which can run past the written data and
            // starts with the UTF-8 byte order mark the writer emits. The two trims below keep
            // only the text from the first '<' to the last '>'.
            string xml = Encoding.UTF8.GetString(memoryStream.GetBuffer());
            xml = xml.Substring(xml.IndexOf('<'));
            xml = xml.Substring(0, (xml.LastIndexOf('>') + 1));
            return xml;
        }
    }
}
