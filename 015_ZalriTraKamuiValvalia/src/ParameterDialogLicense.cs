/*
 * Part of ParameterDialog that enables or disables option controls by licence. A valid licence is
 * required for every listed control. Each add-on group also needs its own licence check to pass.
 * Without a valid licence every control listed here is disabled, including Run and option save and
 * load.
 */
using System.Windows.Forms;

namespace ZalriTra.Kamui.Valvalia
{
    public partial class ParameterDialog
    {
        /// <summary>
        /// Enables the controls the installed licence allows. Without a licence only what
        /// DisplaySchedulingOptions enables stays usable: the free basic mode.
        /// </summary>
        private void EnableLicensedControls()
        {
            // basic is combined with each add-on check in the later calls, so an add-on licence
            // alone enables nothing.
            bool basic = this.License.HasValidLicense();
            // In WinForms a disabled container such as a group box also disables its child
            // controls, whatever their own Enabled value is.
            Enable(basic, this.buttonRun, this.buttonOptionSave, this.buttonOptionLoad, this.radioButtonTimeLimit, this.radioButtonActivityDirection,
                this.groupBoxTarget, this.comboBoxTSE, this.comboBoxTFL, this.groupBoxPriority, this.checkedListBoxPriority, this.buttonPriorityUp, this.buttonPriorityDown,
                this.groupStatusWrite, this.comboBoxNote5, this.comboBoxNote6, this.comboBoxNote7, this.comboBoxNote8, this.comboBoxNote9, this.comboBoxNote10,
                this.checkBoxSaveConstraintStatus, this.checkBoxRequirement, this.groupBoxMiscellaneous, this.checkBoxStartCalendar);
            Enable(basic && this.License.IsSkillsScheduleLicensed(), this.radioButtonAlternate, this.radioButtonAlternateDelay, this.radioButtonDelayAlternate);
            Enable(basic && this.License.IsWorkContentsScheduleLicensed(), this.groupBoxWorkContents, this.checkBoxCrashing, this.checkBoxSlowdown);
            Enable(basic && this.License.IsSplitLicensed(), this.checkBoxSplit);
            Enable(basic && this.License.IsSoftLogicLicensed(), this.groupBoxThickConstraints,
                this.radioButtonThickConstraintNone, this.radioButtonThickConstraintFixed, this.radioButtonThickConstraintMaximum);
        }

        private static void Enable(bool enabled, params Control[] controls)
        {
            foreach (var control in controls)
            {
                // The same value is set on each control passed, so order within a call does not
                // matter.
                control.Enabled = enabled;
            }
        }
    }
}
