/*
 * Supplies the About dialog's display texts and its single OK action. Every text is a read-only
 * value filled from string resources, version helper data and application settings when the view
 * model is constructed, so none of them change while the dialog is open. The OK action calls
 * InvokeClosing, which raises Closing for whatever hosts the dialog. Nothing is raised if no
 * handler is attached.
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
    /// <summary>
    /// ViewModel of the About Dialog.
    /// </summary>
    [ViewModel("AboutDialog")]
    public class AboutDialogViewModel : ViewModelBase, IDialogViewModel
    {
        #region public methods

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
            // Being an iterator, this getter builds a new OK item each time Actions is enumerated
            // rather than caching one instance.
            get
            {
                // The callback ignores its argument and only raises Closing; the item carries the
                // Cancel action type although its label is the OK text.
                yield return new ActionItem(obj => InvokeClosing(), StringResources.DialogActionItemOk)
                {
                    ActionType = ActionType.Cancel
                };
            }
        }

        /// <summary>
        /// Gets or sets the website command.
        /// </summary>
        /// <value>
        /// The website command.
        /// </value>
        public ICommand OpenWebsite { get; set; }

        #endregion public properties

        #region private methods

        /// <summary>
        /// Invokes the closing.
        /// </summary>
        private void InvokeClosing()
        {
            // The null-conditional call reads the handler list once and raises the event only when
            // at least one handler has subscribed.
            Closing?.Invoke(this, EventArgs.Empty);
        }

        #endregion private methods

        #region Constructors and properties

        /// <summary>
        /// The constructor body is empty, and every property initializer below runs during
        /// construction, so the version text, links and e-mail address are computed once per dialog
        /// instance. For example, the version text is the resource format string filled with the
        /// helper's version number as argument 0 and Date(null) as argument 1.
        /// </summary>
        public AboutDialogViewModel()
        {
        }

        /// <summary>
        /// Resource text
        /// </summary>
        public string DialogTitle { get; } = StringResources.DialogTitleAbout;

        /// <summary>
        /// Resource text
        /// </summary>
        public string ApplicationName { get; } = StringResources.ApplicationName;

        /// <summary>
        /// Resource text
        /// </summary>
        public string Version { get; } = string.Format(StringResources.ViewAboutDialogVersion, FenvaRia.Licensing.Wizard.Helper.Version.Number(), FenvaRia.Licensing.Wizard.Helper.Version.Date(null));

        /// <summary>
        /// Resource text
        /// </summary>
        public string Copyright { get; } = StringResources.Copyright;

        /// <summary>
        /// The website link
        /// </summary>
        public string WebsiteLink { get; } = Settings.Default.QualeliaWebsite;

        /// <summary>
        /// The email address for service (with prepended mailto: for the email client).
        /// </summary>
        public string MailToServiceMailAddress { get; } = "mailto:" + Settings.Default.ServiceEmail;

        /// <summary>
        /// The email address as string.
        /// </summary>
        public string ServiceMailAddress { get; } = Settings.Default.ServiceEmail;

        #endregion
    }
}
