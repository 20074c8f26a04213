// Stand-in for the Redemption library and the Exchange server: a mail folder is a folder on this
// machine, its sub-folders are its folders and its plain files are its items.
namespace Redemption
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class RDOFolder
    {
        private readonly DirectoryInfo m_Dir;

        public RDOFolder(string path)
        {
            m_Dir = new DirectoryInfo(path);
        }

        public string Name { get { return m_Dir.Name; } }

        public RDOFolder Parent { get { return new RDOFolder(m_Dir.Parent.FullName); } }

        /// <summary>
        /// Items and folders are listed in name order, so the output is the same on every machine.
        /// </summary>
        public IEnumerable<RDOMail> Items
        {
            get { return m_Dir.GetFiles().OrderBy(f => f.Name, StringComparer.Ordinal).Select(f => new RDOMail(f)); }
        }

        public IEnumerable<RDOFolder> Folders
        {
            get { return m_Dir.GetDirectories().OrderBy(d => d.Name, StringComparer.Ordinal).Select(d => new RDOFolder(d.FullName)); }
        }
    }
}
