/*
 * Provides a Window whose chrome comes from a template: a named frame control holds the title bar,
 * caption buttons, client area, icon and title texts. OnApplyTemplate binds the minimize, maximize
 * and close commands to OnCommand and finds the frame. UpdateFrameBehavior then queues a
 * dispatcher callback that finds the parts inside the frame's own template and applies the
 * dependency properties to them. Until that callback runs, the part fields are null, so
 * TitleBarVisibility records a pending margin and OnStateChanged skips button updates. Maximize
 * and restore go through WindowStateChanging, which flips the state, and WindowStateChanged, which
 * swaps the maximize and restore buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shell;
using System.Threading;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Controls.Primitives;
using RoutedEventArgs = System.Windows.RoutedEventArgs;
using Image = System.Windows.Controls.Image;
using Button = System.Windows.Controls.Button;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using MouseButton = System.Windows.Input.MouseButton;
using Point = System.Windows.Point;
using Thickness = System.Windows.Thickness;
using Panel = System.Windows.Controls.Panel;
using KeyboardNavigation = System.Windows.Input.KeyboardNavigation;
namespace NORNELOR.Controls
{
  public class CustomWindow : Window
  {
    /// <summary>
    /// The bool registrations give no metadata, so the bool properties default to false. A
    /// window therefore has no grip, minimize, maximize or close button, and a disabled close
    /// binding, unless the caller sets them. TitleBarVisibility defaults to Visible, the first enum
    /// value.
    /// </summary>
    public static DependencyProperty HasResizeGripProperty = DependencyProperty.Register("HasResizeGrip",typeof(bool),typeof(CustomWindow));

    public static DependencyProperty HasMinSizeProperty = DependencyProperty.Register("HasMinSize",typeof(bool),typeof(CustomWindow));

    public static DependencyProperty HasMaxSizeProperty = DependencyProperty.Register("HasMaxSize", typeof(bool), typeof(CustomWindow));

    /// <summary>
    /// Zero, the default, leaves the title bar's template z-index alone. The value is read once, in
    /// the deferred callback, so later changes are not applied.
    /// </summary>
    public static DependencyProperty TitleBarZIndexProperty = DependencyProperty.Register("TitleBarZIndex",typeof(int),typeof(CustomWindow));

    /// <summary>
    /// Set when TitleBarVisibility is assigned before the client-area part is found; the deferred
    /// callback clears it and applies the margin then.
    /// </summary>
    private bool m_clientAreaIsNull;

    public static DependencyProperty TitleBarVisibilityProperty = DependencyProperty.Register("TitleBarVisibility",typeof(Visibility),typeof(CustomWindow),
      new PropertyMetadata(Visibility.Visible, (d, e) => ((CustomWindow)d).TitleBarVisibility = (Visibility)e.NewValue));

    public static DependencyProperty HasCloseButtonProperty = DependencyProperty.Register("HasCloseButton", typeof(bool), typeof(CustomWindow));

    public static DependencyProperty CloseIsEnabledProperty = DependencyProperty.Register("CloseIsEnabled",typeof(bool),typeof(CustomWindow));

    public static DependencyProperty SubTitleProperty = DependencyProperty.Register("SubTitle",typeof(string),typeof(CustomWindow));

    public static DependencyProperty IconVisibilityProperty = DependencyProperty.Register("IconVisibility", typeof(Visibility), typeof(CustomWindow), new PropertyMetadata(Visibility.Visible));

    public static DependencyProperty ReadOnlyProperty = DependencyProperty.Register("ReadOnly",typeof(bool), typeof(CustomWindow), new PropertyMetadata(false));

    /// <summary>
    /// When not null, each CustomWindow constructed afterward takes this style, while windows
    /// already built keep theirs. When it is null, the default style keyed by the type is used.
    /// </summary>
    public static Style CustomStyle = null;

    public bool HasResizeGrip
    {
      get { return (bool)GetValue(HasResizeGripProperty); }
      set { SetValue(HasResizeGripProperty,value);}
    }

    public bool HasMinSize
    {
      get { return (bool)GetValue(HasMinSizeProperty); }
      set { SetValue(HasMinSizeProperty, value); }
    }

    public bool HasMaxSize
    {
      get { return (bool)GetValue(HasMaxSizeProperty); }
      set { SetValue(HasMaxSizeProperty, value); }
    }

    public int TitleBarZIndex
    {
      get { return (int)GetValue(TitleBarZIndexProperty); }
      set { SetValue(TitleBarZIndexProperty, value); }
    }

    public Visibility TitleBarVisibility
    {
      get { return (Visibility) GetValue(TitleBarVisibilityProperty);}
      set
      {
        SetValue(TitleBarVisibilityProperty, value);
        // The property's change callback calls this setter, so a value set through SetValue, a
        // binding or a style also updates the margin; setting the same value again changes nothing.
        if (m_clientArea != null)
        {
          if (this.TitleBarVisibility == Visibility.Collapsed)
          {
            this.m_clientArea.Margin = new Thickness(0, 1, 0, 0);
          }
          else
          {
            this.m_clientArea.Margin = new Thickness(0, 0, 0, 0);
          }
        }
        else
        {
          this.m_clientAreaIsNull = true;
        }
      }
    }

    public bool HasCloseButton
    {
      get { return (bool)GetValue(HasCloseButtonProperty); }
      set { SetValue(HasCloseButtonProperty,value);}
    }

    public bool CloseIsEnabled
    {
      get { return (bool)GetValue(CloseIsEnabledProperty); }
      set { SetValue(CloseIsEnabledProperty , value); }
    }

    public string SubTitle
    {
      get { return (string)GetValue(SubTitleProperty); }
      set { SetValue(SubTitleProperty,value); }
    }

    public Visibility IconVisibility
    {
      get { return (Visibility)GetValue(IconVisibilityProperty); }
      set { SetValue(IconVisibilityProperty,value); }
    }

    public bool ReadOnly
    {
      get { return (bool)GetValue(ReadOnlyProperty); }
      set { SetValue(ReadOnlyProperty,value); }
    }

    /// <summary>
    /// Found in the window's own template. The other part fields below are found inside this
    /// control's template by the deferred callback and stay null until it runs.
    /// </summary>
    private Control m_customFrame;

    protected Grid m_titleBar;

    private StackPanel m_stack;

    private Control m_minBtn;

    private Control m_maxBtn;

    private Control m_normalBtn;

    private Control m_closeBtn;

    private Grid m_clientArea;

    private Image m_imgIcon;

    protected TextBlock m_tb;

    protected TextBlock m_subTb;

    /// <summary>
    /// Points the default style key at this type, so a theme style keyed by typeof(CustomWindow)
    /// supplies the template with the PART_ names looked up below.
    /// </summary>
    static CustomWindow()
    {
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomWindow), new FrameworkPropertyMetadata(typeof(CustomWindow)));
 
    }

    /// <summary>
    /// Sets a floor of 100 wide by 30 high; CustomStyle, when set, replaces the style that would
    /// come from the default key.
    /// </summary>
    public CustomWindow()
    {
      this.MinHeight = 30;
      this.MinWidth = 100;

      if (CustomStyle != null)
      {
        this.Style = CustomStyle;
      }
    }


    /// <summary>
    /// The template must contain a Control named PART_CustomFrame, since the deferred callback
    /// reads its Template unconditionally. The command bindings route MinimizeWindow,
    /// MaximizeWindow and Close raised inside the window to OnCommand.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      CommandBindings.Add(new CommandBinding(CustomWindowCommands.MinimizeWindow, OnCommand));
      CommandBindings.Add(new CommandBinding(CustomWindowCommands.MaximizeWindow, OnCommand));
      CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, OnCommand));

      m_customFrame = (Control)this.Template.FindName("PART_CustomFrame", this);

      UpdateFrameBehavior();
    }

    private void UpdateFrameBehavior()
    {
      //不要修改代码:由于控件主体目前的背景色 有渐变 导致窗口当前控件主体本身没有完全渲染 ，所以需要在窗口加载后 执行异步操作，便于 上述代码的呈现
      this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(delegate
      {
        ///模板空间初始化
        m_titleBar = (Grid)m_customFrame.Template.FindName("PART_TitleBar", m_customFrame);
        // The code below uses the title bar and the maximize, restore, minimize and close buttons
        // without null checks, so the frame's template must provide them. The client area is
        // needed only when a margin is pending, and the icon and both title texts may be absent.
        m_stack = (StackPanel)m_customFrame.Template.FindName("PART_Stack", m_customFrame);
        m_normalBtn = (Control)m_customFrame.Template.FindName("PART_NormalBtn", m_customFrame);
        m_maxBtn = (Control)m_customFrame.Template.FindName("PART_MaxBtn", m_customFrame);
        m_minBtn = (Control)m_customFrame.Template.FindName("PART_MinBtn", m_customFrame);
        m_closeBtn = (Control)m_customFrame.Template.FindName("PART_CloseBtn", m_customFrame);
        m_clientArea = (Grid)m_customFrame.Template.FindName("PART_ClientArea", m_customFrame);
        m_imgIcon = (Image)m_customFrame.Template.FindName("PART_Icon", m_customFrame);
        m_tb = (TextBlock)m_customFrame.Template.FindName("PART_TitleText", m_customFrame);
        m_subTb = (TextBlock)m_customFrame.Template.FindName("PART_SubTitleText", m_customFrame);

        //窗体拖动事件
        m_titleBar.MouseLeftButtonDown += new MouseButtonEventHandler(m_titleBar_MouseLeftButtonDown);

        //设置栈的层叠顺序
        if (TitleBarZIndex != 0)
        {
          Panel.SetZIndex(m_titleBar, TitleBarZIndex);
        }

        //设置对客户端区域做出了反应
        if (this.m_clientAreaIsNull)
        {
          // Applies the margin that TitleBarVisibility could not set earlier, using the current
          // value rather than the one first assigned.
          this.m_clientAreaIsNull = false;
          if (this.TitleBarVisibility == Visibility.Collapsed)
          {
            this.m_clientArea.Margin = new Thickness(0, 1, 0, 0);
          }
          else
          {
            this.m_clientArea.Margin = new Thickness(0, 0, 0, 0);
          }
        }

        //标题栏可见性为通过绑定来到达后台属性的TitleBarVisibility
        if (m_titleBar != null)
        {
          Binding binding = new Binding();
          binding.Source = this;
          binding.Path = new PropertyPath("TitleBarVisibility");
          // From here on, the title bar's Visibility follows TitleBarVisibility, so later changes
          // show or hide it without further code.
          m_titleBar.SetBinding(VisibilityProperty, binding);
          m_titleBar.MouseLeftButtonDown += delegate(object sender, MouseButtonEventArgs args)
          {
            // A double click toggles maximize only when HasMaxSize is true and ResizeMode is
            // CanResize or CanResizeWithGrip. For example, with ResizeMode set to CanMinimize the
            // double click is ignored. The drag handler attached above also runs for the same
            // press.
            if (args.ClickCount == 2 && ResizeMode != ResizeMode.CanMinimize && ResizeMode != ResizeMode.NoResize && HasMaxSize)
            {
              //窗体状态设置
              WindowStateChanging();

            }
          };
        }

        //有最大化按钮
        if (HasMaxSize)
        {
          // Both buttons are shown first, and WindowStateChanged then hides the one that does not
          // match: a Normal window keeps maximize visible, and a Maximized one keeps restore
          // visible.
          m_normalBtn.Visibility = m_maxBtn.Visibility = Visibility.Visible;
          WindowStateChanged();
        }
        else
        {
          m_normalBtn.Visibility = m_maxBtn.Visibility = Visibility.Collapsed;
        }

        //有滑动条
        if (HasResizeGrip)
        {
          // Unlike the other parts, the grip is looked up in the window's template, not the
          // frame's, and handed to a WindowResizer for this window.
          ResizeGrip grip = (ResizeGrip)Template.FindName("PART_WindowResizeGrip", this);
          WindowResizer wr = new WindowResizer(this);
          wr.addResizerRightDown(grip);
        }

        //有最小这 按钮
        if (HasMinSize)
        {
          // Taskbar presence follows the minimize button: without HasMinSize, the window is hidden
          // from the taskbar.
          m_minBtn.Visibility = Visibility.Visible;
          ShowInTaskbar = true;
        }
        else
        {
          m_minBtn.Visibility = Visibility.Collapsed;
          ShowInTaskbar = false;
        }

        //有关闭
        if (HasCloseButton)
        {
          m_closeBtn.Visibility = Visibility.Visible;
        }
        else
        {
          m_closeBtn.Visibility = Visibility.Collapsed;
        }

        //绑定 标题名称和窗体title 
        if (m_tb != null)
        {
          // The title text shows Window.Title and the subtitle text shows SubTitle, so setting
          // either property updates the bar.
          Binding binding = new Binding("Title");
          binding.Source = this;
          binding.Mode = BindingMode.TwoWay;
          m_tb.SetBinding(TextBlock.TextProperty, binding);
        }

        //后台绑定 子标题
        if (m_subTb != null)
        {
          Binding binding = new Binding("SubTitle");
          binding.Source = this;
          binding.Mode = BindingMode.TwoWay;
          m_subTb.SetBinding(TextBlock.TextProperty, binding);
        }

        //绑定 关闭按钮到 Enabled属性
        if (m_closeBtn != null)
        {
          Binding binding = new Binding();
          binding.Source = this;
          binding.Path = new PropertyPath("CloseIsEnabled");
          binding.Mode = BindingMode.TwoWay;
          // Button.IsEnabledProperty is the inherited UIElement property, so this binding works on
          // whatever Control the template supplies.
          m_closeBtn.SetBinding(Button.IsEnabledProperty, binding);
        }

        //绑定icon
        if (m_imgIcon != null)
        {
          Binding binding = new Binding();
          binding.Source = this;
          binding.Path = new PropertyPath("IconVisibility");
          binding.Mode = BindingMode.TwoWay;
          // Button.VisibilityProperty is likewise UIElement's, so it applies to the image; the
          // second binding shows Window.Icon in the title bar.
          m_imgIcon.SetBinding(Button.VisibilityProperty, binding);

          binding = new Binding();
          binding.Source = this;
          binding.Path = new PropertyPath(Window.IconProperty);
          m_imgIcon.SetBinding(Image.SourceProperty, binding);
        }

      }));
    }


    /// <summary>
    /// One handler serves all three bindings and tells them apart by command instance. Minimize and
    /// maximize both call the CustomWindowStateChanging hook afterward. Close here resolves to the
    /// protected virtual Close below, so a subclass override runs for the Close command.
    /// </summary>
    private void OnCommand(object sender, ExecutedRoutedEventArgs args)
    {
      if (args.Command == CustomWindowCommands.MinimizeWindow)
      {
        WindowState = WindowState.Minimized;
        CustomWindowStateChanging();
      }
      else if (args.Command == CustomWindowCommands.MaximizeWindow)
      {
        WindowStateChanging();
        CustomWindowStateChanging();
      }
      else if (args.Command == ApplicationCommands.Close)
      {
        Close();
      }
    }

    /// <summary>
    /// A hook for subclasses. It is called only after the minimize and maximize commands, not after
    /// a title-bar double click or a state change from elsewhere.
    /// </summary>
    protected virtual void CustomWindowStateChanging() { }

    /// <summary>
    /// Activates the owner, if there is one, so it comes to the foreground once this window closes.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
      if (this.Owner != null)
      {
        this.Owner.Activate();
      }

      base.OnClosed(e);
    }


    /// <summary>
    /// Hides Window.Close: calls made inside this class or its subclasses reach this virtual
    /// method, while outside code still calls Window.Close directly and bypasses any override.
    /// </summary>
    protected virtual void Close()
    {
      base.Close();
    }

    /// <summary>
    /// A state changed by the keyboard, the system menu or the taskbar updates the buttons too.
    /// </summary>
    protected override void OnStateChanged(EventArgs e)
    {
      base.OnStateChanged(e);
      if (m_maxBtn != null)
      {
        WindowStateChanged();
      }
    }

    /// <summary>
    /// Toggles between Maximized and every other state: Maximized becomes Normal, while Normal or
    /// Minimized becomes Maximized. Setting WindowState already reaches WindowStateChanged through
    /// OnStateChanged, so the explicit call repeats it with the same outcome.
    /// </summary>
    public virtual void WindowStateChanging()
    {
      if (WindowState == WindowState.Maximized)
      {
        WindowState = WindowState.Normal;
      }
      else
      {
        WindowState = WindowState.Maximized;
      }
      WindowStateChanged();
    }

    /// <summary>
    /// Does nothing without HasMaxSize, and leaves the buttons as they are when the window is
    /// Minimized. OnStateChanged calls it only once the maximize button part is set.
    /// </summary>
    public virtual void WindowStateChanged()
    {
      if (!HasMaxSize)
      {
        return;
      }
      if (this.WindowState == WindowState.Normal)
      {
        m_maxBtn.Visibility = Visibility.Visible;
        m_normalBtn.Visibility = Visibility.Collapsed;
      }
      else if (WindowState == WindowState.Maximized)
      {
        m_maxBtn.Visibility = Visibility.Collapsed;
        m_normalBtn.Visibility = Visibility.Visible;
      }
    }

    /// <summary>
    /// A maximized window is not dragged, so the title bar cannot pull it out of its maximized
    /// position.
    /// </summary>
    private void m_titleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (WindowState == WindowState.Maximized)
      {
        return;
      }
      DragMove();
    }

  }

  /// <summary>
  /// Shared routed command instances. OnCommand matches MinimizeWindow and MaximizeWindow by
  /// reference, so any source raising them must use these exact fields.
  /// </summary>
  public class CustomWindowCommands
  {
    public static readonly ICommand MinimizeWindow = new RoutedCommand("MinimizeWindowCommand", typeof(CustomWindowCommands));
    public static readonly ICommand MaximizeWindow = new RoutedCommand("MaximizeWindowCommand", typeof(CustomWindowCommands));
    public static readonly ICommand ShrinkWindow = new RoutedCommand("ShrinkWindowCommand", typeof(CustomWindowCommands));
    public static readonly ICommand EnlargeWindow = new RoutedCommand("EnlargeWindowCommand", typeof(CustomWindowCommands));
  }
}
