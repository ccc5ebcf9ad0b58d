// Stand-in for the NCMB mobile backend's client and its server. The server is rows held in memory
// for the process; a query on a class it has never stored fails with an NCMBException.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NCMB
{
    public class NCMBException : Exception
    {
        public NCMBException(string message) : base(message) { }
    }

    public delegate void NCMBQueryCallback<T>(List<T> objList, NCMBException error);

    public class NCMBObject
    {
        internal static readonly Dictionary<string, List<Dictionary<string, object>>> server =
            new Dictionary<string, List<Dictionary<string, object>>>();

        readonly string className;
        readonly Dictionary<string, object> fields;
        Dictionary<string, object> row;

        public NCMBObject(string className) : this(className, null) { }

        internal NCMBObject(string className, Dictionary<string, object> row)
        {
            this.className = className;
            this.row = row;
            fields = row == null ? new Dictionary<string, object>() : new Dictionary<string, object>(row);
        }

        public object this[string key]
        {
            get => fields.TryGetValue(key, out object v) ? v : null;
            set => fields[key] = value;
        }

        // The first save adds a row to the class; later saves update that row.
        public void SaveAsync()
        {
            // The row is written at once, before SaveAsync returns, while the NCMB client saves
            // over the network in the background.
            if (row == null)
            {
                if (!server.ContainsKey(className)) server[className] = new List<Dictionary<string, object>>();
                row = new Dictionary<string, object>();
                server[className].Add(row);
            }
            foreach (KeyValuePair<string, object> f in fields) row[f.Key] = f.Value;
        }
    }

    public class NCMBQuery<T> where T : NCMBObject
    {
        readonly string className;
        readonly Dictionary<string, object> equalTo = new Dictionary<string, object>();
        string descending;

        public int Limit { get; set; } = 100;

        public NCMBQuery(string className) { this.className = className; }

        public void WhereEqualTo(string key, object value) => equalTo[key] = value;
        public void OrderByDescending(string key) => descending = key;

        public void FindAsync(NCMBQueryCallback<T> callback)
        {
            // The callback runs at once on the caller's thread, while the NCMB client calls it
            // later, after the server answers.
            if (!NCMBObject.server.TryGetValue(className, out List<Dictionary<string, object>> rows))
            {
                callback(null, new NCMBException("No such class: " + className));
                return;
            }
            IEnumerable<Dictionary<string, object>> found =
                rows.Where(r => equalTo.All(e => Equals(r.GetValueOrDefault(e.Key), e.Value)));
            if (descending != null) found = found.OrderByDescending(r => Convert.ToDouble(r.GetValueOrDefault(descending)));
            callback(found.Take(Limit).Select(r => (T)new NCMBObject(className, r)).ToList(), null);
        }
    }
}
