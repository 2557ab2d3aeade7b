/*
 * Keeps a numeric text box on acceptable values. IsValidText is the single check: it parses the
 * text with the current culture as an int when IsInteger is set, else as a double when IsDouble is
 * set, and then applies the sign, zero and range rules. OnEnter records the entry text as the
 * fallback if it passes, and OnValidating either puts that fallback back or records the new text
 * as the next fallback. DoubleValue and IntegerValue read the same text with the same culture and
 * fall back to 0 or to rounding rather than failing.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base.Control
{
    /// <summary>
    /// Text box for numbers. When it loses the focus, a text that is not a number of the set kind
    /// (IsInteger / IsDouble), a negative number with IsPositiveOnly, zero without ZeroAcceptable or
    /// a number outside Min..Max (used only when Max is above Min) is refused and the last valid
    /// text comes back.
    /// </summary>
    public class TextBoxMS : TextBox
    {
        private bool _isDouble;
        private bool _isInteger;
        private bool _isPositiveOnly;
        /// <summary>
        /// Zero passes unless this is cleared, independently of IsPositiveOnly.
        /// </summary>
        private bool _zeroAcceptable = true;
        /// <summary>
        /// Max and Min both start at 0, so the range test stays off until Max is set above Min.
        /// </summary>
        private double _max;
        private double _min;
        /// <summary>
        /// Starts empty, so a box that never held a valid text is emptied when an invalid text is
        /// validated.
        /// </summary>
        private string _lastValidText = string.Empty;

        [DefaultValue(false)]
        public bool IsDouble { get { return _isDouble; } set { _isDouble = value; } }

        [DefaultValue(false)]
        public bool IsInteger { get { return _isInteger; } set { _isInteger = value; } }

        [DefaultValue(false)]
        public bool IsPositiveOnly { get { return _isPositiveOnly; } set { _isPositiveOnly = value; } }

        [DefaultValue(true)]
        public bool ZeroAcceptable { get { return _zeroAcceptable; } set { _zeroAcceptable = value; } }

        public double Max { get { return _max; } set { _max = value; } }

        public double Min { get { return _min; } set { _min = value; } }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double DoubleValue
        {
            get
            {
                double value;
                // Unparseable or empty text reads as 0.0; NumberStyles.Float accepts an exponent
                // such as "1e3" (1000) but no group separators.
                return double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? value : 0.0;
            }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IntegerValue
        {
            get
            {
                int value;
                if (int.TryParse(Text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value))
                    return value;
                // Text that is a number but not an integer is rounded, e.g. "2.6" gives 3;
                // Math.Round rounds halves to even, so "2.5" gives 2.
                return (int)Math.Round(DoubleValue);
            }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>True when text is a number this box accepts.</summary>
        public bool IsValidText(string text)
        {
            // With neither kind set, every text passes, even an empty one, and the other rules are
            // not applied.
            if (!_isDouble && !_isInteger)
                return true;

            double value;
            // IsInteger wins when both kinds are set, so "1.5" is refused even with IsDouble true.
            if (_isInteger)
            {
                int intValue;
                if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out intValue))
                    return false;
                value = intValue;
            }
            else if (!double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
            {
                return false;
            }

            if (_isPositiveOnly && value < 0.0)
                return false;
            if (!_zeroAcceptable && value == 0.0)
                return false;
            // Both bounds are inclusive: with Min 0 and Max 10, "10" passes and "10.01" is
            // refused.
            if (_max > _min && (value < _min || value > _max))
                return false;
            return true;
        }

        protected override void OnEnter(EventArgs e)
        {
            // Remembers the entry text so OnValidating has a value to restore if the user leaves
            // an invalid one.
            if (IsValidText(Text))
                _lastValidText = Text;
            base.OnEnter(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            // e.Cancel is not set here, so the focus still moves on; the bad text is replaced
            // instead of being kept for editing.
            if (!IsValidText(Text))
                Text = _lastValidText;
            else
                _lastValidText = Text;
            // The base call comes after the correction, so Validating handlers see the restored or
            // accepted text.
            base.OnValidating(e);
        }
    }
}
