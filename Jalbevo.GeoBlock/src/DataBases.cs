using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Collections;

namespace Jalbevo.GeoBlock
{
    /// <summary>
    /// Implements the management ([de]attaching) of all databases served by GeoBlockPRO
    /// </summary>
    public class DataBases
    {
        private Hashtable _hash = new Hashtable();
        private string _activeDbHash;

        public DataBases()
        {
            Load();
        }

        /// <summary>
        /// Load available databases from IIS metabase
        /// </summary>
        public void Load()
        {
            // Reloading starts empty so entries removed from the metabase do not linger.
            _hash.Clear();
            _activeDbHash = String.Empty;
            
            using (DirectoryEntry entry = new DirectoryEntry("IIS://localhost/w3svc"))
            {
                foreach (string path in entry.Properties["GeoBlockDatabases"])
                {
                    try
                    {
                        GeoDatabase gdb = new GeoDatabase(path);
                        // Keyed by checksum: a second path with identical content replaces the first,
                        // and unreadable or invalid files are dropped silently.
                        _hash[gdb.Checksum] = gdb;
                    }
                    catch (Exception) { }
                }
                string activePath = Convert.ToString(entry.Properties["GeoBlockActiveDb"].Value);
                try
                {
                    // The active database is also added to the list, so it is kept even if it was
                    // missing from GeoBlockDatabases.
                    GeoDatabase gdb = new GeoDatabase(activePath);
                    _hash[gdb.Checksum] = gdb;
                    // If the active file cannot be read, _activeDbHash stays empty and ActiveDatabase
                    // returns null.
                    _activeDbHash = gdb.Checksum;
                }
                catch (Exception) { }
            }

            //added for consistency
            Save();
        }
        /// <summary>
        /// Write all available databases to IIS metabase
        /// </summary>
        public void Save()
        {
            using (DirectoryEntry entry = new DirectoryEntry("IIS://localhost/w3svc"))
            {
                // An active checksum that is no longer attached clears the stored active path.
                if (_hash.ContainsKey(_activeDbHash))
                {
                    entry.Properties["GeoBlockActiveDb"].Value = ((GeoDatabase)_hash[_activeDbHash]).FilePath;
                }
                else
                {
                    entry.Properties["GeoBlockActiveDb"].Value = String.Empty;
                }
            
                // The list is rebuilt from the table each time, so its order follows Hashtable order,
                // not attach order.
                entry.Properties["GeoBlockDatabases"].Clear();

                foreach (GeoDatabase gdb in _hash.Values)
                {
                    entry.Properties["GeoBlockDatabases"].Add(gdb.FilePath);
                }
                entry.CommitChanges();
            }
        }

        /// <summary>
        /// Attach database file to IIS metabase
        /// </summary>
        /// <param name="filePath">File path of the database file to attach</param>
        public GeoDatabase AttachDatabase(string filePath)
        {
            GeoDatabase gdb = new GeoDatabase(filePath);
            _hash[gdb.Checksum] = gdb;
            Save();
            return gdb;
        }
        /// <summary>
        /// Detach database file from IIS metabase
        /// </summary>
        /// <param name="db">GeoDatabase object representing the database to detach</param>
        public void DetachDatabase(GeoDatabase db)
        {
            // Detaching the active database also clears the stored active path on the next Save.
            _hash.Remove(db.Checksum);
            Save();
        }
        /// <summary>
        /// All databases known to IIS metabase
        /// </summary>
        public GeoDatabase[] AllBases
        {
            get
            {
                ArrayList list = new ArrayList(_hash.Values);
                list.Sort();
                return (GeoDatabase[])list.ToArray(typeof(GeoDatabase));
            }
        }
        /// <summary>
        /// Database used to search requests for localation data
        /// </summary>
        public GeoDatabase ActiveDatabase
        {
            get { return _hash[_activeDbHash] as GeoDatabase; }
            set
            {
                // Setting a database that is not attached leaves it inactive, since Save finds no
                // matching key.
                _activeDbHash = value.Checksum;
                Save();
            }
        }
    }
}
