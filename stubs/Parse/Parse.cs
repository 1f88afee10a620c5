// Stand-in for the Parse SDK: the Parse backend is gone, so a query reads the class's objects
// from a local store folder, PARSE_STORE, else the sample store (stubs/Parse/store) copied beside
// the program. <class>.json holds an array of objects with objectId and fields; a field
// {"__type":"File","url":...} is a ParseFile, a relative url taken from the store folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse
{
    public static class ParseClient
    {
        internal static string Store;

        public static void Initialize(string applicationId, string dotnetKey)
        {
            Store = Path.GetFullPath(Environment.GetEnvironmentVariable("PARSE_STORE") ?? Path.Combine(AppContext.BaseDirectory, "ParseStore"));
        }
    }

    public class ParseFile
    {
        internal ParseFile(Uri url)
        {
            Url = url;
        }

        public Uri Url { get; }
    }

    public class ParseObject
    {
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public string ObjectId { get; private set; }

        public object this[string key] => fields[key];

        public bool ContainsKey(string key)
        {
            return fields.ContainsKey(key);
        }

        public static ParseQuery GetQuery(string className)
        {
            return new ParseQuery(className);
        }

        internal static ParseObject Read(JsonElement json)
        {
            var result = new ParseObject();
            foreach (var field in json.EnumerateObject())
            {
                var value = field.Value;
                if (field.Name == "objectId")
                    result.ObjectId = value.GetString();
                else if (value.ValueKind == JsonValueKind.Object && value.TryGetProperty("__type", out var type) && type.GetString() == "File")
                    result.fields[field.Name] = new ParseFile(new Uri(new Uri(ParseClient.Store + "/"), value.GetProperty("url").GetString()));
                else
                    result.fields[field.Name] = value.ValueKind == JsonValueKind.String ? value.GetString() : value.ToString();
            }
            return result;
        }
    }

    public class ParseQuery
    {
        readonly string className;

        internal ParseQuery(string className)
        {
            this.className = className;
        }

        /// <summary>The objects of the class; none when the store has no file for it.</summary>
        public Task<IEnumerable<ParseObject>> FindAsync()
        {
            var file = Path.Combine(ParseClient.Store, className + ".json");
            if (!File.Exists(file))
                return Task.FromResult(Enumerable.Empty<ParseObject>());
            using (var json = JsonDocument.Parse(File.ReadAllText(file)))
                return Task.FromResult<IEnumerable<ParseObject>>(json.RootElement.EnumerateArray().Select(ParseObject.Read).ToList());
        }
    }
}
