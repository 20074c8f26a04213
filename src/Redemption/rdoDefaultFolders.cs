/*
 * Numeric identifiers of a mailbox's standard folders. ProcessMbx passes olFolderInbox (6) to
 * GetDefaultFolder to locate the Inbox.
 */
namespace Redemption
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// MAPI Default Folders
    /// </summary>
    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoDefaultFolders")]
    [Guid("0710311C-A3F3-4CF1-9407-87439D38C544")]
    public enum rdoDefaultFolders
    {
        olFolderDeletedItems = 3,
        olFolderOutbox = 4,
        olFolderSentMail = 5,
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderJournal = 11,
        olFolderNotes = 12,
        olFolderTasks = 13,
        olFolderDrafts = 16,
        /// <summary>
        /// Some values are written in hexadecimal (0x12 is 18), so the list rises in value except
        /// olPublicFoldersFavorites (0x2335, which is 9013) before olFolderSuggestedContacts (30).
        /// </summary>
        olPublicFoldersAllPublicFolders = 0x12,
        olFolderConflicts = 0x13,
        olFolderSyncIssues = 20,
        olFolderLocalFailures = 0x15,
        olFolderServerFailures = 0x16,
        olFolderJunk = 0x17,
        olFolderRssSubscriptions = 0x19,
        olFolderToDo = 0x1c,
        olFolderManagedEmail = 0x1d,
        olPublicFoldersFavorites = 0x2335,
        olFolderSuggestedContacts = 30,
    }
}
