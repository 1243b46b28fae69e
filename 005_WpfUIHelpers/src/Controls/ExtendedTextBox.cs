/*
 * A TextBox subclass that adds a numeric-only input mode, hint settings, a settable focus flag and
 * an Enter-key command. When IsNumeric is true, typed text is filtered in OnPreviewTextInput and
 * pasted text by a DataObject pasting handler. Setting IsFocused to true moves keyboard focus,
 * either at once if the control is loaded or later in the Loaded handler, and LostFocus writes it
 * back to false. Handlers are detached on Unloaded and re-attached on Loaded, so a control removed
 * and re-added to the tree keeps working.
 */
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WpfUIHelpers.Controls
{
	public class ExtendedTextBox : TextBox
	{
		public static readonly DependencyProperty IsNumericProperty =
			DependencyProperty.Register(
				"IsNumeric",
				typeof(bool),
				typeof(ExtendedTextBox),
				new FrameworkPropertyMetadata(false));

		/// <summary>
		/// The Hint* and IsHintAlwaysVisible values are only stored here; nothing in this class
		/// reads them.
		/// </summary>
		public static readonly DependencyProperty HintProperty =
			DependencyProperty.Register(
				"Hint",
				typeof(string),
				typeof(ExtendedTextBox),
				new FrameworkPropertyMetadata(string.Empty));

		public static readonly DependencyProperty HintBrushProperty =
			DependencyProperty.Register(
				"HintBrush",
				typeof(Brush),
				typeof(ExtendedTextBox),
				new FrameworkPropertyMetadata(Brushes.Black));

		public static readonly DependencyProperty HintOpacityProperty =
			DependencyProperty.Register(
				"HintOpacity",
				typeof(double),
				typeof(ExtendedTextBox),
				new FrameworkPropertyMetadata(0.3));

		public static readonly DependencyProperty HintUidProperty =
			DependencyProperty.Register(
				"HintUid",
				typeof(string),
				typeof(ExtendedTextBox),
				new FrameworkPropertyMetadata(string.Empty));

		public static readonly DependencyProperty IsHintAlwaysVisibleProperty =
			DependencyProperty.Register(
				"IsHintAlwaysVisible",
				typeof(bool),
				typeof(ExtendedTextBox),
				new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Declared on this type, so it is a separate property from UIElement.IsFocused; its
		/// callback turns a true value into a real Focus() call.
		/// </summary>
		public static readonly DependencyProperty IsFocusedProperty =
			DependencyProperty.Register(
				"IsFocused", 
				typeof(bool), 
				typeof(ExtendedTextBox), 
				new FrameworkPropertyMetadata(false, IsFocusedChanged));

		public static readonly DependencyProperty EnterKeyCommandProperty =
			DependencyProperty.Register(
				"EnterKeyCommand",
				typeof(ICommand),
				typeof(ExtendedTextBox),
				new FrameworkPropertyMetadata(null)
			);

		static ExtendedTextBox()
		{
			// Makes WPF look up a default style keyed by ExtendedTextBox instead of reusing the
			// TextBox style.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ExtendedTextBox),
				new FrameworkPropertyMetadata(typeof(ExtendedTextBox)));
		}

		public ExtendedTextBox()
		{
			KeyUp += ExtendedTextBox_KeyUp;
			LostFocus += ExtendedTextBox_LostFocus;
			Loaded += ExtendedTextBox_Loaded;
			Unloaded += ExtendedTextBox_Unloaded;
		}

		[DefaultValue(false)]
		public bool IsNumeric
		{
			get { return (bool)GetValue(IsNumericProperty); }
			set { SetValue(IsNumericProperty, value); }
		}

		[DefaultValue("")]
		public string Hint
		{
			get { return (string)GetValue(HintProperty); }
			set { SetValue(HintProperty, value); }
		}

		public Brush HintBrush
		{
			get { return (Brush)GetValue(HintBrushProperty); }
			set { SetValue(HintBrushProperty, value); }
		}

		[DefaultValue(0.3)]
		public double HintOpacity
		{
			get { return (double)GetValue(HintOpacityProperty); }
			set { SetValue(HintOpacityProperty, value); }
		}

		[DefaultValue("")]
		public string HintUid
		{
			get { return (string)GetValue(HintUidProperty); }
			set { SetValue(HintUidProperty, value); }
		}

		[DefaultValue("")]
		public bool IsHintAlwaysVisible
		{
			get { return (bool)GetValue(IsHintAlwaysVisibleProperty); }
			set { SetValue(IsHintAlwaysVisibleProperty, value); }
		}

		[DefaultValue(false)]
		public bool IsFocused
		{
			get { return (bool)GetValue(IsFocusedProperty); }
			set { SetValue(IsFocusedProperty, value); }
		}

		[DefaultValue(null)]
		public ICommand EnterKeyCommand
		{
			get { return (ICommand)GetValue(EnterKeyCommandProperty); }
			set { SetValue(EnterKeyCommandProperty, value); }
		}

		private void ExtendedTextBox_LostFocus(object sender, RoutedEventArgs e)
		{
			// Resetting the flag lets a later assignment of true register as a change, so the
			// callback fires and focus is requested again.
			IsFocused = false;
		}

		private static void IsFocusedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is TextBox textBox)
			{
				// Focus on an unloaded control is not attempted here; the Loaded handler checks
				// the same flag and focuses then.
				if ((bool)e.NewValue && textBox.IsLoaded)
				{
					textBox.Focus();
				}
			}
		}

		private void ExtendedTextBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return
				&& EnterKeyCommand != null)
			{
				// Runs on key release and passes null as the command parameter.
				EnterKeyCommand.Execute(null);
			}
		}

		private void ExtendedTextBox_Unloaded(object sender, RoutedEventArgs e)
		{
			// The Loaded and Unloaded subscriptions themselves stay in place, so Loaded can
			// restore these on the next load.
			this.KeyUp -= ExtendedTextBox_KeyUp;
			this.LostFocus -= ExtendedTextBox_LostFocus;
			DataObject.RemovePastingHandler(this, Textbox_Paste);
		}

		private void ExtendedTextBox_Loaded(object sender, RoutedEventArgs e)
		{
			// Removing before adding keeps exactly one subscription: the constructor already
			// attached KeyUp, and without the removal the first load would run the Enter command
			// twice per key.
			this.KeyUp -= ExtendedTextBox_KeyUp;
			this.KeyUp += ExtendedTextBox_KeyUp;
			this.LostFocus -= ExtendedTextBox_LostFocus;
			this.LostFocus += ExtendedTextBox_LostFocus;
			DataObject.RemovePastingHandler(this, Textbox_Paste);
			DataObject.AddPastingHandler(this, Textbox_Paste);
			
			if (IsFocused)
			{
				Focus(); 
			}
		}

		protected override void OnPreviewTextInput(TextCompositionEventArgs e)
		{
			// The pattern is anchored only at the start, so "7" and "7a" pass while "a" or "-" is
			// blocked; setting Handled keeps the text out of the box.
			if (IsNumeric
				&& !new Regex(@"^\d+").IsMatch(e.Text))
			{
				e.Handled = true;
			}
			
			base.OnPreviewTextInput(e);
		}

		private void Textbox_Paste(object sender, DataObjectPastingEventArgs e)
		{
			if (IsNumeric)
			{
				// Any refusal cancels the whole paste, so nothing is inserted; when IsNumeric is
				// false the paste goes through untouched.
				if (!Clipboard.ContainsText())
				{
					e.CancelCommand();
					return;
				}

				var text = Clipboard.GetText();

				if (string.IsNullOrWhiteSpace(text))
				{
					e.CancelCommand();
					return;
				}

				// Unlike the typing filter this pattern is anchored at both ends, so "123" is
				// accepted but "12 3", "-5" or "1.5" cancel the paste.
				var regex = new Regex(@"^\d+$");

				if (!regex.IsMatch(text))
				{
					e.CancelCommand();
				}
			}
		}
	}
}
