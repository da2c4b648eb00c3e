/*
 * A TextBox for numeric input. OnKeyDown lets digits, Tab and Enter through and marks other keys
 * handled. OnTextChanged undoes any insertion that leaves text failing its check. With IsTrimZero
 * set, the text must parse as an int, so leading zeros are dropped and numbers past int.MaxValue
 * are refused; otherwise it only needs to be digits 0 to 9.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace NORNELOR.Controls
{
    /// <summary>
    /// Description for NumTextBox.
    /// </summary>
    public partial class NumTextBox : TextBox
    {
        /// <summary>
        /// Initializes a new instance of the NumTextBox class.
        /// </summary>
        public NumTextBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// When true, OnTextChanged checks the text with int.TryParse and rewrites it without
        /// leading zeros. When false, it only checks that every character is 0 to 9.
        /// </summary>
        public bool IsTrimZero
        {
            get { return m_isTrimZero;}
            set { m_isTrimZero = value;}        
        }

        /// <summary>
        /// Is called when a key is pressed.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base handler runs first, and Handled is decided afterwards. Top-row digits are
            // refused when Shift is the only modifier.
            base.OnKeyDown(e);

            if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
            {
                e.Handled = false;
                return;
            }

            if (e.Key >= Key.D0 && e.Key <= Key.D9)
            {
                if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    e.Handled = true;
                    return;
                }

                e.Handled = false;
                return;
            }

            if (e.Key == Key.Tab)
            {
                e.Handled = false;
                return;
            }


            if (e.Key == Key.Enter)
            {
                e.Handled = false;
                return;
            }

            // Every other key, including Back and the arrows, is marked handled.
            e.Handled = true;
        }

        private bool m_isTrimZero;
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);

            TextBox textBox = e.Source as TextBox;
            var textChange = e.Changes.ToArray()[0];
            var offset = textChange.Offset;

            // Only insertions are checked; deletions are never undone.
            if (textChange.AddedLength > 0)
            {
                if (m_isTrimZero)
                {
                    int num = 0;
                    // Text that int.TryParse rejects, such as "12a" or "3000000000" (past
                    // int.MaxValue), loses the inserted span, and the caret goes back to where
                    // that span began.
                    if (!int.TryParse(textBox.Text, out num))
                    {
                        textBox.Text = textBox.Text.Remove(offset, textChange.AddedLength);
                        textBox.Select(offset, 0);
                    }
                    else if (textBox.Text != num.ToString())
                    {   
                        // For example, "0012" becomes "12". The caret stays after the typed digits,
                        // moved back by the zeros removed in front of it.
                        int removed = textBox.Text.Length - num.ToString().Length;
                        textBox.Text = num.ToString();
                        textBox.Select(System.Math.Max(0, offset + textChange.AddedLength - removed), 0);
                    }
                }
                else
                {
                    // Without trimming, any run of digits is kept as typed, e.g. "00012" stays
                    // "00012".
                    if (!IsValidDigital(textBox.Text))
                    {
                        textBox.Text = textBox.Text.Remove(offset, textChange.AddedLength);
                        textBox.Select(offset, 0);
                    }
                }
            }
        }
        public bool IsValidDigital(string value)
        {
            string pattern = "^[0-9]*$";
            return Regex.IsMatch(value, pattern);
        }
    }
}
