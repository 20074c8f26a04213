// Stand-in for the Redemption library and the Exchange server: an item is a plain file whose
// first line is its message class and whose length in bytes is its size.
namespace Redemption
{
    using System.IO;

    public class RDOMail
    {
        private readonly FileInfo m_File;

        public RDOMail(FileInfo file)
        {
            m_File = file;
        }

        public int Size { get { return (int)m_File.Length; } }

        public string MessageClass
        {
            get
            {
                using (StreamReader reader = m_File.OpenText())
                {
                    return reader.ReadLine() ?? "";
                }
            }
        }
    }
}
