/*
 * Shows an XPS document read from an iStorage stream in a DocumentViewer, with a flag that
 * controls whether copying and printing are allowed. Load opens the stream as a package, registers
 * it in PackageStore under a fresh URI and builds the document sequence from it. Dispose removes
 * the command bindings and releases the stream, the store entry and the document.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Windows.Input;
using System.Windows.Xps.Packaging;
using xClientInterfaces;

namespace DesktopApp.Controls
{
    class eReadonlyDocumentViewer : System.Windows.Controls.DocumentViewer, IDisposable
    {
        private Stream stream;
        private XpsDocument xpsDocument;
        private Uri packageUri;
        private bool isCopyPrintEnabled = false;
        private CommandBinding printCommandBinding;
        private CommandBinding copyCommandBinding;
        
        public eReadonlyDocumentViewer()
        {
            // handle commands
            printCommandBinding = new CommandBinding(ApplicationCommands.Print, null, CommandBinding_CanExecute);
            copyCommandBinding = new CommandBinding(ApplicationCommands.Copy, null, CommandBinding_CanExecute);
            CommandBindings.Add(printCommandBinding);
            CommandBindings.Add(copyCommandBinding);
        }

        public void Dispose()
        {
            // Each field is nulled after release, so a second Dispose skips what is already gone.
            CommandBindings.Remove(printCommandBinding);
            CommandBindings.Remove(copyCommandBinding);
            
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }

            if (packageUri != null)
            {
                PackageStore.RemovePackage(packageUri);
                packageUri = null;
            }

            if (xpsDocument != null)
            {
                xpsDocument.Close();
                xpsDocument = null;
            }

            Document = null;
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // When copy and print are disabled the query is marked handled with CanExecute left at
            // its default false, so routing stops here; otherwise it passes on to other bindings.
            e.Handled = !isCopyPrintEnabled;
        }

        /// <summary>
        /// Returns false on any exception; fields set before the failure stay set until Dispose.
        /// </summary>
        public bool Load (iStorage _data, bool _isCopyPrintEnabled)
        {
            isCopyPrintEnabled = _isCopyPrintEnabled;
            
            try
            {
                stream = _data.CreateStream();

                // A new GUID in "N" form (32 hex digits) gives each load its own package URI, so
                // two loads never collide in PackageStore.
                var packageUriString = "memorystream://" + Guid.NewGuid().ToString("N") + ".xps";
                packageUri = new Uri(packageUriString);
                var package = Package.Open(stream);
                // Registering the package lets XpsDocument resolve the document's parts through
                // this URI.
                PackageStore.AddPackage(packageUri, package);

                xpsDocument = new XpsDocument(package,
                    CompressionOption.Normal, packageUriString);
                
                Document = xpsDocument.GetFixedDocumentSequence();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
