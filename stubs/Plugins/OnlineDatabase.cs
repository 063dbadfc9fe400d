// Stand-in for the game's online database (a server): the one call the game makes, keeping
// each record as a line of JSON in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Firebase.Database
{
    public static class FirebaseDatabase
    {
        internal const string FileName = "online-database.jsonl";

        /// <summary>Adds a record under the node.</summary>
        public static void Push(string node, IDictionary<string, object> record)
        {
            Dictionary<string, object> line = new Dictionary<string, object> { { "node", node } };
            foreach (KeyValuePair<string, object> field in record) line[field.Key] = field.Value;
            File.AppendAllText(Path.Combine(Application.persistentDataPath, FileName), JsonSerializer.Serialize(line) + "\n");
            Debug.Log("[database] record added under " + node);
        }
    }
}
