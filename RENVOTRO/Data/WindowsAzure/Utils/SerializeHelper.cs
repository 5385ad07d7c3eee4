/*
 * Converts objects to and from XML text with XmlSerializer for a given type; the two methods are
 * independent and share no state.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace RENVOTRO.Data.WindowsAzure.Utils
{
    public class SerializeHelper
    {
        public static object DeserializeFromXml(string Xml, Type ObjType)
        {
            XmlSerializer ser = new XmlSerializer(ObjType);
            StringReader stringReader = new StringReader(Xml);
            XmlTextReader xmlReader = new XmlTextReader(stringReader);
            // With no resolver, external resources the XML refers to are not fetched while
            // reading.
            xmlReader.XmlResolver = null;
            object Obj = ser.Deserialize(xmlReader);
            xmlReader.Close();
            stringReader.Close();
            return Obj;
        }

        public static string SerializeToXml(object Obj, Type ObjType)
        {
            XmlSerializer ser = new XmlSerializer(ObjType);
            MemoryStream memIO = new MemoryStream();
            XmlTextWriter wrtr = new XmlTextWriter(memIO, System.Text.Encoding.UTF8);
            wrtr.Namespaces = true;
            ser.Serialize(wrtr, Obj);
            wrtr.Close();
            memIO.Close();
            // GetBuffer returns the whole internal buffer, which can be longer than the written
            // data.
            string Xml = Encoding.UTF8.GetString(memIO.GetBuffer());
            // Cutting before the first '<' drops the UTF-8 byte order mark, and cutting after the
            // last '>' drops the unused buffer bytes.
            Xml = Xml.Substring(Xml.IndexOf('<'));
            Xml = Xml.Substring(0, (Xml.LastIndexOf('>') + 1));
            return Xml;
        }
    }
}
