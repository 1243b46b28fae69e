/*
 * The main window's navigator: hosts the active page, a page laid over it (adorner), the progress
 * of a running process and a query with answer buttons. Showing a page gives it its view model and,
 * when asked, disposes the view model of the page it replaces. ActivePage changes are announced
 * through PropertyChanged. PageLoadedCommand runs when the navigator is first loaded in its window.
 */
using DesktopApp.Extensions;
using DesktopApp.Navigation;
using DesktopApp.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DesktopApp.Views
{
    internal partial class MainNavigatePage : UserControl, INavigator, INotifyPropertyChanged
    {
        public static readonly DependencyProperty PageLoadedCommandProperty =
            DependencyProperty.Register("PageLoadedCommand", typeof(ICommand), typeof(MainNavigatePage), new PropertyMetadata(null));

        private FrameworkElement activePage;
        private object currentQueryKey;
        private bool isPageLoadedHandled;

        public MainNavigatePage()
        {
            InitializeComponent();
        }

        public event EventHandler<AnswerEventArgs> Answer;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Executed when the navigator is loaded in its window.
        /// </summary>
        public ICommand PageLoadedCommand
        {
            get { return (ICommand)GetValue(PageLoadedCommandProperty); }
            set { SetValue(PageLoadedCommandProperty, value); }
        }

        public FrameworkElement ActivePage
        {
            get => activePage;
            private set
            {
                if (activePage == value)
                {
                    return;
                }

                activePage = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ActivePage)));
            }
        }

        public object CurrentQueryKey => currentQueryKey;

        public Window Window => Window.GetWindow(this);

        #region Pages

        public void ShowPage(FrameworkElement page, object viewModel = null, bool clearViewModel = true)
        {
            var oldPage = ActivePage;

            CloseQuery(true);

            if (page != null && viewModel != null)
            {
                page.DataContext = viewModel;
            }

            pageHost.Content = page;
            ActivePage = page;

            // The view model that stays on (e.g. a compose page shown again with its own view
            // model) is not disposed.
            if (clearViewModel && oldPage != null && oldPage != page && oldPage.DataContext != viewModel)
            {
                ClearViewModel(oldPage);
            }
        }

        public void CancelCurrent(bool clearViewModel)
        {
            var oldPage = ActivePage;

            CloseQuery(true);
            EndProcess();

            pageHost.Content = null;
            ActivePage = null;

            if (clearViewModel && oldPage != null)
            {
                ClearViewModel(oldPage);
            }
        }

        /// <summary>
        /// Lays a page over the active one; a null page removes it. The view model of the page
        /// removed is disposed.
        /// </summary>
        public void ShowAdornerPage(FrameworkElement page, object viewModel = null)
        {
            var oldPage = adornerHost.Content as FrameworkElement;

            if (page != null && viewModel != null)
            {
                page.DataContext = viewModel;
            }

            adornerHost.Content = page;
            adornerHost.Visibility = page != null ? Visibility.Visible : Visibility.Collapsed;
            // The page under the lock page takes no keys either.
            pageHost.IsEnabled = page == null;

            if (oldPage != null && oldPage != page && oldPage.DataContext != viewModel && oldPage.DataContext != DataContext)
            {
                (oldPage.DataContext as IDisposable)?.Dispose();
            }
        }

        /// <summary>
        /// Disposes the view model of a page that leaves; an adorner stays until the view model that
        /// put it up removes it (the new page's view model may have put one up before it was shown).
        /// </summary>
        private void ClearViewModel(FrameworkElement oldPage)
        {
            // A page shown without a view model may still carry the window's one (MainVM).
            if (oldPage.DataContext != DataContext && oldPage.DataContext is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }

        #endregion

        #region Process

        public void StartProcess<T>(T process, params object[] args) where T : struct, IConvertible
        {
            progressText.Text = process.GetResource(args);
            progressPanel.Visibility = Visibility.Visible;
        }

        public void EndProcess()
        {
            progressPanel.Visibility = Visibility.Collapsed;
            progressText.Text = null;
        }

        #endregion

        #region Query

        public void ShowQuery(List<eNavigatorQueryButtonVM> actions, object key)
        {
            ShowQuery(actions, key, null);
        }

        public void ShowQuery(List<eNavigatorQueryButtonVM> actions, object key, string description)
        {
            currentQueryKey = key;

            queryDescription.Text = description;
            queryDescription.Visibility = string.IsNullOrEmpty(description) ? Visibility.Collapsed : Visibility.Visible;
            SetQueryError(null);
            queryButtons.ItemsSource = actions;
            queryPanel.Visibility = Visibility.Visible;
        }

        public void HideQuery()
        {
            CloseQuery(false);
        }

        public void SetQueryError(string error)
        {
            queryError.Text = error;
            queryError.Visibility = string.IsNullOrEmpty(error) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// A query still open when its page leaves is answered as cancelled.
        /// </summary>
        private void CloseQuery(bool cancelled)
        {
            if (queryPanel.Visibility != Visibility.Visible)
            {
                return;
            }

            var key = currentQueryKey;

            queryPanel.Visibility = Visibility.Collapsed;
            queryButtons.ItemsSource = null;
            queryDescription.Text = null;
            SetQueryError(null);
            currentQueryKey = null;

            if (cancelled)
            {
                Answer?.Invoke(this, new AnswerEventArgs(key, true));
            }
        }

        /// <summary>
        /// Click comes before the button's own command runs, so the answer still carries the query's key.
        /// </summary>
        private void QueryButton_Click(object sender, RoutedEventArgs e)
        {
            Answer?.Invoke(this, new AnswerEventArgs(currentQueryKey, false));
        }

        #endregion

        /// <summary>
        /// Runs PageLoadedCommand once, on the first load with no page shown yet: a page shown
        /// before (a link handed on during start-up, a command while the window was hidden) stays.
        /// </summary>
        private void MainNavigatePage_Loaded(object sender, RoutedEventArgs e)
        {
            if (isPageLoadedHandled)
            {
                return;
            }

            isPageLoadedHandled = true;
            if (ActivePage != null)
            {
                return;
            }

            var command = PageLoadedCommand;
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        public void Dispose()
        {
            CloseQuery(true);
            EndProcess();
            ShowAdornerPage(null, null);

            var oldPage = ActivePage;
            pageHost.Content = null;
            ActivePage = null;

            if (oldPage != null)
            {
                ClearViewModel(oldPage);
            }
        }
    }
}
