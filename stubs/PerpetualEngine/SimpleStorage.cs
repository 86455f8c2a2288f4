// Stand-in for PerpetualEngine.Storage.SimpleStorage (PerpetualEngine.SimpleStorage package): a group of
// string values kept in one file in the app's data folder, so they last from one start to the next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace PerpetualEngine.Storage
{
    public class SimpleStorage
    {
        readonly string path;

        SimpleStorage(string path)
        {
            this.path = path;
        }

        public static SimpleStorage EditGroup(string groupName)
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return new SimpleStorage(Path.Combine(folder, groupName + ".storage.json"));
        }

        public void Put(string key, string value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllText(path, JsonSerializer.Serialize(values));
        }

        /// <summary>
        /// Null when the key was never put.
        /// </summary>
        public string Get(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : null;
        }

        Dictionary<string, string> Read()
        {
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
        }
    }
}
