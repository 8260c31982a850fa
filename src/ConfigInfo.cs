/*
 * Persists two integer settings to setting.xml in the application's startup folder and reads them
 * back into the static fields. saveSettings writes the current field values as text under a root
 * element and overwrites the file. LoadSettings parses that file and replaces both fields, so a
 * save must have happened before the first load can succeed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace OCSResultSend
{
    public static class ConfigInfo
    {
        public static int _Timer = 1800000;
        public static int _backupDeleteIntevar = 60;

        public static void saveSettings()
        {

            XmlDocument xDoc = new XmlDocument();
            xDoc.AppendChild(xDoc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
            XmlElement root = xDoc.CreateElement("root");
            xDoc.AppendChild(root);

            XmlElement timer = xDoc.CreateElement("timer");
            timer.InnerText = _Timer.ToString();
            XmlElement backupDeleteIntevar = xDoc.CreateElement("backupDeleteIntevar");
            backupDeleteIntevar.InnerText = _backupDeleteIntevar.ToString();
            
            root.AppendChild(timer);
            root.AppendChild(backupDeleteIntevar);

            xDoc.Save(Application.StartupPath + "\\setting.xml");
        }

        public static void LoadSettings()
        {

            XmlDocument xDoc = new XmlDocument();
            string xml = File.ReadAllText(Application.StartupPath + "\\setting.xml");
            xDoc.LoadXml(xml);

            XmlNode root = xDoc.DocumentElement;
            XmlNodeList xNodes;

            xNodes = root.SelectNodes("/root/timer");
            // Only the first matching element is read. A missing element leaves xNodes[0] null and
            // throws, and non-numeric text makes Convert.ToInt32 throw a FormatException, so a
            // failed load can leave _Timer updated and _backupDeleteIntevar unchanged.
            _Timer = Convert.ToInt32(xNodes[0].InnerText);

            xNodes = root.SelectNodes("/root/backupDeleteIntevar");
            _backupDeleteIntevar = Convert.ToInt32(xNodes[0].InnerText);
        }

    }
}
