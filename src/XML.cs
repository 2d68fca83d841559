/*
 * Converts between files and AutomatonXML with XmlSerializer. Reading shows any failure in a
 * message box and returns null, which Automat.ReadXML treats as keeping the current automaton;
 * writing lets exceptions reach the caller.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Automaton
{
    public class XML
    {
        public static AutomatonXML ReadXML(String aPath)
        {
            XmlSerializer formatter = new XmlSerializer(typeof(AutomatonXML));
            TextReader reader;
            AutomatonXML tempXML = null;
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // A document containing a DTD is refused and no external resources are resolved,
                // so such a file fails and ends in the message box.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                // The XmlReader closes the file when it is disposed, also when deserializing throws.
                settings.CloseInput = true;
                reader = new StreamReader(aPath);
                using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                {
                    tempXML = (formatter.Deserialize(xmlReader) as AutomatonXML);
                }
                reader.Close();
            }
            catch (Exception tempException)
            {
                MessageBox.Show("Error: " + tempException.Message + "\nFile: " + aPath);
                return null;
            }
            return tempXML;
        }
        public static void SaveXML(String aPath, AutomatonXML aAutomaton)
        {
            // StreamWriter replaces any existing file at aPath.
            TextWriter writer = new StreamWriter(aPath);
            XmlSerializer formatter = new XmlSerializer(typeof(AutomatonXML));
            formatter.Serialize(writer, aAutomaton);
            writer.Close();
        }
    }
}
