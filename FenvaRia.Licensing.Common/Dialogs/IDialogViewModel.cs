using System;
using System.Collections.Generic;

namespace FenvaRia.Licensing.Common.Dialogs
{
    /// <summary>
    /// Common interface for all view models which are displayed in modal dialog
    /// </summary>
    public interface IDialogViewModel
    {
        /// <summary>
        /// Event raised when dialog is closing (any manner)
        /// </summary>
        event EventHandler Closing;

        /// <summary>
        /// Confirmation actions presented at the bottom of the dialog
        /// </summary>
        IEnumerable<ActionItem> Actions { get; }

        /// <summary>
        /// Title of dialog presented in its title bar
        /// </summary>
        string DialogTitle { get; }
    }
}
