/*
 * Holds the main window's state: the page model currently shown, a flag for the license manager
 * being unavailable, four command slots and two strings fixed at construction. The two state
 * setters raise a change notification on every assignment, even of an equal value, so bound views
 * refresh.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Input;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Helper;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Interfaces;
using Version = FenvaRia.Licensing.Wizard.Helper.Version;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
    public class MainWindowViewModel : ViewModelBase, IMainWindowViewModel
    {

        #region Fields

        private IPathableViewModel mCurrentViewModel;
        private bool mIsLicenseManagerNotAvailable;

        #endregion Fields

        #region Properties

        public IPathableViewModel CurrentViewModel
        {
            get => mCurrentViewModel;
            set
            {
                mCurrentViewModel = value;
                OnPropertyChanged(nameof(CurrentViewModel));
            }
        }

        public bool IsLicenseManagerNotAvailable
        {
            get => mIsLicenseManagerNotAvailable;
            set
            {
                mIsLicenseManagerNotAvailable = value;
                OnPropertyChanged(nameof(IsLicenseManagerNotAvailable));
            }
        }

        public ICommand ActivationNavigateCommand { get; set; }

        public ICommand HomeNavigateCommand { get; set; }

        public ICommand OpenAboutDialogCommand { get; set; }

        public ICommand OpenManualCommand { get; set; }

        /// <summary>
        /// Built once when the object is created; if Version.Number() returns "2.1", the title ends
        /// in " - V2.1".
        /// </summary>
        public string WindowTitle { get; } = $"{StringResources.WindowMainTitle} - V{Version.Number()}";

        /// <summary>
        /// Joins the executing assembly's folder, a backslash and the ManualName setting; an
        /// assembly in C:\Tools with ManualName Guide.pdf gives C:\Tools\Guide.pdf.
        /// </summary>
        public string ManualLink { get; } =
            $"{new FileInfo(Assembly.GetExecutingAssembly().Location).Directory}\\{Properties.Settings.Default.ManualName}";

        #endregion Properties

    }
}
