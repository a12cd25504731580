/*
 * Lets a ValueChanging handler see and veto each step of the up and down buttons. When a handler
 * is attached, each override works out the value one step would give, raises the event with that
 * value, and calls the base step only if Cancel is still false. With no handler attached, the base
 * NumericUpDown step runs unchanged.
 */
using System;
using System.Windows.Forms;

namespace CopyHierarchy.Forms {
    /// <summary>
    /// Spinner that raises a cancellable ValueChanging event
    /// before the up and down buttons change the value.
    /// </summary>
    public class NumericUpDownEx : NumericUpDown {
        public delegate void ValueChangingEventHandler(object sender, ValueChangingEventArgs e);
        public event ValueChangingEventHandler ValueChanging;

        // Attention!! セットすべき値はNewValueプロパティで参照すること，
        // Valuneプロパティは必ず前の値が返る。
        // NewValueをセットしたくない場合はe.Ccnel=Trueとする．

        public override void UpButton() {
            if (ValueChanging != null) {
                decimal newValue = Value;
                bool updating = false;

                // The event fires even when the step would pass Maximum; then NewValue stays equal
                // to Value and Updating is false. For example, Value 9, Increment 2 and Maximum 10
                // give NewValue 9 and Updating false.
                if (Value + Increment <= Maximum) {
                    newValue += Increment;
                    updating = true;
                }

                ValueChangingEventArgs e = new ValueChangingEventArgs(newValue, updating);
                ValueChanging(this, e);

                if (e.Cancel) return;
            }

            base.UpButton();
        }
        public override void DownButton() {
            if (ValueChanging != null) {
                decimal newValue = Value;
                bool updating = false;
                // This mirrors UpButton against Minimum. For example, Value 1, Increment 2 and
                // Minimum 0 report NewValue 1 with Updating false.
                if (Value - Increment >= Minimum) {
                    newValue -= Increment;
                    updating = true;
                }

                ValueChangingEventArgs e = new ValueChangingEventArgs(newValue, updating);
                ValueChanging(this, e);

                if (e.Cancel) return;
            }

            base.DownButton();
        }
    }

    /// <summary>
    /// Cancel starts false, so a handler that never touches it lets the step go ahead.
    /// </summary>
    public class ValueChangingEventArgs : EventArgs {
        private bool cancel;
        private readonly bool updating;
        private readonly decimal newValue;

        public bool Cancel {
            get { return this.cancel; }
            set { this.cancel = value; }
        }
        public bool Updating {
            get { return updating; }
        }
        public Decimal NewValue {
            get { return this.newValue; }
        }

        public ValueChangingEventArgs(Decimal newValue, bool updating) {
            this.cancel = false;
            this.updating = updating;
            this.newValue = newValue;
        }
    }
}
