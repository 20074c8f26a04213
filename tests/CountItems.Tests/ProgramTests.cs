/*
 * These tests run the built CountItems program as a separate dotnet process against a mailbox laid
 * out as folders and files under a fresh temp folder, which the Redemption classes read as the
 * server. Item writes one file whose first line is its message class and whose length is its size,
 * SampleMailbox builds a fixed four-item mailbox, and Run returns the program's standard output.
 * Each test then checks that text for folder lines, totals, usage or a logged failure, and Dispose
 * deletes the temp folder afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace CountItems.Tests
{
    /// <summary>
    /// Each test makes its own mailbox under a temp folder and runs the built program as its own
    /// process, as a user does, so that the program's static totals start from zero.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own server folder,
        /// passed as the first argument.
        /// </summary>
        private readonly string server = Directory.CreateTempSubdirectory().FullName;

        /// <summary>
        /// For SampleMailbox, 1048576+2048+3072+1024 gives 1054720 bytes, and dividing by 1024
        /// gives 1030 Kb and then 1 Mb, truncated; the one PendingArchive item gives 2048 and the
        /// one Shortcut item gives 3072.
        /// </summary>
        private const string Totals =
            "Num Items     : 4\nNum Pending   : 1\nNum Archived  : 1\n\n\n" +
            "Size Items    : 1054720 (bytes), 1030 (Kb), 1 (Mb), 0 (Gb)\n" +
            "Size Pending  : 2048 (bytes), 2 (Kb), 0 (Mb), 0 (Gb)\n" +
            "Size Archived : 3072 (bytes), 3 (Kb), 0 (Mb), 0 (Gb)\n";

        public void Dispose()
        {
            Directory.Delete(server, true);
        }

        private void Item(string path, string messageClass, long size)
        {
            string file = Path.Combine(server, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, messageClass + "\n");
            // The length is set after writing, so the message class line stays at the start of the
            // file and the size is exact.
            using (FileStream stream = new FileStream(file, FileMode.Open)) stream.SetLength(size);
        }

        private void SampleMailbox()
        {
            Item("jsmith/Inbox/a", "IPM.Note", 1048576);
            Item("jsmith/Inbox/Sub/b", "IPM.Note.EnterpriseVault.PendingArchive", 2048);
            Item("jsmith/Inbox/Sub/c", "IPM.Note.EnterpriseVault.Shortcut", 3072);
            Item("jsmith/Sent/d", "IPM.Note", 1024);
        }

        private static string Run(params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            // A Turkish culture upper-cases the i of a message class to a dotted capital I, as an
            // administrator's machine may; every run uses one.
            start.Environment["LC_ALL"] = "tr_TR.UTF-8";
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "CountItems.dll"));
            foreach (string arg in args) start.ArgumentList.Add(arg);
            // Reading all output before WaitForExit keeps a full pipe from blocking the child
            // process.
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void DetailedReportListsEachFolderThenTheTotals()
        {
            SampleMailbox();
            string output = Run(server, "jsmith", "0");
            // Each line holds the items, pending and archived counts of that folder alone, with
            // one more space of indent per depth; Sub holds b and c.
            Assert.Contains("\n        jsmith 0/0/0\n         Inbox 1/0/0\n          Sub 2/1/1\n         Sent 1/0/0\n", output);
            Assert.Contains(Totals, output);
        }

        [Fact]
        public void SummaryReportHasTheTotalsAndNoFolderLines()
        {
            SampleMailbox();
            string output = Run(server, "jsmith", "1");
            Assert.Contains(Totals, output);
            Assert.DoesNotContain("Inbox", output);
        }

        [Fact]
        public void SizeTotalsGoPastTwoGigabytes()
        {
            // Each size fits an int, but their sum of 2400000000 is past 2147483647, and
            // 2400000000/1024 gives 2343750 Kb, then 2288 Mb, then 2 Gb.
            Item("jsmith/Inbox/a", "IPM.Note.EnterpriseVault.Shortcut", 1200000000);
            Item("jsmith/Inbox/b", "IPM.Note.EnterpriseVault.Shortcut", 1200000000);
            string output = Run(server, "jsmith", "1");
            Assert.Contains("Size Items    : 2400000000 (bytes), 2343750 (Kb), 2288 (Mb), 2 (Gb)", output);
            Assert.Contains("Size Archived : 2400000000 (bytes), 2343750 (Kb), 2288 (Mb), 2 (Gb)", output);
        }

        [Fact]
        public void WrongNumberOfArgumentsPrintsTheUsage()
        {
            // With two arguments, only the usage text is printed and no logon header appears.
            string output = Run(server, "jsmith");
            Assert.Contains("You must enter the name of an Exchange server followed by a mailbox alias", output);
            Assert.DoesNotContain("Exchange Server:", output);
        }

        [Fact]
        public void MailboxNotOnTheServerIsLogged()
        {
            SampleMailbox();
            // No nobody folder exists, so the logon throws and the totals stay at zero.
            string output = Run(server, "nobody", "0");
            Assert.Contains("Exception logged.", output);
            Assert.Contains("Num Items     : 0", output);
            Assert.DoesNotContain("Inbox", output);
        }
    }
}
