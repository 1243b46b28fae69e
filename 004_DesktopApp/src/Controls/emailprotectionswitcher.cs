/*
 * Keeps a three-way connection-encryption choice in sync between the SelectedType dependency
 * property and three radio buttons from the control template. Changes from either side go through
 * OnItemCheckedChanged, which holds a reentrancy flag so that the property callback and the
 * Checked events it triggers do not loop back into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using xClientInterfaces;

namespace DesktopApp.Controls
{
	[TemplatePart(Name = "PART_TypeOff", Type = typeof(System.Windows.Controls.RadioButton))]
	[TemplatePart(Name = "PART_TypeTls", Type = typeof(System.Windows.Controls.RadioButton))]
	[TemplatePart(Name = "PART_TypeStartTls", Type = typeof(System.Windows.Controls.RadioButton))]
	public class EmailProtectionSwitcher : Control
	{
		public static readonly DependencyProperty SelectedTypeProperty;

		static EmailProtectionSwitcher()
		{
			SelectedTypeProperty = DependencyProperty.Register("SelectedType", typeof(eConnectionEncryption), typeof(EmailProtectionSwitcher),
							new PropertyMetadata(OnSelectedTypePropertyChanged)
							);
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EmailProtectionSwitcher), new FrameworkPropertyMetadata(typeof(EmailProtectionSwitcher)));
		}
		public EmailProtectionSwitcher()
		{
		}

		public eConnectionEncryption SelectedType
		{
			get { return (eConnectionEncryption)GetValue(SelectedTypeProperty); }
			set { SetValue(SelectedTypeProperty, value); }
		}

		private static void OnSelectedTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			(d as EmailProtectionSwitcher).OnSelectedTypePropertyChanged(e);
		}
		private void OnSelectedTypePropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			OnItemCheckedChanged((eConnectionEncryption)e.NewValue);
		}

		/// <summary>
		/// Pairs each template radio button with the encryption value it stands for; the list is
		/// filled in OnApplyTemplate.
		/// </summary>
		List<Tuple<RadioButton, eConnectionEncryption>> radioButtons = new List<Tuple<RadioButton, eConnectionEncryption>>();
		bool isSelectedTypeInternalChanging = false;

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			radioButtons.Add(new Tuple<RadioButton, eConnectionEncryption>(this.GetTemplateChild("PART_TypeOff") as RadioButton, eConnectionEncryption.NONE));
			radioButtons.Add(new Tuple<RadioButton, eConnectionEncryption>(this.GetTemplateChild("PART_TypeTls") as RadioButton, eConnectionEncryption.SSL_OR_TLS));
			radioButtons.Add(new Tuple<RadioButton, eConnectionEncryption>(this.GetTemplateChild("PART_TypeStartTls") as RadioButton, eConnectionEncryption.START_TLS));

			// The initial check is set before the Checked handlers are attached, so it does not
			// feed back into SelectedType.
			foreach (Tuple<RadioButton, eConnectionEncryption> i in radioButtons)
			{
				if (i.Item2 == SelectedType)
				{
					i.Item1.IsChecked = true;
					break;
				}
			}

			foreach (Tuple<RadioButton, eConnectionEncryption> i in radioButtons)
			{
				i.Item1.Checked += Item1_Checked;
			}
		}

		private void Item1_Checked(object sender, RoutedEventArgs e)
		{
			if (isSelectedTypeInternalChanging)
				return;

			// Maps the sender back to its value; for example, checking PART_TypeStartTls yields
			// START_TLS.
			OnItemCheckedChanged(radioButtons.First(i => i.Item1 == sender).Item2);
		}

		private void OnItemCheckedChanged(eConnectionEncryption _protection)
		{
			if (isSelectedTypeInternalChanging)
				return;
			// While this is true, the SelectedType assignment below re-enters through the property
			// callback, and each IsChecked change raises Checked; both return at their guard
			// instead of recursing.
			isSelectedTypeInternalChanging = true;
			try
			{
				foreach (Tuple<RadioButton, eConnectionEncryption> i in radioButtons)
				{
					if (i.Item2 == _protection)
					{
						SelectedType = _protection;
					}
					// Unchecks every other button and checks the match; for SSL_OR_TLS only
					// PART_TypeTls stays checked. Before the template is applied the list is empty
					// and nothing changes.
					i.Item1.IsChecked = (i.Item2 == _protection);
				}
			}
			finally
			{
				isSelectedTypeInternalChanging = false;
			}
		}
	}
}
