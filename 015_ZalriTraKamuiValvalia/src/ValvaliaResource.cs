/*
 * Models a resource with a cost, a calendar and a list of availabilities, whose category comes
 * entirely from the prefix of its resource code. The constructor fixes ResType from those prefixes
 * through InnerResType, and Type classifies the code as a linked, linked-child, exclusive or
 * normal alternative group. The static prefix tests are shared by the instance properties and by
 * GetResourceCoreName and GetParentLinkedSkillResource, which resolve codes through a
 * ValvaliaResourceLibrarian. Availabilities are appended after construction, and SetWCS and
 * ResetWCS toggle the work-contents type only for WCS codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalriTra.Kamui.Sayaka.Models;

namespace ZalriTra.Kamui.Valvalia
{
    public class ValvaliaResource : IResource, IAlternativeGroup
    {
        // 作業マスタ文字列
        private const string WorkContentsPrefix = "WCS";
        // スキルマスタ文字列
        private const string SkillPrefix = "SK";
        // 切り出し後の技スキルマスタ文字列
        private const string EqualizedSkillPrefix = "SKEQ";
        // リンキング技スキルマスタ文字列
        private const string LinkedSkillPrefix = "SKLK";
        // リンキング技切り出し後の技スキルマスタ文字列
        private const string LinkedEqualizedSkillPrefix = "SKEQLK";
        // 排他技スキルマスタ文字列
        private const string ExclusiveSkillPrefix = "SKEX";
        // 排他技切り出し後の技スキルマスタ文字列
        private const string ExclusiveEqualizedSkillPrefix = "SKEQEX";
        // 消費マスタ文字列
        private const string ConsumablePrefix = "CONS";

        // リンキング技子側の区切り文字
        private const string LinkedChildPrefix = "[";
        private const string LinkedChildSuffix = "]";

        /// <summary>
        /// Created empty in the constructor and grown only through AddAvailability; the
        /// Availabilities getter returns this same list instance.
        /// </summary>
        private ICollection<IAvailability> availabilities;

        public ResType ResType
        {
            get;
            private set;
        }

        internal string ResCode
        {
            get;
        }

        internal string ResName
        {
            get;
        }

        public decimal Cost
        {
            get;
            private set;
        }

        public ICalendar Calendar
        {
            get;
            private set;
        }

        public IEnumerable<IAvailability> Availabilities
        {
            get
            {
                return this.availabilities;
            }
        }

        public ResourceError ErrorCode
        {
            get;
            set;
        }

        // 指定された作業マスタは務を表すWCSか
        private bool IsWCS
        {
            get
            {
                return IsWCSResourceCode(this.ResCode);
            }
        }

        // 指定されたスキルマスタはスキルを表すか
        internal bool IsSkill
        {
            get
            {
                // ForceSkill makes any code count as a skill in this check only; the equalized,
                // linked, exclusive and consumable tests still read the code alone.
                return this.ForceSkill || IsSkillResourceCode(this.ResCode);
            }
        }

        // 指定されたスキルマスタは切り出し後の技スキルを表すか
        internal bool IsEqualizedSkill
        {
            get
            {
                return IsEqualizedSkillResourceCode(this.ResCode);
            }
        }

        // 指定されたスキルマスタはリンキング技スキルを表すか
        internal bool IsLinkedSkill
        {
            get
            {
                return IsLinkedSkillResourceCode(this.ResCode);
            }
        }

        // 指定されたスキルマスタは排他技スキルを表すか
        internal bool IsExclusiveSkill
        {
            get
            {
                return IsExclusiveSkillResourceCode(this.ResCode);
            }
        }

        // 指定されたスキルマスタはリンキング技子スキルを表すか
        internal bool IsLinkedChildSkill
        {
            get
            {
                return IsLinkedChildSkillResourceCode(this.ResCode);
            }
        }

        // 指定されたマスタは消費を表すか
        internal bool IsConsumable
        {
            get
            {
                return IsConsumableResourceCode(this.ResCode);
            }
        }

        // 強制的にスキル扱いにするフラグ
        private bool ForceSkill
        {
            get;
            set;
        }

        public AlternativeGroupType Type
        {
            // Linked prefixes are tested before exclusive ones, and a linked code is then split by
            // the bracket test: SKLK01[A] gives LinkedChildSkill, SKLK01 gives LinkedSkill and
            // SKEQEX01 gives ExclusiveSkill.
            get
            {
                if (this.IsLinkedSkill)
                {
                    if (this.IsLinkedChildSkill)
                    {
                        return AlternativeGroupType.LinkedChildSkill;
                    }
                    else
                    {
                        return AlternativeGroupType.LinkedSkill;
                    }
                }
                else if (this.IsExclusiveSkill)
                {
                    return AlternativeGroupType.ExclusiveSkill;
                }
                else
                {
                    return AlternativeGroupType.Normal;
                }
            }
        }

        public IAlternativeGroup Parent
        {
            get;
            internal set;
        }

        // InnerResTypeにセットされたデフォルトのResourceタイプが返ってくる。
        // WCS -> DefaultWCS
        // SKEQ/SKEQLK/SKEQEX -> EqualizedSkill
        // SK/SKLK/SKEX -> Skill
        // CONS -> Consumable
        // その他 -> Default
        private ResType InnerResType
        {
            get
            {
                // The order matters because the prefixes overlap: SKEQLK01 also starts with SK, so
                // testing IsEqualizedSkill first makes it EqualizedSkill. Because WCS and
                // equalized codes are tested before IsSkill, forceSkill cannot change them. It
                // does turn CONS1 into Skill instead of Consumable, and a code with no known
                // prefix into Skill instead of Default.
                if (this.IsWCS)
                {
                    return ResType.DefaultWCS;
                }
                else if (this.IsEqualizedSkill)
                {
                    return ResType.EqualizedSkill;
                }
                else if (this.IsSkill)
                {
                    return ResType.Skill;
                }
                else if (this.IsConsumable)
                {
                    return ResType.Consumable;
                }
                else
                {
                    return ResType.Default;
                }
            }
        }

        internal bool Ignorable
        {
            get;
        }

        internal ValvaliaResource(string resCode, string resName, decimal cost, ICalendar calendar, bool ignorable, bool forceSkill)
        {
            this.ResCode = resCode;
            this.ResName = resName;
            // Must be assigned before ResType below, since InnerResType reads ForceSkill through
            // IsSkill.
            this.ForceSkill = forceSkill;
            this.Ignorable = ignorable;
            // Computed once from the code here; after this, ResType changes only through SetWCS
            // and ResetWCS.
            this.ResType = InnerResType;
            this.Cost = cost;
            this.Calendar = calendar;
            this.availabilities = new List<IAvailability>();
        }

        internal void AddAvailability(IAvailability availability)
        {
            this.availabilities.Add(availability);
        }

        internal void SetWCS()
        {
            // InnerResType is recomputed from the code on each call, so a WCS code reset earlier
            // gets DefaultWCS back, while other codes keep their current ResType.
            if (this.InnerResType == ResType.DefaultWCS)
            {
                this.ResType = ResType.DefaultWCS; // 元のResourceTypeが作業マスタだったら作業属性を与える
            }
        }

        internal void ResetWCS()
        {
            // Only a WCS code drops to Default; every other code is left unchanged.
            if (this.InnerResType == ResType.DefaultWCS)
            {
                this.ResType = ResType.Default;
            }
        }

        internal static bool IsWCSResourceCode(string resourceCode)
        {
            return resourceCode.StartsWith(WorkContentsPrefix);
        }

        internal static bool IsSkillResourceCode(string resourceCode)
        {
            return resourceCode.StartsWith(SkillPrefix);
        }

        internal static bool IsEqualizedSkillResourceCode(string resourceCode)
        {
            return resourceCode.StartsWith(EqualizedSkillPrefix);
        }

        internal static bool IsLinkedSkillResourceCode(string resourceCode)
        {
            // SKEQLK is listed separately because it does not start with SKLK.
            return resourceCode.StartsWith(LinkedSkillPrefix) ||
                   resourceCode.StartsWith(LinkedEqualizedSkillPrefix);
        }

        private static bool IsExclusiveSkillResourceCode(string resourceCode)
        {
            // SKEQEX is listed separately because it does not start with SKEX.
            return resourceCode.StartsWith(ExclusiveSkillPrefix) ||
                   resourceCode.StartsWith(ExclusiveEqualizedSkillPrefix);
        }

        private static bool IsConsumableResourceCode(string resourceCode)
        {
            return resourceCode.StartsWith(ConsumablePrefix);
        }

        private static bool IsLinkedChildSkillResourceCode(string resourceCode)
        {
            // IndexOf finds the first occurrence of each delimiter, so SKLK01[A] yields 6 and 8
            // and counts as a child. SKLK01]A[ fails the order test, and a bracketed code without
            // a linked prefix fails the prefix test.
            int prefixIndex = resourceCode.IndexOf(LinkedChildPrefix);
            int suffixIndex = resourceCode.IndexOf(LinkedChildSuffix);
            return IsLinkedSkillResourceCode(resourceCode) &&
                prefixIndex >= 0 && suffixIndex >= 0 &&
                prefixIndex < suffixIndex;
        }

        internal ValvaliaResource GetParentLinkedSkillResource(ValvaliaResourceLibrarian librarian)
        {
            if (!IsLinkedChildSkill)
            {
                return null;
            }

            // The parent code is everything before the first bracket, so SKLK01[A] looks up
            // SKLK01; the result is null if the librarian has no such entry.
            string parentResourceCode = this.ResCode.Substring(0, this.ResCode.IndexOf(LinkedChildPrefix));
            return librarian.Get(parentResourceCode);
        }

        // 指定されたマスタの中から存在するマスタを削除した文字列を取得する
        // 削除した結果、文字列が空になった場合は空文字列が返る
        internal static string GetResourceCoreName(string source, ValvaliaResourceLibrarian resourceMaster)
        {
            // Example: for SK01:S1;X;WCS02 with SK01 and WCS02 registered, the parts are SK01:S1,
            // X and WCS02; the first and last are removed, and X is returned.
            List<string> resourceList = source.Split(';').ToList();
            // Iterates over a copy because removing from resourceList inside a foreach over that
            // same list would throw.
            foreach (string resource in resourceList.ToList())
            {
                // ":"がシナリオコードなので前の文字列だけでマスタを探す
                string resourceCode =
                    new string(resource.TakeWhile(c => c != ':').ToArray());

                // マスタが存在する場合は削除する
                if (resourceMaster.Get(resourceCode) != null)
                {
                    // Remove deletes the first equal entry, and each duplicate is visited
                    // separately in the copy, so every repeated registered entry is removed.
                    resourceList.Remove(resource);
                }
            }

            // マスタが一つも残らなかった場合は空文字列を返す
            if (resourceList.Any() == false)
            {
                return "";
            }

            // Aggregate without a seed throws on an empty sequence, which is why the empty case
            // returns earlier; the remaining parts are rejoined with ';' in their original order.
            return resourceList.Aggregate((x, y) => x + ";" + y);
        }

        public override string ToString()
        {
            return this.ResCode;
        }
    }
}
