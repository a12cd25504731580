/*
 * Parses a delimited text of resource codes into alternative resources and checks whether a code
 * appears in that text. GetAlternatives splits the source on ';' into entries and splits each
 * entry on ':' into a code and optional ratios. It looks up each code through the librarian and
 * builds an alternative for each found Vessel or Static resource. IsIncluded compares only the
 * code parts and does no lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
    public class ValvaliaSkill : ISkill
    {
        public IResource EquivalentResource { get; private set; }
        public IEnumerable<IAlternativeResource> Alternatives { get; private set; }

        internal const char ResourceDelimiter = ';';
        internal const char RatioDelimiter = ':';

        internal ValvaliaSkill(
            IResource equivalentResource,
            IEnumerable<IAlternativeResource> alternatives)
        {
            this.EquivalentResource = equivalentResource;
            this.Alternatives = alternatives;
        }

        internal static IEnumerable<IAlternativeResource> GetAlternatives(
            string source, ValvaliaResourceLibrarian resources)
        {
            var res = new List<IAlternativeResource>();
            if (!string.IsNullOrWhiteSpace(source))
            {
                var alternatives = source.Split(ResourceDelimiter);
                // Priorities start at 1 and rise only for kept entries, so skipped codes leave no
                // gaps.
                var count = 1;
                foreach (var alternative in alternatives)
                {
                    var pAry = alternative.Split(RatioDelimiter);
                    // Entries whose code the librarian does not return, or whose resource type is
                    // neither Vessel nor Static, are dropped without error.
                    var resource = resources.Get(pAry[0]);
                    if (resource != null)
                    {
                        if (resource.ResType == ResType.Vessel
                            || resource.ResType == ResType.Static)
                        {
                            var qtyRatio = 1m;
                            var durationRatio = 1m;
                            // The second field is the duration ratio and the third is the quantity
                            // ratio, the reverse of the constructor's argument order. For example,
                            // "A:2:3" gives duration 2, quantity 3 and priority 1.
                            if (pAry.Length >= 2)
                            {
                                if (!decimal.TryParse(pAry[1], out durationRatio))
                                {
                                    durationRatio = 1m;
                                }
                                else if (pAry.Length >= 3)
                                {
                                    // The quantity field is read only when the duration field
                                    // parsed. So "A:x:3" keeps both ratios at 1.
                                    if (!decimal.TryParse(pAry[2], out qtyRatio))
                                    {
                                        qtyRatio = 1m;
                                    }
                                }
                            }
                            res.Add(new ValvaliaAlternativeResource(resource, count++, qtyRatio, durationRatio));
                        }
                    }
                }
            }
            return res;
        }
        internal static bool IsIncluded(string source, string resourceCode)
        {
            // This is a plain string match on each entry's code, ignoring the ratios. "A:2;B"
            // matches "B" but not "A:2".
            return source.Split(ResourceDelimiter).Any(
                alt => alt.Split(RatioDelimiter)[0]
                == resourceCode);
        }
        public override string ToString()
        {
            return this.EquivalentResource.ToString();
        }
    }
}
