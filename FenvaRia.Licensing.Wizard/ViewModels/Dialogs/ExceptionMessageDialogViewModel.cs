/*
 * Backs the dialog that shows a single error text. The text is fixed at construction, either given
 * directly or taken from an exception's Message. Neither the text nor the resource title can
 * change afterwards, so no change notification is needed. The single OK action raises Closing.
 */
using System;
using System.Collections.Generic;
using FenvaRia.Licensing.Common.DataTemplates;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.ViewModels;
using FenvaRia.Licensing.Wizard.Resources;

namespace FenvaRia.Licensing.Wizard.ViewModels.Dialogs
{
    [ViewModel("ExceptionMessageDialog")]
    public class ExceptionMessageDialogViewModel : ViewModelBase, IDialogViewModel
    {
        #region public properties

        public event EventHandler Closing;

        public IEnumerable<ActionItem> Actions
        {
            get
            {
                // The OK label is paired with the Cancel action type, and the callback only raises
                // Closing.
                yield return new ActionItem(obj => InvokeClosing(), StringResources.DialogActionItemOk)
                {
                    ActionType = ActionType.Cancel
                };
            }
        }

        public string ExceptionMessage
        {
            get { return mExceptionMessage; }
        }

        public string DialogTitle
        {
            get { return mDialogTitle; }

        }
        #endregion
        #region public methods

        /// <summary>
        /// Chains to the string constructor with only the exception's Message; a null exception
        /// throws a NullReferenceException before that constructor runs.
        /// </summary>
        public ExceptionMessageDialogViewModel(Exception exception)
            : this(exception.Message)
        {
        }
       

        #endregion
        #region private properties

        private readonly string mExceptionMessage;
        private readonly string mDialogTitle = StringResources.DialogTitleException;

        #endregion

        #region private methods

        private void InvokeClosing()
        {
            if (Closing != null)
            {
                Closing(this, EventArgs.Empty);
            }
        }
        #endregion

        public ExceptionMessageDialogViewModel(string message)
        {
            mExceptionMessage = message;
        }
    }

   
}
