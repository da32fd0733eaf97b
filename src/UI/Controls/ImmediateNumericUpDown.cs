/*
 * Extends the WinForms numeric spinner with a nullable value and a soft range that only colours
 * the box red and sets Valid, while Minimum..Maximum still bounds what base.Value can hold.
 * OnTextChanged parses each user keystroke, storing numbers inside the soft range at once and
 * marking the rest invalid. The _typing flag wraps those writes so the Value setter and
 * UpdateEditText leave the typed text alone. The soft-bound setters, UpdateEditText and
 * OnValidated repeat the same range check and raise ValidChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANRONIX.UI.Controls
{
    public class ImmediateNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// True only while OnTextChanged is storing a result; it stops the Value setter and
        /// UpdateEditText from reformatting the text the user is typing.
        /// </summary>
        private bool _typing = false;
        /// <summary>
        /// Colour last given through BackColor, restored whenever the value is valid; it stays
        /// Color.Empty until BackColor is assigned.
        /// </summary>
        private Color _backColor;
        private decimal _softMin;
        private bool _allowNullValue;
        /// <summary>
        /// Nullable copy of the number; OnValueChanged refreshes it from base.Value after spin
        /// clicks and other base-level changes.
        /// </summary>
        private decimal? _value;
        private bool _useOutOfRangeColor = true;

        public event EventHandler ValidChanged;
        private decimal _softMax = 100.0M;
        public ImmediateNumericUpDown()
        {
            Minimum = 0.0M;
            Maximum = 100.0M;
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool UseOutOfRangeColor
        {
            get { return _useOutOfRangeColor; }
            set { _useOutOfRangeColor = value; }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool AllowNullValue
        {
            get { return _allowNullValue; }
            set { _allowNullValue = value; }
        }

        [System.ComponentModel.Bindable(true)]
        public new decimal? Value
        {
            get { return _value; }
            set
            {
                // Null clears only _value, and base.Value keeps its last number. A number outside
                // Minimum..Maximum makes the base setter throw. The text shows base.Value, which a
                // ValueChanged handler may already have clamped.
                _value = value;
                if (value.HasValue)
                {
                    base.Value = value.Value;

                    if (!_typing)
                        Text = base.Value.ToString("F" + DecimalPlaces);
                }
                else
                {
                    if (!_typing) Text = "";
                }
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public decimal SoftMinimum
        {
            get { return _softMin; }
            set
            {
                _softMin = value;

                // A null Value fails both lifted comparisons, so it turns the control red unless
                // null is allowed.
                if ((_allowNullValue && Value == null) || (Value >= SoftMinimum && Value <= SoftMaximum))
                {
                    base.BackColor = _backColor;
                    Valid = true;
                    OnValidChanged();
                }
                else
                {
                    base.BackColor = UseOutOfRangeColor ? Color.IndianRed : _backColor;
                    Valid = false;
                    OnValidChanged();
                }
            }
        }

        /// <summary>
        /// Stores the new bound and then applies the same check as SoftMinimum, raising
        /// ValidChanged even when validity does not change.
        /// </summary>
        [System.ComponentModel.DefaultValue(100)]
        public decimal SoftMaximum
        {
            get { return _softMax; }
            set
            {
                _softMax = value;
                
                if ((_allowNullValue && Value == null) || (Value >= SoftMinimum && Value <= SoftMaximum))
                {
                    base.BackColor = _backColor;
                    Valid = true;
                    OnValidChanged();
                }
                else
                {
                    base.BackColor = UseOutOfRangeColor ? Color.IndianRed : _backColor;
                    Valid = false;
                    OnValidChanged();
                }
            }
        }

        /// <summary>
        /// Remembers the caller's colour in _backColor; validity code writes base.BackColor
        /// directly so its red never overwrites that memory.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                _backColor = value;
                base.BackColor = value;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            // Text set by code, including the Value setter and base.UpdateEditText, is skipped
            // here; only user edits are parsed.
            if (!UserEdit) return;

            string s = Text;

            // Check whether null values are allowed
            if (_allowNullValue && s == String.Empty)
            {
                _typing = true;
                Value = null;
                base.BackColor = _backColor;
                Valid = true;
                OnValidChanged();
                _typing = false;
            }
            else
            {
                decimal d;
                // With SoftMinimum 0.9 and SoftMaximum 1, typing "0.95" stores 0.95 and keeps the
                // text as typed, while "0.85" or "abc" turns the box red and leaves Value at its
                // previous number; parsing follows the current culture.
                if (decimal.TryParse(s, out d) && d >= SoftMinimum && d <= SoftMaximum) // Check whether the string is a valid decimal and if it is smaller or bigger than the min or max
                {
                    _typing = true;
                    Value = d;
                    base.BackColor = _backColor;
                    Valid = true;
                    OnValidChanged();
                    _typing = false;
                }
                else
                {
                    _typing = true;
                    base.BackColor = UseOutOfRangeColor ? Color.IndianRed : _backColor;
                    Valid = false;
                    OnValidChanged();
                    _typing = false;
                }
            }

            // Raises ValueChanged through the base class after every user edit, valid or not,
            // without passing through the OnValueChanged override.
            base.OnValueChanged(e);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            _value = base.Value;
            base.OnValueChanged(e);
        }

        /// <summary>
        /// Called by the base class to redraw the text after value changes; it first recolours the
        /// box from the nullable Value against the soft range, raising ValidChanged each time, and
        /// skips the base formatting while _typing is set.
        /// </summary>
        protected override void UpdateEditText()
        {
            if (_allowNullValue && Value == null)
            {
                base.BackColor = _backColor;
                Valid = true;
                OnValidChanged();
            }
            else if (Value >= SoftMinimum && Value <= SoftMaximum)
            {
                base.BackColor = _backColor;
                Valid = true;
                OnValidChanged();
            }
            else
            {
                base.BackColor = UseOutOfRangeColor ? Color.IndianRed : _backColor;
                Valid = false;
                OnValidChanged();
            }

            if (_typing) return;

            base.UpdateEditText();
        }

        public bool Valid { get; private set; }

        /// <summary>
        /// An empty box becomes a null Value, shown red unless AllowNullValue is set;
        /// base.UpdateEditText then writes base.Value, the last number, back into the text.
        /// </summary>
        protected override void OnValidated(EventArgs e)
        {
            if(string.IsNullOrEmpty(Text)) Value = null;

            UpdateEditText();

            base.OnValidated(e);
        }

        protected void OnValidChanged()
        {
            EventHandler handler = ValidChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
