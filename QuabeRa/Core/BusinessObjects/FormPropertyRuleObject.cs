/*
 * A validation rule of a field holds its context (new or edit), a unique flag, an optional range
 * and a string-comparison flag. Every setter goes through SetPropertyValue, so edits are tracked.
 */
using DevExpress.Xpo;
using QuabeRa.Core.Base;
using QuabeRa.Core.Enums;

namespace QuabeRa.Core.BusinessObjects
{
    /// <summary>A validation rule of a field.</summary>
    public class FormPropertyRuleObject : BusinessObjectBase
    {
        public FormPropertyRuleObject(Session session) : base(session) { }

        /// <summary>
        /// RuleType defaults to InNew, the first RuleContextType member.
        /// </summary>
        private RuleContextType ruleType;
        public RuleContextType RuleType { get { return ruleType; } set { SetPropertyValue(nameof(RuleType), ref ruleType, value); } }

        private bool ruleUnique;
        public bool RuleUnique { get { return ruleUnique; } set { SetPropertyValue(nameof(RuleUnique), ref ruleUnique, value); } }

        private bool ruleRange;
        public bool RuleRange { get { return ruleRange; } set { SetPropertyValue(nameof(RuleRange), ref ruleRange, value); } }

        /// <summary>
        /// Both range limits are strings, and this class never parses them or compares them with
        /// each other. RuleRange is a separate flag from the limits themselves.
        /// </summary>
        private string ruleRangeMinimum;
        public string RuleRangeMinimum { get { return ruleRangeMinimum; } set { SetPropertyValue(nameof(RuleRangeMinimum), ref ruleRangeMinimum, value); } }

        private string ruleRangeMaximum;
        public string RuleRangeMaximum { get { return ruleRangeMaximum; } set { SetPropertyValue(nameof(RuleRangeMaximum), ref ruleRangeMaximum, value); } }

        private bool ruleStringComparison;
        public bool RuleStringComparison { get { return ruleStringComparison; } set { SetPropertyValue(nameof(RuleStringComparison), ref ruleStringComparison, value); } }
    }
}
