/*
 * The compose formatting panel (EmailComposeFormatPanel): editor commands such as bold or a list
 * (FormatCommand, with the editor command name as parameter), the font size, and adding an image
 * (AddImageCommand, with true when the editor had focus). The compose view model passes the
 * callbacks that run them in the editor, and sets SelectedTextFontSize from the editor as the
 * caret moves; only a size chosen in the panel (ChosenTextFontSize) is sent to the editor.
 */
using DesktopApp.Commands;
using DesktopApp.Enums;
using DesktopApp.Utils;
using MVVM;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace DesktopApp.ViewModels.EmailComposing
{
    internal class eComposeMailTextFormattingVM : eBaseVM
    {
        private readonly Action<string> onRequestAddTag;
        private readonly Action<string> onRequestChangeFontSize;
        private readonly Action<bool> onRequestAddImage;
        private eComposeMailTextFormattingSizeVM selectedTextFontSize;

        public eComposeMailTextFormattingVM(Action<string> _onRequestAddTag, Action<string> _onRequestChangeFontSize, Action<bool> _onRequestAddImage)
        {
            onRequestAddTag = _onRequestAddTag;
            onRequestChangeFontSize = _onRequestChangeFontSize;
            onRequestAddImage = _onRequestAddImage;

            TextFontSizes = new List<eComposeMailTextFormattingSizeVM>()
            {
                new eComposeMailTextFormattingSizeVM(eTextFontSize.SMALL),
                new eComposeMailTextFormattingSizeVM(eTextFontSize.NORMAL),
                new eComposeMailTextFormattingSizeVM(eTextFontSize.BIG),
                new eComposeMailTextFormattingSizeVM(eTextFontSize.HUGE),
            };
            selectedTextFontSize = TextFontSizes[1];

            FormatCommand = new RelayCommand(p => onRequestAddTag?.Invoke((string)p));
            AddImageCommand = new RelayCommand(p => onRequestAddImage?.Invoke(p is bool isFocused && isFocused));
        }

        public List<eComposeMailTextFormattingSizeVM> TextFontSizes { get; }

        public eComposeMailTextFormattingSizeVM SelectedTextFontSize
        {
            get => selectedTextFontSize;
            set
            {
                if (SetProperty(ref selectedTextFontSize, value))
                    OnPropertyChanged(nameof(ChosenTextFontSize));
            }
        }

        /// <summary>
        /// The size the panel shows and the user picks.
        /// </summary>
        public eComposeMailTextFormattingSizeVM ChosenTextFontSize
        {
            get => selectedTextFontSize;
            set
            {
                SelectedTextFontSize = value;
                if (value != null)
                    onRequestChangeFontSize?.Invoke(value.Size.ToFontSize());
            }
        }

        public ICommand FormatCommand { get; }

        public ICommand AddImageCommand { get; }
    }
}
