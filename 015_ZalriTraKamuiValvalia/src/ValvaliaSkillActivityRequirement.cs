/*
 * Builds a skill requirement of an activity from a KzdRequirement's fields and passes fixed values
 * -1 and 0 to the base constructor.
 */
using ZalriTra.Kamui.Sayaka;
using ZalriTra.Kamui.Sayaka.AlgorithmImpl;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
	class ValvaliaSkillActivityRequirement : ValvaliaActivityRequirement
	{
		internal ValvaliaSkillActivityRequirement(IActivity activity, ValvaliaResource resource, KzdAccess.KzdRequirement requirement, bool breakability) : base(activity, resource, requirement.ProType, requirement.Qty, requirement.Leadr, requirement.Dur, breakability, -1, 0)
		{
			// For linked or exclusive skills, the resource itself becomes the AlternateGroup.
			if (resource.IsLinkedSkill || resource.IsExclusiveSkill)
			{
				//どのスキル要件に対しても適正スキルリストを全てとる
				AlternateGroup = resource;
			}
		}

	}
}
