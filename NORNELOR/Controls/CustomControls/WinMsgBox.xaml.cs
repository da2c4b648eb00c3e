/*
 * Shows a modal message dialog whose text, optional title, button set and optional icon are chosen
 * by constructor overloads. Every overload chains to the parameterless constructor, which pulls
 * the window style, title-bar images, title brush and button style from application resources.
 * SetButtonVisible reveals the requested buttons and presets a fallback result. A button click
 * then overwrites that result and closes the dialog by setting DialogResult. Callers read Result
 * after ShowDialog returns, because every button, including No and Cancel, sets DialogResult to
 * true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
namespace NORNELOR.Controls.CustomControls
{
    /// <summary>
    /// WinMsgBox.xaml 的交互逻辑
    /// </summary>
    public partial class WinMsgBox : Window
    {
        /// <summary>
        /// Holds the answer reported by Result. It starts as the preset from SetButtonVisible and
        /// only a button click replaces it, so closing through the title-bar button keeps the
        /// preset.
        /// </summary>
        private MessageResult result;

        /// <summary>
        /// The resource lookups use as-casts, so a missing or wrong-typed key leaves the property
        /// null instead of throwing.
        /// </summary>
        public WinMsgBox()
        {
            InitializeComponent();
            this.Topmost = true;

            this.Style = Application.Current.Resources["MsgBoxWindowStyle"] as Style;

            PART_Icon.Source = Application.Current.Resources["LoginWImage"] as BitmapImage;
            //title
            this.PART_CloseBtn.DisabledImage = Application.Current.Resources["LoadingCloseNormalImage"] as BitmapImage;
            this.PART_CloseBtn.NormalImage = Application.Current.Resources["LoadingCloseNormalImage"] as BitmapImage;
            this.PART_CloseBtn.HoverImage = Application.Current.Resources["LoadingCloseHoverImage"] as BitmapImage;
            this.PART_CloseBtn.PressedImage = Application.Current.Resources["LoadingCloseHoverImage"] as BitmapImage;

            this.gridTitle.Background = Application.Current.Resources["TitleBackGourndBrush"] as Brush;

            btnOK.Style = Application.Current.Resources["ExamImportButtonStyle"] as Style;
            btnYes.Style = Application.Current.Resources["ExamImportButtonStyle"] as Style;
            btnCancel.Style = Application.Current.Resources["ExamImportButtonStyle"] as Style;
            btnNo.Style = Application.Current.Resources["ExamImportButtonStyle"] as Style;
        }

        /// <summary>
        /// Shows a single OK button; the overload taking a caption reuses this one and then sets
        /// the title.
        /// </summary>
        public WinMsgBox(string content) : this()
        {
            txtContent.Text = content;
            SetButtonVisible(MessageButton.OK);
        }

        public WinMsgBox(string content, string caption) : this(content)
        {
            PART_TitleText.Text = caption;
        }

        public WinMsgBox(string content, MessageButton button)
            : this()
        {
            txtContent.Text = content;
            SetButtonVisible(button);
        }

        public WinMsgBox(string content, string caption, MessageButton button)
            : this(content, button)
        {
            PART_TitleText.Text = caption;
        }

        /// <summary>
        /// Only this overload and the one that adds a caption show the icon panel; the other
        /// overloads leave it in its XAML state.
        /// </summary>
        public WinMsgBox(string content, MessageButton button, MessageImage image)
            : this(content, button)
        {
            imgPanel.Visibility = System.Windows.Visibility.Visible;
            SetImageShow(image);
        }

        public WinMsgBox(string content, string caption, MessageButton button, MessageImage image)
            : this(content, button, image)
        {
            PART_TitleText.Text = caption;
        }

        public MessageResult  Result
        {
            get
            {
                return this.result;
            }
        }

        /// <summary>
        /// Each case pairs the visible buttons with the result kept if the dialog closes without a
        /// click: OK alone gives OK, OKCancel and YesNoCancel give Cancel, and YesNo gives No.
        /// IsCancel makes Escape press OK or Cancel, and the YesNo case marks no button as cancel.
        /// An unknown value falls back to the OK layout. Buttons not named in a case keep their
        /// XAML visibility.
        /// </summary>
        private  void SetButtonVisible(MessageButton button)
        {
            switch (button)
            {
                case MessageButton.OK:
                    btnOK.Visibility = Visibility.Visible;
                    btnOK.IsCancel = true;
                    btnOK.Focus();
                    this.result = MessageResult.OK;
                    break;
                case MessageButton.OKCancel:
                    btnOK.Visibility = Visibility.Visible;
                    btnCancel.Visibility = Visibility.Visible;
                    btnCancel.IsCancel = true;
                    btnOK.Focus();
                    this.result = MessageResult.Cancel;
                    break;
                case MessageButton.YesNo:
                    btnYes.Visibility = Visibility.Visible;
                    btnNo.Visibility = Visibility.Visible;
                    btnYes.Focus();
                    this.result = MessageResult.No;
                    break;
                case MessageButton.YesNoCancel:
                    btnYes.Visibility = Visibility.Visible;
                    btnNo.Visibility = Visibility.Visible;
                    btnCancel.Visibility = Visibility.Visible;
                    btnCancel.IsCancel = true;
                    btnYes.Focus();
                    this.result = MessageResult.Cancel;
                    break;
                default:
                    btnOK.Visibility = Visibility.Visible;
                    btnOK.IsCancel = true;
                    btnOK.Focus();
                    this.result = MessageResult.OK;
                    break;
            }
        }
        /// <summary>
        /// Only the image source changes; an unmatched value falls back to the information image.
        /// </summary>
        private void SetImageShow(MessageImage image)
        {
            switch (image)
            {
                case MessageImage.Information:
                    imgInfo.Source = Application.Current.Resources["MessageInformationImage"] as BitmapImage;
                    break;
                case MessageImage.Question:
                    imgInfo.Source = Application.Current.Resources["MessageQuestionImage"] as BitmapImage;
                    break;
                case MessageImage.Error:
                    imgInfo.Source = Application.Current.Resources["MessageErrorImage"] as BitmapImage;
                    break;
                case MessageImage.Warning:
                    imgInfo.Source = Application.Current.Resources["MessageWarningImage"] as BitmapImage;
                    break;
                default:
                    imgInfo.Source = Application.Current.Resources["MessageInformationImage"] as BitmapImage;
                    break;
            }
        }


        /// <summary>
        /// The result field is set before DialogResult, which closes a window opened with
        /// ShowDialog, so Result is already current when ShowDialog returns.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.result = MessageResult.OK;
            this.DialogResult = true;
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.result = MessageResult.Yes;
            this.DialogResult = true;
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.result = MessageResult.No;
            this.DialogResult = true;
        }

        /// <summary>
        /// Cancel also sets DialogResult to true, so only Result tells it apart from OK or Yes.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.result = MessageResult.Cancel;
            this.DialogResult = true;
        }

        /// <summary>
        /// Closes without touching the result, so Result stays at the preset from SetButtonVisible.
        /// </summary>
        private void PART_CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// DragMove needs the left button held, which this event ensures, and it moves the window
        /// by its title grid.
        /// </summary>
        private void gridTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

    }
}
