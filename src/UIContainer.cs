/*
 * Packs a list of UI deals into a compact form and back. encode gathers the non-empty strings of
 * all deals into an ordinal-sorted table and replaces them by their index. It then builds
 * per-group layout strings from those indices into a second sorted table, so groups with the same
 * layout share one entry and carry only value indices. decode rebuilds both tables from the
 * Dictionary and Hash arrays and hands index-to-string lookups to each deal.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
    public class UIContainer
    {
        /// <summary>
        /// Writes from the parallel passes in encode go through these locks because SortedList does
        /// not support concurrent writes.
        /// </summary>
        private System.Threading.ReaderWriterLockSlim rwlDictionary = new System.Threading.ReaderWriterLockSlim();
        private System.Threading.ReaderWriterLockSlim rwlHash = new System.Threading.ReaderWriterLockSlim();

        private SortedList<string, object> __dictionary = new SortedList<string, object>(StringComparer.Ordinal);
        private SortedList<string, object> __hash = new SortedList<string, object>(StringComparer.Ordinal);

        /// <summary>
        /// Dictionary, Hash and Deal are the encoded form: encode fills them and decode reads them.
        /// </summary>
        public string[] Dictionary { get; set; }
        public string[] Hash { get; set; }
        public UIDeal[] Deal { get; set; }

        private List<UIDeal> item = new List<UIDeal>();
        public int Count()
        {
            return item.Count;
        }
        public UIDeal getItem(int index)
        {
            if (index >= 0 && index < item.Count)
                return item[index];
            else
                return null;
        }
        public IEnumerable<UIDeal> getItems() { return item; }
        /// <summary>
        /// Returns the new deal's position; lock(this) keeps concurrent adds from interleaving.
        /// </summary>
        public int Add(UIDeal deal)
        {
            lock (this)
            {
                item.Add(deal);
                return item.Count - 1;
            }
        }

        /// <summary>
        /// The passes must run in this order: each layout hash embeds the indices set by
        /// indexYourProperties, and encode reads the value indices set in that same pass.
        /// </summary>
        public void encode()
        {

            //Dictionary
            Action<string> adddictionary = delegate (string s)
            {
                // Null and empty strings are never stored; the index lookups below map them to -1.
                if (string.IsNullOrEmpty(s)) return;
                rwlDictionary.EnterWriteLock();
                try
                {
                    if (!this.__dictionary.ContainsKey(s))
                    {
                        this.__dictionary.Add(s, null);
                    };
                }
                finally
                {
                    rwlDictionary.ExitWriteLock();
                }
            };
            Action<string> addhash = delegate (string s)
            {
                if (string.IsNullOrEmpty(s))
                    return;

                rwlHash.EnterWriteLock();
                try
                {
                    if (!this.__hash.ContainsKey(s))
                    {
                        this.__hash.Add(s, null);
                    };
                }
                finally
                {
                    rwlHash.ExitWriteLock();
                }

            };


            // ForAll finishes before returning, so the table is complete before any index is
            // taken.
            item.AsParallel().ForAll(i => i.putYourProperties(adddictionary));

            // An index is the position in the sorted key list; Dictionary is written from the same
            // sorted keys, so decode sees the same positions.
            List<string> keys = __dictionary.Keys.ToList();
            Func<string, int> getindexname = (string s) =>
            {
                if (string.IsNullOrEmpty(s))
                    return -1;

                rwlDictionary.EnterReadLock();
                try
                {
                    return keys.IndexOf(s);
                }
                finally
                {
                    rwlDictionary.ExitReadLock();
                }
            };

            item.AsParallel().ForAll(i => i.indexYourProperties(getindexname));
            item.AsParallel().ForAll(i => i.putYourHash(addhash));

            // The name indexing pass has already finished, which matters because getindexname
            // captures this same variable and would now see the hash keys.
            keys = __hash.Keys.ToList();
            Func<string, int> getindexhash = (string s) =>
            {

                if (string.IsNullOrEmpty(s))
                    return -1;

                rwlHash.EnterReadLock();
                try
                {
                    return keys.IndexOf(s);
                }
                finally
                {
                    rwlHash.ExitReadLock();
                }
            };


            item.AsParallel().ForAll(i => i.indexYourHash(getindexhash));

            item.AsParallel().ForAll(i => i.encode());


            this.Deal = item.ToArray();
            Dictionary = __dictionary.Keys.ToArray();
            Hash = __hash.Keys.ToArray();

        }


        /// <summary>
        /// SortedList.Add throws on a duplicate, so each array must hold distinct entries, as
        /// encode produces.
        /// </summary>
        public void decode()
        {
            __dictionary.Clear();
            if ( Dictionary!=null )
                Dictionary.ToList().ForEach(d => { __dictionary.Add(d, null); });

            __hash.Clear();
            if (Hash != null)
                Hash.ToList().ForEach(d => { __hash.Add(d, null); });

            item.Clear();
            if (this.Deal != null)
                this.Deal.ToList().ForEach(s => { item.Add(s); });



            //Name

            List<string> names = __dictionary.Keys.ToList();
            // -1 decodes to null, so an empty string that was encoded comes back as null; every
            // other index must be in range.
            Func<int, string> getstringname = (int idx) =>
            {
                if (idx == -1) return null;
                return names[idx];
            };

            List<string> hash = __hash.Keys.ToList();
            Func<int, string> getstringhash = (int idx) =>
            {
                if (idx == -1) return null;
                return hash[idx];
            };

            item.ForEach(i => i.decode(getstringname, getstringhash));
        }



    }
}
