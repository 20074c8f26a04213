/*
 * Counts the items in every folder of an Exchange mailbox through a Redemption session, and
 * reports how many are pending archive or archived shortcuts, with their byte sizes. Main reads
 * the three arguments into static fields. ProcessMbx logs on and starts at the store's top folder.
 * CheckFolder then walks the folder tree depth first, printing one line per folder unless summary
 * mode is on. All totals live in static fields that CheckFolder adds to, so OutputSummary must run
 * after the walk.
 */
using System;
using System.Security.Principal;
using Redemption;

namespace CountItems
{
    class Program
    {
        public static bool debugmode = false;
        /// <summary>
        /// Running totals across every folder walked, kept as statics so each recursive CheckFolder
        /// call can add to them.
        /// </summary>
        public static int g_numItems = 0;
        public static long g_TotalSize = 0;
        public static int g_numArchivedItems = 0;
        public static long g_TotalArchivedSize = 0;
        public static int g_numPendingItems = 0;
        public static long g_TotalPendingSize = 0;
        public static bool summaryMode = false;

        public static string g_ExchangeServer;
        public static string g_MailboxName;

        static void Main(string[] args)
        {
            doutput("\n**********************************");
            doutput("**   Count Items in a mailbox.  **");
            doutput("**********************************\n");
                  doutput("Output format is folder name then 'Number of Items' / 'Number of Pending Items' / 'Number of Archived Items'\n\n");

            // Stops before printing the server or mailbox when the argument count is wrong.
            if (!CheckCommandLineValues(args)) return;
            doutput("Exchange Server: " + g_ExchangeServer);
            doutput("Mailbox Name   : " + g_MailboxName);
            doutput("\n");
             
                        ProcessMbx(g_ExchangeServer, g_MailboxName);
            OutputSummary();
 
            if (debugmode) { Console.ReadLine(); }
        }
 
        public static void ProcessMbx(string sExchangeServerName, string sMbxNickName)
        {
 
            RDOSession rdoSess = new RDOSession();
            try
            {
                rdoSess.LogonExchangeMailbox(sMbxNickName, sExchangeServerName);
            }
            catch (Exception excp)
            {
                Console.WriteLine("{0} Exception logged.", excp);
                // A failed logon skips the walk, but Main still calls OutputSummary, which then
                // prints every total as zero.
                return;
            }
            RDOFolder Inbox = rdoSess.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);
            // The Inbox's parent is taken as the store's root, so the walk covers all folders
            // under it, not just the Inbox.
            RDOFolder topOfStore = Inbox.Parent;
 
            CheckFolder(topOfStore, rdoSess, 1);
 
            rdoSess.Logoff();
            rdoSess = null;
 
        }
 

        public static void CheckFolder(RDOFolder f, RDOSession s, int depth)
        {
            // The indent is six spaces plus one per level, so the root at depth 1 gets seven; the
            // separator added on output makes eight before its name.
            string instr = "      ";
            for (int i = 1; i <= depth; i++)
            {
                instr += " ";
            }

            int numItems = 0;
            int numPendingItems = 0;
            int numArchivedItems = 0;
            foreach (RDOMail m in f.Items)
            {
                numItems++;
                g_TotalSize += m.Size;
                // Pending is tested first, so a class containing both substrings counts only as
                // pending. Every item still adds to the overall size.
                if (m.MessageClass.ToUpperInvariant().IndexOf(".PENDINGARCHIVE") > 0)
                {
                    numPendingItems++;
                    g_TotalPendingSize += m.Size;
                }
                else if (m.MessageClass.ToUpperInvariant().IndexOf(".ENTERPRISEVAULT.SHORTCUT") > 0)
                {
                    numArchivedItems++;
                    g_TotalArchivedSize += m.Size;
                }
            }
            if (!summaryMode)
            {
                doutput(instr + " " + f.Name + " " + numItems + "/" + numPendingItems + "/" + numArchivedItems);
            }
            // Per-folder counts cover only this folder's own items; subfolders add theirs in their
            // own calls.
            g_numItems += numItems;
            g_numArchivedItems += numArchivedItems;
            g_numPendingItems += numPendingItems;

            depth++;
            foreach (RDOFolder folder in f.Folders)
            {
                CheckFolder(folder, s, depth);
            }
        }


        public static void OutputSummary()
        {
            doutput("\nResults:\n");
            doutput("Num Items     : "+g_numItems);
            doutput("Num Pending   : " + g_numPendingItems);
            doutput("Num Archived  : " + g_numArchivedItems);
            doutput("\n");
            // Integer division truncates at each step, so 1,572,864 bytes shows as 1536 Kb, 1 Mb
            // and 0 Gb.
            doutput("Size Items    : " + g_TotalSize + " (bytes), "+g_TotalSize / 1024+" (Kb), "+g_TotalSize / 1024 / 1024+" (Mb), "+g_TotalSize / 1024 / 1024 / 1024 + " (Gb)");
            doutput("Size Pending  : " + g_TotalPendingSize + " (bytes), " + g_TotalPendingSize / 1024 + " (Kb), " + g_TotalPendingSize / 1024 / 1024 + " (Mb), " + g_TotalPendingSize / 1024 / 1024 / 1024 + " (Gb)");
            doutput("Size Archived : " + g_TotalArchivedSize + " (bytes), " + g_TotalArchivedSize / 1024 + " (Kb), " + g_TotalArchivedSize / 1024 / 1024 + " (Mb), " + g_TotalArchivedSize / 1024 / 1024 / 1024 + " (Gb)");
            doutput("\n\n");
 
        }

        public static bool CheckCommandLineValues(string[] args)
        {
      
            if (args.Length != 3)
            {
                doutput("You must enter the name of an Exchange server followed by a mailbox alias and then 1 to indicate summary mode or 0 for detailed mode.\n\n");
                return false;
            }

            g_ExchangeServer = args[0];
            g_MailboxName = args[1];

            // Any third argument other than exactly "1", including "0" or other text, selects
            // detailed mode.
            if (args[2] == "1") summaryMode = true;
            else summaryMode = false;
            return true;
        }
 

        public static  void doutput(string t)
        {
            Console.WriteLine(t);
        }

  

    }
}
