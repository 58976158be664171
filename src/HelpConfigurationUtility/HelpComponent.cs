/*
 * Wraps one .msha help manifest. The constructor checks that the file exists and has the .msha
 * extension, then parses the file as XHTML to read the component's display name. It throws
 * InvalidOperationException when that name element is absent. ExceptionBuilder creates the
 * InvalidOperationException objects, with messages meant for the user, that this class and the
 * form throw; the form later shows those messages.
 */
using System;
using System.IO;
using System.Xml;

namespace HelpConfigurationUtility
{
    public class HelpComponent
    {
        private const string MshaExtension = ".msha";

        private FileInfo _mshaFile;
        private string _helpName;

        public HelpComponent(FileInfo mshaFile)
        {
            if (!mshaFile.Exists)
            {
                throw new FileNotFoundException(mshaFile.FullName);
            }
            
            // The comparison is exact and case-sensitive, so a file ending in .MSHA is rejected.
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
            // With no resolver, external resources such as a DTD that the XHTML references are not
            // fetched while loading. An XmlException from a malformed file propagates to the
            // caller.
            doc.XmlResolver = null;
            doc.Load(_mshaFile.FullName);

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            // The manifest elements sit in the XHTML default namespace, so the XPath needs a
            // prefix bound to it; an unprefixed path would match nothing.
            nsmgr.AddNamespace("x", "http://www.w3.org/1999/xhtml");
            // Takes the first matching span. For example, <div class="details"><span
            // class="name">Foo</span></div> yields the name Foo.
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

        /// <summary>
        /// Returning the name lets list controls display the component object directly.
        /// </summary>
        public override string ToString()
        {
            return _helpName;
        }
    }
}
