// Stand-in for the Redemption library and the Exchange server: the server is a folder on this
// machine and each mailbox alias a sub-folder of it, which is the mailbox's top of store.
namespace Redemption
{
    using System.IO;

    public class RDOSession
    {
        private string m_TopOfStore;

        /// <summary>
        /// Throws, as a failed logon does, when the mailbox folder is not on the server.
        /// </summary>
        public void LogonExchangeMailbox(string mailbox, string serverName)
        {
            string path = Path.Combine(serverName, mailbox);
            if (!Directory.Exists(path))
                throw new DirectoryNotFoundException("Mailbox " + mailbox + " is not on server " + serverName);
            m_TopOfStore = path;
        }

        /// <summary>
        /// The Inbox is the sub-folder named Inbox of the top of store.
        /// </summary>
        public RDOFolder GetDefaultFolder(rdoDefaultFolders folder)
        {
            if (folder != rdoDefaultFolders.olFolderInbox)
                throw new System.NotSupportedException("Only the Inbox is served: " + folder);
            return new RDOFolder(Path.Combine(m_TopOfStore, "Inbox"));
        }

        public void Logoff()
        {
            m_TopOfStore = null;
        }
    }
}
