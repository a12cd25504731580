/*
 * Decides whether a pattern matches a value under three switchable options: case, full- versus
 * half-width characters, and whole versus partial match. Both strings are normalised the same way
 * before comparing, upper-cased and then widened through the Visual Basic conversion routine.
 */
using System;
using Microsoft.VisualBasic;

namespace CopyHierarchy.SearchConditions
{
    public class Matcher
    {
        protected bool caseSignificant;
        protected bool completeMatch;
        protected bool distinguishFullAndHalf;

        public bool CaseSignificant
        {
            get { return caseSignificant; }
            set { caseSignificant = value; }
        }

        public bool CompleteMatch
        {
            get { return completeMatch; }
            set { completeMatch = value; }
        }

        public bool DistinguishFullAndHalf
        {
            get { return distinguishFullAndHalf; }
            set { distinguishFullAndHalf = value; }
        }

        public Matcher()
        {
            caseSignificant = true;
            completeMatch = false;
            distinguishFullAndHalf = true;
        }

        public bool Matches(string expected, string actual)
        {
            // An empty or null pattern matches anything, even a null value, while a non-empty
            // pattern never matches an empty value.
            if (String.IsNullOrEmpty(expected))
                return true;
            if (String.IsNullOrEmpty(actual))
                return false;

            // Ignore cases.
            string ex = caseSignificant ? expected : expected.ToUpper();
            string ac = caseSignificant ? actual : actual.ToUpper();
            // Ignore half-width and full-width differences
            ex = distinguishFullAndHalf ? ex : Strings.StrConv(ex, VbStrConv.Wide, 0);
            ac = distinguishFullAndHalf ? ac : Strings.StrConv(ac, VbStrConv.Wide, 0);
            if (completeMatch)
            {
                if (string.Equals(ex, ac))
                    return true;
            }
            else
            {
                // Partial mode is an ordinal substring search. For example, with both options off,
                // "ab" matches "xab" because both sides become full-width upper case first.
                if (ac.IndexOf(ex, StringComparison.Ordinal) != -1)
                    return true;
            }

            return false;
        }
    }
}
