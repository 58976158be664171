/*
 * Wraps one .msha file and reads its display name from the XHTML inside it. The constructor checks
 * that the file exists and has exactly the .msha extension, then parses it; any failure throws,
 * and Form1 reports and skips that file. ToString returns the name so list controls show it.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using NationalInstruments.Internal;

namespace HelpConfigurationUtility
{
    public class MStudioHelpComponent
    {
        private const string MshaExtension = ".msha";

        private FileInfo _mshaFile;
        private string   _helpName;

        public MStudioHelpComponent(FileInfo mshaFile)
        {
            if (!mshaFile.Exists)
            {
                throw new FileNotFoundException(mshaFile.FullName);
            }

            if (mshaFile.Extension != MshaExtension)
            {
                throw ExceptionBuilder.InvalidMshaFile(mshaFile.FullName);
            }

            _mshaFile = mshaFile;

            GetMshaInfo();
        }

        private void GetMshaInfo()
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(_mshaFile.FullName);

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            // XPath needs a prefix for namespaced elements; for <div class="details"><span
            // class="name">Analysis</span></div> the name becomes Analysis.
            nsmgr.AddNamespace("x", "http://www.w3.org/1999/xhtml");

            XmlNode nameNode = doc.SelectSingleNode("//x:div[@class='details']/x:span[@class='name']", nsmgr);
            if (nameNode == null)
            {
                throw ExceptionBuilder.InvalidMshaFile(_mshaFile.FullName);
            }
            
            _helpName = nameNode.InnerText;
        }

        public string MshaFile
        {
            get
            {
                return _mshaFile.FullName;
            }
        }

        public string Name
        {
            get
            {
                return _helpName;
            }
        }

        public override string ToString()
        {
            return _helpName;
        }
    }
}
