namespace TorvaTor.Elvero.Documents.Sync
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Keeps, per key, a pair of local id (Item1) and remote id (Item2); -1 marks a side that is
    /// not yet known.
    /// </summary>
    internal class DatabaseIdTranslator
    {
        private Dictionary<string, Tuple<long, long>> _baseCollection;

        /// <summary>
        /// Created lazily on first access, so the collection is never null.
        /// </summary>
        internal Dictionary<string, Tuple<long, long>> BaseCollection => _baseCollection ?? (_baseCollection = new Dictionary<string, Tuple<long, long>>());

        /// <summary>
        /// Add an translation
        /// </summary>
        public bool Add(string key, long localId, long remoteId = -1)
        {
            // An existing key is never overwritten here; use Update for that.
            if (BaseCollection.ContainsKey(key))
            {
                return false;
            }

            BaseCollection.Add(key, new Tuple<long, long>(localId, remoteId));

            return true;
        }

        /// <summary>
        /// Add a new translation
        /// </summary>
        public bool Add(string key, long remoteId)
        {
            // Adds a key with only a remote id; the local id is stored as -1.
            return Add(key, -1, remoteId);
        }

        /// <summary>
        /// Update an existing entry. If it does'n esxist, add it
        /// </summary>
        public bool Update(string key, long localId, long remoteId)
        {
            if (!BaseCollection.ContainsKey(key))
            {
                BaseCollection.Add(key, new Tuple<long, long>(localId, remoteId));
            }
            else
            {
                BaseCollection[key] = new Tuple<long, long>(localId, remoteId);
            }

            // Always returns true, whether it added or replaced.
            return true;
        }

        /// <summary>
        /// Update an existing entry. If it doesnt exist, add it
        /// </summary>
        public bool Update(string key, long id, SynchroDirection value)
        {
            // A row without its natural key (e.g. a company without a code) has no translation.
            if (key == null)
            {
                return false;
            }
            if (!BaseCollection.ContainsKey(key))
            {
                // A new key gets -1 on the side not being set, e.g. RemoteToLocal with id 42 gives
                // (-1, 42).
                BaseCollection.Add(key, value == SynchroDirection.RemoteToLocal ? new Tuple<long, long>(-1, id) : new Tuple<long, long>(id, -1));
            }
            else
            {
                // Only the side named by the direction changes; the other id is kept.
                BaseCollection[key] = value == SynchroDirection.RemoteToLocal ? new Tuple<long, long>(BaseCollection[key].Item1, id) : new Tuple<long, long>(id, BaseCollection[key].Item2);
            }

            return true;
        }


   
        /// <summary>
        /// Return the translation id, based on the key
        /// </summary>
        public long GetIdTranslation(string key, SynchroDirection value)
        {
            if (!BaseCollection.ContainsKey(key))
            {
                return -1;
            }

            // The default direction reads the local id, any other reads the remote id; an unknown
            // key gives -1.
            return value == default(SynchroDirection) ? BaseCollection[key].Item1 : BaseCollection[key].Item2;
        }

        /// <summary>
        /// Returns the key of the "other side", based on the id
        /// </summary>
        public string GetIdTranslation(long id, SynchroDirection value)
        {
            // A linear scan; with several keys sharing the id, the first in dictionary order is
            // returned, and none gives an empty string. -1 is no row, so it has no translation.
            if (id == -1)
                return string.Empty;
            var item = value == default(SynchroDirection) ? BaseCollection.Where(item2 => item2.Value.Item1 == id).ToList() : BaseCollection.Where(item2 => item2.Value.Item2 == id).ToList();
            
            return !item.Any() ? string.Empty : item.First().Key;
        }
    }
}
