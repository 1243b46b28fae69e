/*
 * Keeps one enum value, SelectedType, in step with a group of radio buttons taken from the control
 * template. OnApplyTemplate pairs each found button with an SmtpAuthMethod value, checks the
 * button that matches the current value, and only then subscribes to the buttons' Checked events.
 * A click goes through Item1_Checked, and a change to the dependency property goes through the
 * property callback. Both reach OnItemCheckedChanged, which sets the value and the check marks
 * together. The shared isSelectedTypeInternalChanging flag stops the events that this raises from
 * coming back in.
 */
using DesktopApp.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DesktopApp.Controls
{
    [TemplatePart(Name = "PART_TypeAnonymous", Type = typeof(RadioButton))]
    [TemplatePart(Name = "PART_TypeUseImap", Type = typeof(RadioButton))]
    [TemplatePart(Name = "PART_TypeUseDomainName", Type = typeof(RadioButton))]
    class SmtpAuthMethodSwitcher : Control
    {
        /// <summary>
        /// Pairs each template button with the auth method it stands for. The list is empty until
        /// OnApplyTemplate runs, so a value change before that updates no buttons.
        /// </summary>
        private List<Tuple<RadioButton, SmtpAuthMethod>> radioButtons = new List<Tuple<RadioButton, SmtpAuthMethod>>();

        public static readonly DependencyProperty SelectedTypeProperty;

        /// <summary>
        /// Set while OnItemCheckedChanged is writing values. Writing SelectedType fires the
        /// property callback, and setting IsChecked = true fires Checked. Both return early while
        /// this flag is true.
        /// </summary>
        private bool isSelectedTypeInternalChanging = false;

        static SmtpAuthMethodSwitcher()
        {
            SelectedTypeProperty = DependencyProperty.Register("SelectedType", typeof(SmtpAuthMethod),
                typeof(SmtpAuthMethodSwitcher), new PropertyMetadata(OnSelectedTypePropertyChanged));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(SmtpAuthMethodSwitcher), new FrameworkPropertyMetadata(typeof(SmtpAuthMethodSwitcher)));
        }

        private static void OnSelectedTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as SmtpAuthMethodSwitcher).OnSelectedTypePropertyChanged(e);
        }

        private void OnSelectedTypePropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            OnItemCheckedChanged((e.NewValue as SmtpAuthMethod?).Value);
        }

        public SmtpAuthMethod SelectedType
        {
            get { return (SmtpAuthMethod)GetValue(SelectedTypeProperty); }
            set { SetValue(SelectedTypeProperty, value); }
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            foreach (var i in radioButtons)
            {
                i.Item1.Checked -= Item1_Checked;
            }
            radioButtons.Clear();
            radioButtons.Add(new Tuple<RadioButton, SmtpAuthMethod>(GetTemplateChild("PART_TypeAnonymous") as RadioButton, SmtpAuthMethod.ANONYMOUS));
            radioButtons.Add(new Tuple<RadioButton, SmtpAuthMethod>(GetTemplateChild("PART_TypeUseImap") as RadioButton, SmtpAuthMethod.USE_IMAP_DATA));
            radioButtons.Add(new Tuple<RadioButton, SmtpAuthMethod>(GetTemplateChild("PART_TypeUseDomainName") as RadioButton, SmtpAuthMethod.USE_DOMAIN));

            // The matching button is checked here, before the Checked handlers are attached, so
            // this first sync does not feed back into SelectedType.
            foreach (var i in radioButtons)
            {
                if (i.Item2 == SelectedType)
                {
                    i.Item1.IsChecked = true;
                    break;
                }
            }
            foreach (var i in radioButtons)
            {
                i.Item1.Checked += Item1_Checked;
            }
        }

        private void Item1_Checked(object sender, RoutedEventArgs e)
        {
            if (isSelectedTypeInternalChanging) return;
            // Only buttons in radioButtons get this handler, so First always finds the sender's
            // pair. For example, a click on PART_TypeUseImap yields USE_IMAP_DATA.
            OnItemCheckedChanged(radioButtons.First(i => i.Item1 == sender).Item2);
        }

        /// <summary>
        /// Sets SelectedType only when the value matches a listed button, and leaves exactly that
        /// button checked. For a value with no button, every button is unchecked and SelectedType
        /// is left as it is.
        /// </summary>
        private void OnItemCheckedChanged(SmtpAuthMethod _protection)
        {
            if (isSelectedTypeInternalChanging) return;
            isSelectedTypeInternalChanging = true;

            try
            {
                foreach (var i in radioButtons)
                {
                    if (i.Item2 == _protection)
                        SelectedType = _protection;
                    i.Item1.IsChecked = i.Item2 == _protection;
                }
            }
            finally
            {
                // Reset in finally so that an exception during the loop cannot leave the control
                // ignoring all later changes.
                isSelectedTypeInternalChanging = false;
            }
        }
    }
}
