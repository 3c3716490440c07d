// Stand-in for the IIS metabase as System.DirectoryServices shows it (there is no IIS here, and
// Mono's System.DirectoryServices speaks LDAP only). The node's properties are kept in the plain
// text file named by the environment variable IIS_METABASE_FILE, one "Name=value" line a value;
// a property with several values has several lines. Only the members that the project calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.DirectoryServices
{
    public class DirectoryEntry : System.ComponentModel.Component
    {
        private readonly string _file = Environment.GetEnvironmentVariable("IIS_METABASE_FILE");
        private readonly PropertyCollection _properties = new PropertyCollection();

        public DirectoryEntry(string path)
        {
            foreach (string line in File.ReadAllLines(_file))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                    _properties[line.Substring(0, equals)].Add(line.Substring(equals + 1));
            }
        }

        public PropertyCollection Properties
        {
            get { return _properties; }
        }

        public void CommitChanges()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, PropertyValueCollection> property in _properties)
                foreach (object value in property.Value)
                    lines.Add(property.Key + "=" + value);
            File.WriteAllLines(_file, lines.ToArray());
        }
    }

    public class PropertyCollection : Dictionary<string, PropertyValueCollection>
    {
        public new PropertyValueCollection this[string name]
        {
            get
            {
                PropertyValueCollection values;
                if (!TryGetValue(name, out values))
                    Add(name, values = new PropertyValueCollection());
                return values;
            }
        }
    }

    public class PropertyValueCollection : List<object>
    {
        /// <summary>
        /// null when the property has no value, the value when it has one, all values when several.
        /// </summary>
        public object Value
        {
            get { return Count == 0 ? null : Count == 1 ? this[0] : ToArray(); }
            set
            {
                Clear();
                Add(value);
            }
        }
    }
}
