/*
 * A recipient field of the compose page (to, cc or bcc). Typed text is kept in InputText; an
 * address followed by a separator (';', ',' or a space), a pasted text, an accepted suggestion or
 * ResolveRecipients (run before sending) turns each valid address into a resolved item. Text that
 * is not a valid address stays in InputText. While typing, the account's known addresses that
 * start with the typed text are offered as suggestions (eAddresseeInputCombobox moves through them
 * with the arrow keys and takes one with Enter).
 */
using DesktopApp.Enums;
using DesktopApp.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DesktopApp.ViewModels.EmailComposing
{
    internal class eComposeMailPropertyAddresseVM : ComposeMailPropertyVM
    {
        private static readonly char[] SEPARATORS = { ';', ',', ' ', '\t', '\r', '\n' };

        private readonly Func<List<string>> onRequestGetContacts;
        private readonly eComposeMailPropertyAddresseItemVMBase inputItem;
        private string inputText;
        private bool isEditable = true;
        private bool isSuggestionsOpen;

        public eComposeMailPropertyAddresseVM(eComposeMailPropertyType _type, Func<List<string>> _onRequestGetContacts, bool _isVisible)
            : base(_type, _isVisible)
        {
            onRequestGetContacts = _onRequestGetContacts;
            inputItem = new eComposeMailPropertyAddresseItemVMBase(this);
            RecipientsItems.Add(inputItem);
        }

        public eAddresseeType AddresseeType
        {
            get
            {
                switch (Type)
                {
                    case eComposeMailPropertyType.CC:
                        return eAddresseeType.CC;
                    case eComposeMailPropertyType.BCC:
                        return eAddresseeType.BCC;
                    default:
                        return eAddresseeType.TO;
                }
            }
        }

        /// <summary>
        /// The resolved addressees followed by the input item, which is always last.
        /// </summary>
        public ObservableCollection<eComposeMailPropertyAddresseItemVMBase> RecipientsItems { get; } = new ObservableCollection<eComposeMailPropertyAddresseItemVMBase>();

        public ObservableCollection<eComposeMailPropertyAddresseSuggestionVM> Suggestions { get; } = new ObservableCollection<eComposeMailPropertyAddresseSuggestionVM>();

        public string InputText
        {
            get => inputText;
            set => SetProperty(ref inputText, value);
        }

        public bool IsEditable
        {
            get => isEditable;
            set => SetProperty(ref isEditable, value);
        }

        public bool IsSuggestionsOpen
        {
            get => isSuggestionsOpen;
            set => SetProperty(ref isSuggestionsOpen, value);
        }

        /// <summary>
        /// Set by the view when a suggestion is clicked: takes it as an addressee.
        /// </summary>
        public eComposeMailPropertyAddresseSuggestionVM ChosenSuggestion
        {
            get => null;
            set
            {
                if (value == null)
                    return;
                TakeSuggestion(value);
                OnPropertyChanged(nameof(ChosenSuggestion));
            }
        }

        internal void AddRecipientToResolved(string _email)
        {
            if (string.IsNullOrWhiteSpace(_email))
                return;

            string email = _email.Trim();
            if (GetResolved().Any(i => string.Equals(i.Email, email, StringComparison.OrdinalIgnoreCase)))
                return;

            RecipientsItems.Insert(RecipientsItems.IndexOf(inputItem), new eComposeMailPropertyResolvedAddresseItemVM(this, email));
        }

        internal void RemoveRecipient(eComposeMailPropertyResolvedAddresseItemVM _item)
        {
            if (!IsEditable)
                return;
            RecipientsItems.Remove(_item);
        }

        /// <summary>
        /// Turns every valid address of the typed text into a resolved addressee; what is left stays
        /// in InputText.
        /// </summary>
        internal void ResolveRecipients()
        {
            InputText = ResolveText(InputText);
            CloseSuggestions();
        }

        internal void TryResolveContacts(string _text, bool _isPasting)
        {
            if (!IsEditable)
                return;

            string text = _text ?? string.Empty;
            if (_isPasting)
            {
                text = ResolveText(text);
            }
            else
            {
                int lastSeparator = text.LastIndexOfAny(SEPARATORS);
                if (lastSeparator >= 0)
                {
                    string rest = ResolveText(text.Substring(0, lastSeparator));
                    string tail = text.Substring(lastSeparator + 1);
                    text = string.IsNullOrEmpty(rest) ? tail : rest + "; " + tail;
                }
            }
            InputText = text;
            FillSuggestions(text);
        }

        internal bool TryTakeSelectedSuggestion()
        {
            eComposeMailPropertyAddresseSuggestionVM selected = Suggestions.FirstOrDefault(i => i.IsSelected);
            if (selected == null)
                return false;

            TakeSuggestion(selected);
            return true;
        }

        internal void SelectFirstSuggestion()
        {
            SelectSuggestion(Suggestions.Any() ? 0 : -1);
        }

        internal void SelectLastSuggestion()
        {
            SelectSuggestion(Suggestions.Count - 1);
        }

        internal void SelectNextSuggestion()
        {
            int index = GetSelectedSuggestionIndex();
            SelectSuggestion(index < Suggestions.Count - 1 ? index + 1 : index);
        }

        internal void SelectPreviousSuggestion()
        {
            int index = GetSelectedSuggestionIndex();
            SelectSuggestion(index > 0 ? index - 1 : 0);
        }

        private IEnumerable<eComposeMailPropertyResolvedAddresseItemVM> GetResolved()
        {
            return RecipientsItems.OfType<eComposeMailPropertyResolvedAddresseItemVM>();
        }

        /// <summary>
        /// Adds the valid addresses of the text and returns the other words joined by "; ".
        /// </summary>
        private string ResolveText(string _text)
        {
            if (string.IsNullOrWhiteSpace(_text))
                return string.Empty;

            List<string> unresolved = new List<string>();
            foreach (string word in _text.Split(SEPARATORS, StringSplitOptions.RemoveEmptyEntries))
            {
                if (word.IsValidAddress())
                    AddRecipientToResolved(word);
                else
                    unresolved.Add(word);
            }
            return string.Join("; ", unresolved);
        }

        private void TakeSuggestion(eComposeMailPropertyAddresseSuggestionVM _suggestion)
        {
            AddRecipientToResolved(_suggestion.Address);
            InputText = string.Empty;
            CloseSuggestions();
        }

        private void FillSuggestions(string _text)
        {
            Suggestions.Clear();
            string typed = _text?.Trim();
            if (!string.IsNullOrEmpty(typed) && typed.IndexOfAny(SEPARATORS) < 0 && onRequestGetContacts != null)
            {
                HashSet<string> resolved = new HashSet<string>(GetResolved().Select(i => i.Email), StringComparer.OrdinalIgnoreCase);
                foreach (string contact in onRequestGetContacts())
                {
                    if (contact != null &&
                        contact.StartsWith(typed, StringComparison.OrdinalIgnoreCase) &&
                        !resolved.Contains(contact))
                    {
                        Suggestions.Add(new eComposeMailPropertyAddresseSuggestionVM(contact));
                    }
                }
            }
            IsSuggestionsOpen = Suggestions.Any();
        }

        private void CloseSuggestions()
        {
            Suggestions.Clear();
            IsSuggestionsOpen = false;
        }

        private int GetSelectedSuggestionIndex()
        {
            for (int i = 0; i < Suggestions.Count; i++)
            {
                if (Suggestions[i].IsSelected)
                    return i;
            }
            return -1;
        }

        private void SelectSuggestion(int _index)
        {
            for (int i = 0; i < Suggestions.Count; i++)
            {
                Suggestions[i].IsSelected = i == _index;
            }
        }
    }
}
