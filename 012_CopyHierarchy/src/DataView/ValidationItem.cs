using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CopyHierarchy.DataView
{
    /// <summary>
    /// A grid row item whose setters check the new value: an invalid value is put back and the
    /// InputValidationException goes to the grid, which shows its message.
    /// </summary>
    public abstract class ValidationItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaigePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>Sets the field, validates the members named and keeps the old value when that fails.</summary>
        protected void SetWithValidation<T>(ref T field, T value, string[] members)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }
            T old = field;
            field = value;
            try
            {
                Validate(members);
            }
            catch (InputValidationException)
            {
                field = old;
                throw;
            }
            foreach (string member in members)
            {
                RaigePropertyChanged(member);
            }
        }

        /// <summary>Throws an InputValidationException when a rule on the named members fails.</summary>
        public abstract void Validate(params string[] validateeMembers);

        /// <summary>True when the members being validated (all when none are named) include one of the targets.</summary>
        public static bool IsValidatonTargetMember(string[] validateeMembers, params string[] targets)
        {
            return validateeMembers == null || validateeMembers.Length == 0 || validateeMembers.Intersect(targets).Any();
        }
    }
}
