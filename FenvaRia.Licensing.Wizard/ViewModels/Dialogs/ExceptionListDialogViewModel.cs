/*
 * Backs the dialog that lists several errors as string values keyed by strings. The dictionary is
 * handed in at construction and can be replaced later through Exceptions, which raises a change
 * notification so a bound view refreshes. The single OK action raises Closing, and the title comes
 * from a fixed resource string.
 */
using System;
using System.Collections.Generic;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Common.Commands;

namespace FenvaRia.Licensing.Wizard.ViewModels.Dialogs
{
    [ViewModel("ExceptionListDialog")]
    public class ExceptionListDialogViewModel : ViewModelBase, IDialogViewModel
    {
        #region public properties

        public event EventHandler Closing;

        public IDictionary<string, string> Exceptions
        {
            get { return mExceptions; }
            // Raises PropertyChanged for Exceptions on every assignment, even when the same
            // dictionary is assigned again.
            set { mExceptions = value; OnPropertyChanged("Exceptions"); }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Stores the caller's dictionary reference as given and writes the field directly, so no
        /// change notification is raised during construction.
        /// </summary>
        public ExceptionListDialogViewModel(IDictionary<string, string> exceptions)
        {
            mExceptions = exceptions;
        }

        public IEnumerable<ActionItem> Actions
        {
            get
            {
                yield return new ActionItem(obj => InvokeClosing(), StringResources.DialogActionItemOk)
                {
                    ActionType = ActionType.Cancel
                };
            }
        }
        #endregion

        #region private properties

        private IDictionary<string, string> mExceptions;

        private readonly string mDialogTitle = StringResources.DialogTitleException;

        public string DialogTitle
        {
            get { return mDialogTitle; }

        }
        #endregion

        #region private methods

        private void InvokeClosing()
        {
            // When no handler is attached, nothing is raised.
            if (Closing != null)
            {
                Closing(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
