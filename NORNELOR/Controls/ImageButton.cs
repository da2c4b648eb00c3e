/*
 * A Button whose own default style must supply an Image named PART_Image, plus dependency
 * properties that the template can bind to: an image for each button state, padding, corner radius
 * and image size. When the template is applied, the control binds the image's size in one of two
 * ways. If both ImageWidth and ImageHeight are positive, it binds to them. Otherwise it binds to
 * the pixel size of the image's own Source, using BitmapToPixelSizeConverter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace NORNELOR.Controls
{
    public class ImageButton : Button
    {
        /// <summary>
        /// These identifiers are assigned once in the static constructor; the template refers to
        /// the properties by the names they are registered under.
        /// </summary>
        public static DependencyProperty NormalImageProperty;
        public static DependencyProperty HoverImageProperty;
        public static DependencyProperty PressedImageProperty;
        public static DependencyProperty DisabledImageProperty;
        public static DependencyProperty ContentPaddingProperty;
        public static DependencyProperty CorRadiusProperty;
        public static DependencyProperty ImageWidthProperty;
        public static DependencyProperty ImageHeightProperty;

        static ImageButton()
        {
            // Overriding the default style key makes WPF look up the ImageButton style instead of
            // Button's; without it the template has no PART_Image, _img stays null and
            // OnApplyTemplate throws when it calls SetBinding.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton),
                new FrameworkPropertyMetadata(typeof(ImageButton)));

            // None of these registrations gives metadata, so the defaults are null images, a zero
            // Thickness, a zero CornerRadius and 0.0 for ImageWidth and ImageHeight; with those
            // defaults, OnApplyTemplate takes its pixel-size branch.
            DisabledImageProperty = DependencyProperty.Register("DisabledImage", typeof(BitmapImage), typeof(ImageButton));
            NormalImageProperty = DependencyProperty.Register("NormalImage", typeof(BitmapImage), typeof(ImageButton));
            HoverImageProperty = DependencyProperty.Register("HoverImage", typeof(BitmapImage), typeof(ImageButton));
            PressedImageProperty = DependencyProperty.Register("PressedImage", typeof(BitmapImage), typeof(ImageButton));
            ContentPaddingProperty = DependencyProperty.Register("ContentPadding", typeof(Thickness), typeof(ImageButton));
            CorRadiusProperty = DependencyProperty.Register("CorRadius", typeof(CornerRadius), typeof(ImageButton));
            ImageWidthProperty = DependencyProperty.Register("ImageWidth", typeof(double), typeof(ImageButton));
            ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double), typeof(ImageButton));
        }

        public ImageButton()
        {

        }

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue; XAML and bindings reach the values
        /// through the property system directly.
        /// </summary>
        public BitmapImage NormalImage
        {
            get { return (BitmapImage)GetValue(NormalImageProperty); }
            set { SetValue(NormalImageProperty, value); }
        }

        public BitmapImage HoverImage
        {
            get { return (BitmapImage)GetValue(HoverImageProperty); }
            set { SetValue(HoverImageProperty, value); }
        }

        public BitmapImage PressedImage
        {
            get { return (BitmapImage)GetValue(PressedImageProperty); }
            set { SetValue(PressedImageProperty, value); }
        }

        public BitmapImage DisabledImage
        {
            get { return (BitmapImage)GetValue(DisabledImageProperty); }
            set { SetValue(DisabledImageProperty, value); }
        }

        public Thickness ContentPadding
        {
            get { return (Thickness)GetValue(ContentPaddingProperty); }
            set { SetValue(ContentPaddingProperty, value); }
        }

        public CornerRadius CorRadius
        {
            get { return (CornerRadius)GetValue(CorRadiusProperty); }
            set { SetValue(CorRadiusProperty, value); }
        }

        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }

        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }

        /// <summary>
        /// This is re-read from the current template each time the template is applied.
        /// </summary>
        private System.Windows.Controls.Image _img;
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The name is resolved with this button as the templated parent; an element of another
            // type under that name makes the cast throw.
            _img = (System.Windows.Controls.Image)this.Template.FindName("PART_Image", this);
            // Both sizes must be positive: ImageWidth 32 with ImageHeight 0 falls through to the
            // bitmap's pixel size. The branch is chosen only when the template is applied, so
            // setting the sizes later does not switch from pixel sizing to explicit sizing.
            if (ImageWidth > 0 && ImageHeight > 0)
            {
                Binding widthBinding = new Binding();
                // TemplatedParent resolves to this ImageButton, so later changes to ImageWidth or
                // ImageHeight resize the image live.
                widthBinding.RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent);
                widthBinding.Path = new PropertyPath("ImageWidth");
                _img.SetBinding(Image.WidthProperty, widthBinding);

                Binding heightBinding = new Binding();
                heightBinding.RelativeSource = new RelativeSource(RelativeSourceMode.TemplatedParent);
                heightBinding.Path = new PropertyPath("ImageHeight");
                _img.SetBinding(Image.HeightProperty, heightBinding);
            }
            else
            {
                Binding widthBinding = new Binding();
                widthBinding.Converter = new BitmapToPixelSizeConverter();
                widthBinding.ConverterParameter = 0;
                // Self binds the Image to its own Source, so a 48x24 bitmap gives Width 48
                // (parameter 0) and Height 24 (parameter 1), and no source gives 0 for both.
                widthBinding.RelativeSource = new RelativeSource(RelativeSourceMode.Self);
                widthBinding.Path = new PropertyPath(Image.SourceProperty);
                _img.SetBinding(Image.WidthProperty, widthBinding);

                Binding heightBinding = new Binding();
                heightBinding.Converter = new BitmapToPixelSizeConverter();
                heightBinding.ConverterParameter = 1;
                heightBinding.RelativeSource = new RelativeSource(RelativeSourceMode.Self);
                heightBinding.Path = new PropertyPath(Image.SourceProperty);
                _img.SetBinding(Image.HeightProperty, heightBinding);
            }
        }
    }
}
