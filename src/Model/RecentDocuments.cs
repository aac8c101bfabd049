/*
 * Keeps a most-recently-used list of file paths in memory and persists it as numbered values under
 * a key in the current user's registry hive. LoadRecentDocuments replaces the in-memory list with
 * what the registry holds. AddRecentDocument and DeleteRecentDocument edit that list, and
 * SaveRecentDocuments trims it to the limit and writes it back. Paths are compared ignoring case,
 * and the newest path sits at index 0.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.Win32;
using NetworkDesignTool.Common.Pattern;

namespace NetworkDesignTool.Model
{
    public class RecentDocuments : Singleton<RecentDocuments>
    {
        /// <summary>
        /// Holds path strings, newest first. AddRecentDocument swaps in a new instance while
        /// DeleteRecentDocument edits this one, so a list returned earlier by LoadRecentDocuments
        /// sees deletions but not additions.
        /// </summary>
        private ArrayList mruList;
        /// <summary>
        /// Caps both the entries written and the values read, which are named File1 through File20.
        /// </summary>
        private readonly int maxNumberOfFiles = 20;
        private readonly string REGISTRY_PATH = @"Software\Quavilor\NetworkDesignTool\FileMRUList";
        private readonly string REGISTRY_ENTRY_NAME = "File";


        #region Public Methods

        public RecentDocuments()
        {
            this.mruList = new ArrayList();
        }

        public void SaveRecentDocuments()
        {
            try
            {
                // Drops everything past the 20 newest entries, so a list of 23 loses its last 3
                // before writing.
                if (mruList.Count > maxNumberOfFiles)
                {
                    this.mruList.RemoveRange(maxNumberOfFiles,
                                             this.mruList.Count - maxNumberOfFiles);
                }
                string entryName;
                string entryValue;

                RegistryKey key = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH, true);

                // When the key does not exist yet, it is created, closed and reopened with write
                // access.
                if (key == null)
                {
                    Registry.CurrentUser.CreateSubKey(REGISTRY_PATH).Close();
                    key = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH, true);
                }

                if (key != null)
                {
                    // All 20 values are written every time. Slots past the end of the list get an
                    // empty string, which LoadRecentDocuments treats as the end, so older, longer
                    // lists leave no stale tail.
                    for (int i = 0; i < maxNumberOfFiles; i++)
                    {
                        entryName = REGISTRY_ENTRY_NAME + (i + 1).ToString();
                        entryValue = "";
                        if (i < this.mruList.Count)
                        {
                            entryValue = this.mruList[i].ToString();
                        }

                        key.SetValue(entryName, entryValue, RegistryValueKind.ExpandString);
                    }
                    key.Close();
                }
            }
            catch (Exception ex)
            {
                // Registry failures are only traced. The method returns normally and the in-memory
                // list stays trimmed.
                Trace.WriteLine("Loading MRU from Registry failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Moves filePath to the front by copying every entry that differs from it ignoring case,
        /// then inserting it at index 0. For example, [b, A, c] plus "a" gives [a, b, c]. No
        /// trimming happens here, because SaveRecentDocuments enforces the limit.
        /// </summary>
        public void AddRecentDocument(string filePath)
        {
            string fileName = "";
            ArrayList newMRUList = new ArrayList();
            for (int i = 0; i < mruList.Count; i++)
            {
                fileName = (string)mruList[i];

                if (!fileName.ToLowerInvariant().Equals(filePath.ToLowerInvariant()))
                {
                    newMRUList.Add(fileName);
                }
            }
            newMRUList.Insert(0, filePath);

            this.mruList = newMRUList;
        }

        /// <summary>
        /// Removes only the first entry that matches ignoring case, then stops. An absent path
        /// leaves the list unchanged.
        /// </summary>
        public void DeleteRecentDocument(string filePath)
        {
            string fileName = "";
            for (int i = 0; i < mruList.Count; i++)
            {
                fileName = (string)mruList[i];

                if (fileName.ToLowerInvariant().Equals(filePath.ToLowerInvariant()))
                {
                    this.mruList.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Reads File1, File2 and so on in order and stops at the first missing or empty value, so
        /// nothing after a gap is loaded. If reading throws, the entries read so far are kept. The
        /// result always replaces the current list, and it is empty when the key is missing.
        /// </summary>
        public ArrayList LoadRecentDocuments()
        {
            ArrayList fileNames = new ArrayList();

            try
            {
                string entryName;
                string entryValue;
                RegistryKey key = Registry.CurrentUser.OpenSubKey(REGISTRY_PATH);
                if (key != null)
                {
                    for (int i = 1; i <= maxNumberOfFiles; i++)
                    {
                        entryName = REGISTRY_ENTRY_NAME + (i).ToString();
                        entryValue = (string)key.GetValue(entryName, "");

                        if (entryValue.Length == 0)
                        {
                            break;
                        }
                        fileNames.Add(entryValue);
                    }
                    key.Close();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Loading MRU from Registry failed: " + ex.Message);
            }

            this.mruList = fileNames;

            return this.mruList;
        }

        #endregion
    }
}
