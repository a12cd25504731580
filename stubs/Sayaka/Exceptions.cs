// Stand-in for the scheduling engine's exceptions: each names the activities it is about.
using System;
using System.Collections.Generic;
using System.Linq;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Sayaka.Exceptions
{
    public class SayakaApplicationException : ApplicationException
    {
        public SayakaApplicationException(string message, IEnumerable<IActivity> activities = null, Exception inner = null)
            : base(message, inner)
        {
            Activities = (activities ?? Enumerable.Empty<IActivity>()).ToList();
        }

        /// <summary>The activities the error is about (e.g. those on a loop).</summary>
        public IList<IActivity> Activities { get; }
    }

    public class LoopException : SayakaApplicationException
    { public LoopException(string message, IEnumerable<IActivity> activities) : base(message, activities) { } }

    public class FixedIntervalException : SayakaApplicationException
    { public FixedIntervalException(string message, IEnumerable<IActivity> activities) : base(message, activities) { } }

    public class CompulsoryDateException : SayakaApplicationException
    { public CompulsoryDateException(string message, IEnumerable<IActivity> activities) : base(message, activities) { } }

    public class SkillMasterNotExistsException : SayakaApplicationException
    { public SkillMasterNotExistsException(string message, IEnumerable<IActivity> activities) : base(message, activities) { } }

    public class MultipleWorkContentsRequirementsFoundException : SayakaApplicationException
    { public MultipleWorkContentsRequirementsFoundException(string message, IEnumerable<IActivity> activities) : base(message, activities) { } }

    public class SkillAndWorkContentsRequirementsFoundException : SayakaApplicationException
    { public SkillAndWorkContentsRequirementsFoundException(string message, IEnumerable<IActivity> activities) : base(message, activities) { } }

    public class WorkContentsAndTotalRequirementFoundException : SayakaApplicationException
    { public WorkContentsAndTotalRequirementFoundException(string message, IEnumerable<IActivity> activities) : base(message, activities) { } }

    public class WorkContentsAndSplitFoundException : SayakaApplicationException
    { public WorkContentsAndSplitFoundException(string message, IEnumerable<IActivity> activities) : base(message, activities) { } }

    public class LicenseNotFoundException : SayakaApplicationException
    { public LicenseNotFoundException(string message) : base(message) { } }

    public class LicenseOptionNotFoundException : SayakaApplicationException
    { public LicenseOptionNotFoundException(string message) : base(message) { } }
}
