/*
 * Edits an IPv4 address as four one-octet TextBoxes, txtSub1 to txtSub4, and exposes it as one
 * dotted string through Text. Key handlers let through only digits and a few control keys,
 * TextBox_TextChanged cleans each box to a number from 0 to 255 and moves focus on after three
 * characters, and the per-box PreviewKeyDown handlers let Back, Left and Right cross box borders
 * before passing clipboard shortcuts to EditOperation. Cut, Copy, Paste and the context menu act
 * on the whole address, and Paste accepts only text that IsValidIp matches. m_isManual stops focus
 * jumps while Text fills the boxes, and m_isLoaded keeps MoveFocus idle until OnApplyTemplate has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace NORNELOR.Controls
{
    /// <summary>
    /// Description for IPControl.
    /// </summary>
    public partial class IPControl : UserControl,IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the IPControl class.
        /// </summary>
        public IPControl()
        {
            this.InitializeComponent();
        }

        private String m_text = "";

        /// <summary>
        /// Set once in OnApplyTemplate. Until then MoveFocus returns at once, so focus does not
        /// move before the template is applied.
        /// </summary>
        private bool m_isLoaded = false;

        /// <summary>
        /// Lets through keypad digits and top-row digits, unless Shift is the only modifier
        /// (Shift+digit types a symbol). It also lets through Tab, Back, Enter and both period
        /// keys. The exact comparison means Ctrl+Shift+digit still counts as a digit.
        /// </summary>
        private bool IsNumberKey(KeyEventArgs e)
        {
            // D0-D9: 34 - 43
            // NumPad0-NumPad9: 74 - 83
            if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
            {
                return true;
            }

            if (e.Key >= Key.D0 && e.Key <= Key.D9)
            {
                if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                {
                    return false;
                }

                return true;
            }

            if (e.Key == Key.Tab)
            {
                return true;
            }

            if (e.Key == Key.Back)
            {
                return true;
            }

            if (e.Key == Key.Enter)
            {
                return true;
            }

            if (e.Key == Key.OemPeriod || e.Key == Key.Decimal)
            {
            return true;
            }

            return false;

        }

        /// <summary>
        /// The Text setter clears this while it writes the four boxes, so TextBox_TextChanged skips
        /// its focus advance for changes made by code. It is true at all other times.
        /// </summary>
        private bool m_isManual = true;

        public string Text
        {
            get
            { 
                // Any empty box makes the whole address empty, so partial input is never returned.
                if (txtSub1.Text == "" || txtSub2.Text == "" || txtSub3.Text == "" || txtSub4.Text == "")
                {
                    m_text = "";
                    return m_text;
                }

                m_text = Convert.ToInt32(txtSub1.Text).ToString() + "." + Convert.ToInt32(txtSub2.Text).ToString() + "." +
                 Convert.ToInt32(txtSub3.Text).ToString() + "." + Convert.ToInt32(txtSub4.Text).ToString();
                return m_text;
            }
            set
            {
                m_isManual = false;
                // A null value skips every box update; only m_text is set.
                if (value != null)
                {
                    // Text that is not a full address leaves the boxes as they are. The empty
                    // string is the exception: it clears all four.
                    if(!IsValidIp(value))
                    {
                        m_text = "";

                        if (value.Length == 0)
                        {
                            txtSub1.Text = "";
                            txtSub2.Text = "";
                            txtSub3.Text = "";
                            txtSub4.Text = "";
                        }
                    }

                    else
                    {
                        // IsValidIp has already required four parts, so each part goes to its box
                        // in order, and each write raises TextChanged on that box.
                        string[] sub = value.Split('.');
                        if (sub.Length == 4)
                        {
                            txtSub1.Text = sub[0];
                            txtSub2.Text = sub[1];
                            txtSub3.Text = sub[2];
                            txtSub4.Text = sub[3];
                        }
                    }
                }

                m_text = value;
                m_isManual = true;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (m_isLoaded == false)
            {
                m_isLoaded = true;
            }

        }

        /// <summary>
        /// Shared key handler for the four boxes. Tab and Enter pass through, keys that IsNumberKey
        /// rejects are swallowed, and accepted keys may move focus instead of being typed.
        /// </summary>
        private void TxtBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (IsNumberKey(e))
            {
                if (e.Key == Key.Tab)
                {
                    e.Handled = false;
                    return;
                }
                else if (e.Key == Key.Enter)
                {
                    e.Handled = false;
                    return;
                }

                TextBox textBox = sender as TextBox;
                if (textBox != null)
                {
                    // A box already holding three characters with nothing selected does not take
                    // the key. Focus moves to the next box and the key is consumed, so it is not
                    // typed there either. txtSub4 is excluded because no box follows it.
                    if (textBox.Text.Length == 3 && textBox.SelectedText.Length == 0 && textBox != txtSub4)

                    {

                        MoveFocus(textBox);
                        e.Handled = true;
                        return;
                    }

                    else if (e.Key == Key.OemPeriod || e.Key == Key.Decimal)
                    {
                        // A period acts as a separator only after at least one digit. Otherwise it
                        // reaches the box, and OnTextChanged removes it because "." or "1." fails
                        // int.TryParse.
                        if (textBox != txtSub4 && textBox.Text.Length > 0)
                        {
                            MoveFocus(textBox);
                            e.Handled = true;
                            return;
                        }
                    }
                }

               
            }
            else
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// The text is cleaned first, so the three-character check sees the normalized value, e.g.
        /// "007" has already become "7" and does not move focus.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            OnTextChanged(e);
            if(m_isManual)
            {
                TextBox textBox = sender as TextBox;
                if (textBox.Text.Length == 3 && textBox != txtSub4)
                {
                    MoveFocus(textBox);
                }
            }
        }

        /// <summary>
        /// Repairs a box after a change and reads only the first entry of e.Changes. An insertion
        /// that leaves text int.TryParse rejects is removed, with the caret put at its start, e.g.
        /// typing "a" after "12" restores "12". Text that parses is rewritten as the parsed number,
        /// which drops leading zeros. Any value above 255 is written back as 255, e.g. "300"
        /// becomes "255".
        /// </summary>
        void OnTextChanged(TextChangedEventArgs e)
        {
            TextBox textBox = e.Source as TextBox;
            var textChange = e.Changes.ToArray()[0];
            var offset = textChange.Offset;

            if (textChange.AddedLength > 0)
            {
                int num = 0;
                if (!int.TryParse(textBox.Text, out num))
                {
                    textBox.Text = textBox.Text.Remove(offset, textChange.AddedLength);
                    textBox.Select(offset, 0);
                }
                else
                {
                    textBox.Text = num.ToString();
                }

            }

            if (textBox.Text.Length > 0)
            {
                int num = Convert.ToInt32(textBox.Text);
                if (num > 255)
                {
                    num = 255;
                }

                textBox.Text = num.ToString();
            }

            return;
        }

        /// <summary>
        /// When the caret is at the start of txtSub4 and nothing is selected, Back deletes the last
        /// character of txtSub3 and moves the caret to its end. Left at the start of txtSub4 moves
        /// to the end of txtSub3. Other keys go to EditOperation.
        /// </summary>
        private void txtSub4_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Back && txtSub4.SelectionStart == 0 && txtSub4.SelectedText.Length == 0)
            {
                if (txtSub3.Text.Length > 0)
                {
                    txtSub3.Text = txtSub3.Text.Remove(txtSub3.Text.Length - 1, 1);
                }
                txtSub3.Focus();
                txtSub3.SelectionStart = txtSub3.Text.Length;

                return;
            }
            else if (e.Key == Key.Left && txtSub4.SelectionStart == 0)
            {
               
                txtSub3.Focus();
                txtSub3.SelectionStart = txtSub3.Text.Length;
                e.Handled = true;
                return;
            }

            EditOperation(e);
        }
        
        /// <summary>
        /// Same border rules as txtSub4, aimed at txtSub2. Right at the end of the text also moves
        /// to the start of txtSub4.
        /// </summary>
        private void txtSub3_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Back && txtSub3.SelectionStart == 0 && txtSub3.SelectedText.Length == 0)
            {
                if (txtSub2.Text.Length > 0)
                {
                    txtSub2.Text = txtSub2.Text.Remove(txtSub2.Text.Length - 1, 1);
                }
                txtSub2.Focus();
                txtSub2.SelectionStart = txtSub2.Text.Length;

                return;
            }
            else if (e.Key == Key.Left && txtSub3.SelectionStart == 0)
            {
                txtSub2.Focus();
                txtSub2.SelectionStart = txtSub2.Text.Length;
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Right && txtSub3.SelectionStart == txtSub3.Text.Length)
            {
                txtSub4.Focus();
                txtSub4.SelectionStart = 0;
                e.Handled = true;
                return;
            }

            EditOperation(e);
        }

        /// <summary>
        /// Same pattern: Back and Left reach back into txtSub1, and Right at the end moves to the
        /// start of txtSub3.
        /// </summary>
        private void txtSub2_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Back && txtSub2.SelectionStart == 0 && txtSub2.SelectedText.Length == 0)
            {
                if (txtSub1.Text.Length > 0)
                {
                    txtSub1.Text = txtSub1.Text.Remove(txtSub1.Text.Length - 1, 1);
                }
                txtSub1.Focus();
                txtSub1.SelectionStart = txtSub1.Text.Length;
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Left && txtSub2.SelectionStart == 0)
            {
                txtSub1.Focus();
                txtSub1.SelectionStart = txtSub1.Text.Length;
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Right && txtSub2.SelectionStart == txtSub2.Text.Length)
            {
                txtSub3.Focus();
                txtSub3.SelectionStart = 0;
                e.Handled = true;
                return;
            }

            EditOperation(e);
        }

        /// <summary>
        /// No box precedes txtSub1, so only Right is handled here. It moves to the start of
        /// txtSub2.
        /// </summary>
        private void txtSub1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Right && txtSub1.SelectionStart == txtSub1.Text.Length)
            {
                txtSub2.Focus();
                txtSub2.SelectionStart = 0;
                e.Handled = true;
                return;
            }

            EditOperation(e);
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Paste is enabled only when the clipboard holds a complete valid address. Cut and Copy
        /// are enabled only when all four boxes have a value, so every enabled command has
        /// something to act on.
        /// </summary>
        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            string value = System.Windows.Clipboard.GetText();

            if (!System.String.IsNullOrEmpty(value) && IsValidIp(value))
            {
                menuPaste.IsEnabled = true;
            }
            else
            {
                menuPaste.IsEnabled = false;
            }

            if(string.IsNullOrEmpty(Text))
            {
                menuCut.IsEnabled = false;
                menuCopy.IsEnabled = false;
                return;
            }

            menuCut.IsEnabled = true;
            menuCopy.IsEnabled = true;
  
        }
        private void Cut_Click(object sender, RoutedEventArgs e)
        {
            Cut();
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            Copy();
        }

        private void Paste_Click(object sender, RoutedEventArgs e)
        {
            Paste();
        }

        /// <summary>
        /// Selects the first box's text before focusing it, so typing replaces the first octet.
        /// Returns whether focus was taken.
        /// </summary>
        public bool GetFocus()
        {
            txtSub1.SelectAll();
            return txtSub1.Focus();

        }

        /// <summary>
        /// Focuses the last box and puts the selection at the end of its text.
        /// </summary>
        public void FocusLast()
        {
            txtSub4.Focus();
            txtSub4.Select(txtSub4.Text.Length, 1);
        }

        /// <summary>
        /// Maps clipboard shortcuts to Cut, Copy and Paste: Ctrl with X, C or V, and Alt with T, C
        /// or P. Modifiers must match exactly, so Ctrl+Shift+V does not paste. Every other key
        /// leaves Handled false, so normal key handling goes on.
        /// </summary>
        void EditOperation(KeyEventArgs e)
        {
            bool isHandled = false;
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (e.Key == Key.X)
                {
                    Cut();
                    isHandled = true;
                }
                else if (e.Key == Key.C)
                {
                    Copy();
                    isHandled = true;
                }
                else if (e.Key == Key.V)
                {
                    Paste();
                    isHandled = true;
                }
                else
                {
                    isHandled = false;
                }
            }
            else if (Keyboard.Modifiers == ModifierKeys.Alt)
            {
                // With Alt held the key arrives as a system key.
                if (e.SystemKey == Key.T)
                {
                    Cut();
                    isHandled = true;
                }
                else if (e.SystemKey == Key.C)
                {
                    Copy();
                    isHandled = true;
                }
                else if (e.SystemKey == Key.P)
                {
                    Paste();
                    // Alt+P focuses the last box even when the clipboard holds no valid address
                    // and Paste changes nothing.
                    txtSub4.Focus();
                    isHandled = true;
                }
                else
                {
                    isHandled = false;
                }
            }

            e.Handled = isHandled;
        }

        /// <summary>
        /// Acts only on a complete address: it copies the dotted text to the clipboard, then clears
        /// all four boxes.
        /// </summary>
        void Cut()
        {
            string value = Text;
            if (!System.String.IsNullOrEmpty(value))
            {
                System.Windows.Clipboard.SetText(Text);
                txtSub1.Text = "";
                txtSub2.Text = "";
                txtSub3.Text = "";
                txtSub4.Text = "";
            }
        }

        /// <summary>
        /// Copies nothing while any box is empty.
        /// </summary>
        void Copy()
        {
            string value = Text;
            if (!System.String.IsNullOrEmpty(value))
            {
                System.Windows.Clipboard.SetText(Text);
            }
        }

        /// <summary>
        /// Clipboard text that is not a valid address is ignored. Otherwise the Text setter splits
        /// it over the four boxes and focus moves to the last one.
        /// </summary>
        void Paste()
        {
            string value = System.Windows.Clipboard.GetText();

            if (!System.String.IsNullOrEmpty(value) && IsValidIp(value))
            {
                Text = value;
                txtSub4.Focus();
            }
        }

        /// <summary>
        /// Clears any data bindings on the four boxes; no other state is released.
        /// </summary>
        public void Dispose()
        {
            BindingOperations.ClearAllBindings(txtSub1);
            BindingOperations.ClearAllBindings(txtSub2);
            BindingOperations.ClearAllBindings(txtSub3);
            BindingOperations.ClearAllBindings(txtSub4);
        }

        /// <summary>
        /// Moves focus one box to the right. When the sender is txtSub4 or any other control, focus
        /// stays where it is.
        /// </summary>
        private void MoveFocus(TextBox text)
        {
            if (!m_isLoaded)
            {
                return;
            }

            if (text == txtSub1)
            {
                txtSub2.Focus();
            }
            else if (text == txtSub2)
            {
                txtSub3.Focus();
            }
            else if (text == txtSub3)
            {
                txtSub4.Focus();
            }
        }

        public  bool IsValidIp(string ip)
        {
            return Regex.IsMatch(ip, @"^(0|[1-9][0-9]?|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.(0|[1-9][0-9]?|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.(0|[1-9][0-9]?|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.(0|[1-9][0-9]?|1[0-9]{2}|2[0-4][0-9]|25[0-5])$");
		}
    }

  }
