/*
 * Read-only rich text box that loads RTF from an iStorage stream, with a flag that controls
 * whether copying and printing are allowed. The stream stays open until Dispose, which also clears
 * the content.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using xClientInterfaces;

namespace DesktopApp.Controls
{
    class eReadonlyRichTexBox : RichTextBox, System.IDisposable
    {
        private Stream stream;
        private bool isCopyPrintEnabled = false;
        private CommandBinding printCommandBinding;
        private CommandBinding copyCommandBinding;

        public eReadonlyRichTexBox()
        {
            IsReadOnly = true;
            IsReadOnlyCaretVisible = false;
            // Undo is off with a limit of zero, so loading content keeps no undo history.
            IsUndoEnabled = false;
            UndoLimit = 0;

            // handle commands
            printCommandBinding = new CommandBinding(ApplicationCommands.Print, null, CommandBinding_CanExecute);
            copyCommandBinding = new CommandBinding(ApplicationCommands.Copy, null, CommandBinding_CanExecute);
            CommandBindings.Add(printCommandBinding);
            CommandBindings.Add(copyCommandBinding);
        }

        public void Dispose()
        {
            CommandBindings.Remove(printCommandBinding);
            CommandBindings.Remove(copyCommandBinding);

            if (stream != null)
            {
                stream.Close();
                stream = null;
            }

            Document.Blocks.Clear();
        }

        public void Load (iStorage _data, bool _isCopyPrintEnabled)
        {
            isCopyPrintEnabled = _isCopyPrintEnabled;
            stream = _data.CreateStream();
            // Inserts the RTF at the current selection; in a new, empty box this fills the
            // document.
            Selection.Load(stream, DataFormats.Rtf);
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // When copy and print are disabled the query is marked handled with CanExecute left
            // false.
            e.Handled = !isCopyPrintEnabled;
        }
    }
}
