/*
 * Backs a form for entering phone numbers of external recipients. It keeps one item per recipient
 * email, a list of supported country codes shown sorted by phone code, and apply and cancel
 * commands that return control through the callbacks given at construction. InitExternals brings
 * the item list in line with a recipient set. InitFailReasons copies each recipient's failure
 * reason onto the matching item. Apply checks every number locally before passing the items on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using DesktopApp.Commands;
using DesktopApp.Enums;
using DesktopApp.Navigation;
using DesktopApp.Structs;
using DesktopApp.UI.Localization;
using DesktopApp.Utils;
using DesktopApp.ViewModels.EmailComposing;
using MVVM;
using xClientInterfaces;

namespace DesktopApp.ViewModels
{
    internal class SetPhoneNumberVM : eBaseVM
    {
        private readonly Action onCancel;
        private readonly Action<SetPhoneNumberVM, List<eSetPhoneNumberItemVM>> onApply;
        private eSettingPhoneNumberState state;

        public ObservableCollection<eSetPhoneNumberItemVM> ExternalPhoneNumbers { get; } = new ObservableCollection<eSetPhoneNumberItemVM>();
        public ObservableCollection<eSetPhoneNumberCountryCodeItemVM> CountryCodeItems { get; } = new ObservableCollection<eSetPhoneNumberCountryCodeItemVM>();

        public SetPhoneNumberVM(Action _onCancel, Action<SetPhoneNumberVM, List<eSetPhoneNumberItemVM>> _onApply, IEnumerable<iCountryPhoneCode> _supportedCountries)
        {
            onCancel = _onCancel;
            onApply = _onApply;
            InitCommands();
            InitCountryCodes(_supportedCountries);
            // Sorting is applied to the default view, so CountryCodeItems keeps insertion order
            // while controls bound to the view see items ordered by PhoneCode.
            CountryCodeItemsView = CollectionViewSource.GetDefaultView(CountryCodeItems);
            CountryCodeItemsView.SortDescriptions.Add(new SortDescription(nameof(eSetPhoneNumberCountryCodeItemVM.PhoneCode), ListSortDirection.Ascending));
        }

        private void InitCommands()
        {
            BackToComposeCommand = new RelayCommand(i => OnRequestBackToComposeEmail());
            ApplyCommand = new RelayCommand(i => OnRequestApply());
        }

        private void OnRequestBackToComposeEmail()
        {
            onCancel?.Invoke();
        }

        private void OnRequestApply()
        {
            // validate
            bool isFailure = false;
            // Every item is checked, with no early exit, so each one has its FailReason either set
            // to PHONE_NUMBER_INVALID, when the numeric substring is null or empty, or reset to
            // NONE.
            foreach ( var extPhone in ExternalPhoneNumbers )
            {
                var rawPhoneNo = eStringUtilscs.GetNumericSubstring(extPhone.PhoneNumber);
                if ( string.IsNullOrEmpty(rawPhoneNo) )
                {
                    extPhone.FailReason = eSetPhoneNumberFailReason.FAIL_BY_SERVICE_PHONE_NUMBER_INVALID;
                    isFailure = true;
                }
                else
                {
                    extPhone.FailReason = eSetPhoneNumberFailReason.NONE;
                }
            }

            // The callback gets a new list, so later adds or removes on ExternalPhoneNumbers do
            // not change what it received. The items themselves are shared.
            if (!isFailure)
                onApply?.Invoke(this, ExternalPhoneNumbers.ToList());
        }

        private void InitCountryCodes(IEnumerable<iCountryPhoneCode> _countries)
        {
            foreach ( var c in _countries )
            {
                CountryCodeItems.Add(new eSetPhoneNumberCountryCodeItemVM(c.CallingCode, c.CountryCode));
            }
        }

        internal void InitFailReasons(List<eRecipientData> _recipients)
        {
            foreach( var recipient in _recipients )
            {
                // Items are matched by email. Recipients with no item are skipped, and if several
                // items share an email only the first one is updated.
                var extPhone = ExternalPhoneNumbers.FirstOrDefault( i => i.Email == recipient.Email );
                if (extPhone != null)
                    extPhone.FailReason = recipient.SetPhoneNumberFailReason;
            }
        }

        /// <summary>
        /// This method changes the caller's set: emails that already have an item are removed from
        /// it, so afterwards the set holds only new recipients. The loop runs backwards so RemoveAt
        /// does not skip entries. Example: items {a, b} and set {b, c} remove item a, keep b, leave
        /// the set as {c}, and then add an item for c.
        /// </summary>
        internal void InitExternals(HashSet<string> _recipients)
        {
            if ( _recipients == null )
                return;

            // delete missing
            for (int i = ExternalPhoneNumbers.Count-1; i>=0;i--)
            {
                var email = ExternalPhoneNumbers[i].Email;
                if( !_recipients.Contains(email) )
                {
                    ExternalPhoneNumbers.RemoveAt(i);
                }
                else
                {
                    _recipients.Remove(email);
                }
            }
           
            // New items default to the first country code in insertion order, not in the sorted
            // view order. They get null when there are no codes.
            foreach( var recipient in _recipients)
            {
                // add new
                ExternalPhoneNumbers.Add(new eSetPhoneNumberItemVM(recipient)
                {
                    CountryCode = CountryCodeItems.FirstOrDefault()
                });
            }
        }

        public eSettingPhoneNumberState State
        {
            get => state;
            set => SetProperty(ref state, value);
        }

        public ICollectionView CountryCodeItemsView { get; private set; }

        public ICommand BackToComposeCommand { get; set; }
        public ICommand ApplyCommand { get; set; }        
    }
}
