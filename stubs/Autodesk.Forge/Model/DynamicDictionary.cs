// Stand-in for the Forge SDK's dynamic JSON object: members are the JSON object's keys (absent keys read as null),
// a JSON array becomes a dictionary keyed "0", "1", ..., integers are long and dates DateTime.
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Autodesk.Forge.Model
{
    public class DynamicDictionary : DynamicObject
    {
        public DynamicDictionary(JToken token)
        {
            Dictionary = token is JArray array
                ? array.Select((item, index) => new KeyValuePair<string, object>(index.ToString(), Convert(item))).ToDictionary(p => p.Key, p => p.Value)
                : ((JObject)token)?.Properties().ToDictionary(p => p.Name, p => Convert(p.Value)) ?? new Dictionary<string, object>();
        }

        public Dictionary<string, object> Dictionary { get; }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            Dictionary.TryGetValue(binder.Name, out result);
            return true;
        }

        private static object Convert(JToken token)
        {
            if (token is JObject || token is JArray)
            {
                return new DynamicDictionary(token);
            }

            return ((JValue)token).Value;
        }
    }
}
