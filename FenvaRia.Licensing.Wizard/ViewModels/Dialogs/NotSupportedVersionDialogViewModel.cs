/*
 * Supplies the unsupported-version dialog's title, a download link and its single OK action. The
 * link starts as the installer download location from application settings, and a caller can
 * overwrite it. The setter raises no change notification, so a bound view sees a new value only
 * when it reads the property again. The OK action raises Closing for the dialog's host.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Properties;
using FenvaRia.Licensing.Wizard.Resources;

namespace FenvaRia.Licensing.Wizard.ViewModels.Dialogs
{
    [ViewModel("NotSupportedVersionDialog")]
    public class NotSupportedVersionDialogViewModel : ViewModelBase, IDialogViewModel
    {
        #region public methods

        public NotSupportedVersionDialogViewModel()
        {
        }
        #endregion public methods

        #region public properties
        /// <summary>
        /// Gets or sets the Event handler for closing the Dialog.
        /// </summary>
        /// <value>
        /// The Event.
        /// </value>
        public event EventHandler Closing;

        /// <summary>
        /// Gets a list of action items in this dialog.
        /// </summary>
        public IEnumerable<ActionItem> Actions
        {
            get
            {
                // A new OK item with the Cancel action type is built on each enumeration, and its
                // callback only raises Closing.
                yield return new ActionItem(obj => InvokeClosing(), StringResources.DialogActionItemOk)
                {
                    ActionType = ActionType.Cancel
                };
            }
        }

        public string DialogTitle
        {
            get { return mDialogTitle; }
        }

        public string WebsiteLink
        {
            get { return mWebsiteLink; }
            // Stores the value as given, including null or an empty string, with no checks.
            set { mWebsiteLink = value; }
        }
        /// <summary>
        /// Gets or sets the website command.
        /// </summary>
        /// <value>
        /// The website command.
        /// </value>
        public ICommand OpenWebsiteCommand { get; set; }
        #endregion public properties

        #region private methods

        /// <summary>
        /// Invokes the closing.
        /// </summary>
        private void InvokeClosing()
        {
            if (Closing != null)
            {
                Closing(this, EventArgs.Empty);
            }
        }
        #endregion private methods

        #region private properties
        private readonly string mDialogTitle = StringResources.NotSupportedVersionDialogTitle;
        /// <summary>
        /// Read from settings when the instance is constructed, before the empty constructor body
        /// runs.
        /// </summary>
        private string mWebsiteLink = Settings.Default.HaspInstallerDownloadLocation;
        #endregion
    }
}
