/*
 * Indexes resources by ResCode. Get returns null for blank or unknown codes, and Clone builds a
 * separate index over the same resource objects.
 */
using System.Collections.Generic;

namespace ZalriTra.Kamui.Valvalia
{
    class ValvaliaResourceLibrarian
    {
        private IDictionary<string, ValvaliaResource> dictionary =
            new Dictionary<string, ValvaliaResource>();

        internal void Add(ValvaliaResource resource)
        {
            // Dictionary.Add throws ArgumentException if a resource with the same ResCode is
            // already present.
            this.dictionary.Add(resource.ResCode, resource);
        }

        internal ValvaliaResource Get(string resCode)
        {
            // Returns before the lookup, which also avoids the exception a null key would raise.
            if (string.IsNullOrWhiteSpace(resCode))
            {
                return null;
            }

            ValvaliaResource value;
            this.dictionary.TryGetValue(resCode, out value);
            return value;
        }

        internal IEnumerable<ValvaliaResource> GetAll()
        {
            return this.dictionary.Values;
        }

        internal ValvaliaResourceLibrarian Clone()
        {
            // Only the dictionary is new: adding to the clone leaves this index unchanged, but
            // each resource object is shared by both.
            var instance = new ValvaliaResourceLibrarian();
            foreach (var resource in GetAll())
            {
                instance.Add(resource);
            }
            return instance;
        }
    }
}
