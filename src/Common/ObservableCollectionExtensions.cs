/*
 * Adds removal by predicate to ObservableCollection, with each match taken out by its own RemoveAt
 * and so its own change notice.
 */
using System;
using System.Collections.ObjectModel;

namespace NetworkDesignTool.Common
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Removes every item that matches the predicate.
        /// </summary>
        public static void Remove<T>(this ObservableCollection<T> collection, Func<T, bool> predicate)
        {
            // Walking from the end keeps RemoveAt from shifting items still to be checked; walking
            // forward would skip the item after each one removed.
            for (int i = collection.Count - 1; i >= 0; i--)
            {
                if (predicate(collection[i]))
                {
                    collection.RemoveAt(i);
                }
            }
        }
    }
}
