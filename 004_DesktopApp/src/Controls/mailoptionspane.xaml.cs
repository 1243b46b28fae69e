using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using DesktopApp.ViewModels.EmailComposing.Tabs;

namespace DesktopApp.Controls
{
	public partial class MailOptionsPane : UserControl
	{
		public MailOptionsPane()
		{
			InitializeComponent();
			this.CloseButton.IsVisibleChanged += CloseButton_IsVisibleChanged;

			this.Loaded += MailOptionsPane_Loaded;
			this.Unloaded += MailOptionsPane_Unloaded;
		}

		private void MailOptionsPane_Unloaded(object sender, RoutedEventArgs e)
		{
			Mouse.RemovePreviewMouseDownOutsideCapturedElementHandler(this, this.OnMouseDownOutsideMenuBar);
		}

		private void MailOptionsPane_Loaded(object sender, RoutedEventArgs e)
		{
			Mouse.AddPreviewMouseDownOutsideCapturedElementHandler(this, this.OnMouseDownOutsideMenuBar);
		}

		private void CloseButton_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (IsPaneVisible)
			{
				if ((bool)e.NewValue)
					this.SetInitialFocus();
			}
		}

		private static bool IsDescendantFromPopup(DependencyObject reference, DependencyObject node)
		{
			bool result = false;
			DependencyObject current = node;
			while (current != null)
			{
				if (current == reference)
				{
					result = true;
					break;
				}

				if (current != null && current.GetType().Name == "PopupRoot")
				{
					Popup p = (current as FrameworkElement).Parent as Popup;

					current = p;

					if (p != null)
					{
						current = p.Parent;
						if (current == null)
							current = p.PlacementTarget;
					}
				}
				else
				{
					current = VisualTreeHelper.GetParent(current);
				}
			}
			return result;
		}

		protected override void OnLostMouseCapture(MouseEventArgs e)
		{
			base.OnLostMouseCapture(e);
			if (e == null)
				return;

			if (e.OriginalSource == this)
			{
				if (Mouse.Captured == null || !IsDescendantFromPopup(this, Mouse.Captured as DependencyObject))
				{
					// if you click directly on the menu then the event args ends up being the menu itself. 
					// We still want to close the pane in this situation, but are running into trouble when
					// slow clicking on a menu item, in that the pane is closed, then the command is fired, 
					// which has handling to show certain controls/etc, and we've now switched the active 
					// pane to the document pane, instead of leaving it on our pane.
					this.HidePane();
				}
			}
			else if (!IsDescendantFromPopup(this, e.OriginalSource as DependencyObject) || !IsPaneVisible)
			{
				// if the pane isn't visible, then perhaps the ribbon dropdown was just closed before this fires, 
				// so the mouse isn't captured, so we still want to close the pane.
				this.HidePane();
				// The reason for the above checking is that, in the situation where a submenu or context menu needs to be visible,
				// having the menu pane immediately closed when these UI elements are open forces the user to have to click twice
				// in order to click on one of these popup submenu/contextmenu items.
			}
		}

		private void HidePane()
		{
			this.IsPaneVisible = false;
		}

		private void OnMouseDownOutsideMenuBar(object sender, MouseButtonEventArgs e)
		{
			if (e.OriginalSource == this)
			{
				this.HidePane();
				this.ReleaseMouseCapture();
			}
			else
			{
				// This is important when a context menu item or submenu is visible/open, and you click on any
				// other element (since the ribbon loses mouse capture when the context menu is open).
				// So when this outer UserControl has it's mouse captured while visible, capture the mouse
				// again, downstream of the current captured element in this sub tree.
				Mouse.Capture(this, CaptureMode.SubTree);
			}
		}

		#region Dependency Properties

		public static readonly DependencyProperty TabsProperty =
						DependencyProperty.Register("Tabs", typeof(ObservableCollection<eMailOptionAbstractPage>), typeof(MailOptionsPane));

		public ObservableCollection<eMailOptionAbstractPage> Tabs
		{
			get { return (ObservableCollection<eMailOptionAbstractPage>)GetValue(TabsProperty); }
			set { SetValue(TabsProperty, value); }
		}

		#region IsPaneVisible

		public static readonly DependencyProperty IsPaneVisibleProperty = DependencyProperty.Register("IsPaneVisible", typeof(bool), typeof(MailOptionsPane), new PropertyMetadata(false, OnIsPaneVisibleChanged));

		private static void OnIsPaneVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			(d as MailOptionsPane).OnIsPaneVisibleChanged(e);
		}

		private void OnIsPaneVisibleChanged(DependencyPropertyChangedEventArgs e)
		{
			if ((bool)e.NewValue && this.CloseButton.IsVisible)
			{
				Mouse.Capture(this, CaptureMode.SubTree);
				SetInitialFocus();
			}
			else
			{
				Keyboard.ClearFocus();
				this.ReleaseMouseCapture();
			}
		}

		public bool IsPaneVisible
		{
			get { return (bool)GetValue(IsPaneVisibleProperty); }
			set { SetValue(IsPaneVisibleProperty, value); }
		}

		#endregion


		#endregion


		internal void SetInitialFocus()
		{
			bool result = this.CloseButton.Focus();
		}
	}
}
