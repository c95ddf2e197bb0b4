/*
 * Loads license information while a progress dialog shows a busy message, and reports any failure
 * in an exception dialog. Start wraps CollectingInformation in a task that is created but not
 * started and gives it to the progress dialog's RunTask. The collected data is never returned:
 * CollectingInformation publishes it on the message broker as a LicenseInformationLoaded message.
 * After RunTask returns, the task's exception, if any, is turned into text for the dialog.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;
using FenvaRia.Licensing.Common.Dialogs;
using FenvaRia.Licensing.Common.PubSub;
using FenvaRia.Licensing.Wizard.Helper.Message;
using FenvaRia.Licensing.Wizard.Resources;
using FenvaRia.Licensing.Wizard.ViewModels.Dialogs;

namespace FenvaRia.Licensing.Wizard.Helper
{
    public class LicenseInformationCollector : ILicenseInformationCollector
    {
        private readonly IMessageBroker mMessageBroker;
        private readonly IDialogPresenter mDialogPresenter;
        private readonly IHaspNegotiator mHaspNegotiator;

        public LicenseInformationCollector(IMessageBroker messageBroker, IDialogPresenter dialogPresenter, IHaspNegotiator haspNegotiator)
        {
            mMessageBroker = messageBroker;
            mDialogPresenter = dialogPresenter;
            mHaspNegotiator = haspNegotiator;
        }

        public void Start()
        {
            // The task is not started here, so it runs only if RunTask starts it.
            var task = new Task(CollectingInformation);
            mDialogPresenter.InitProgress(StringResources.BusyIndicatorCollectingLicenseInformation).RunTask(() => task);
            // Exception is read directly after RunTask returns, so a fault is reported only if the
            // task has finished by then.
            if (task.Exception != null)
            {
                // Each inner exception message goes on its own line, so two failures become two
                // lines in one dialog.
                var exceptionMessage = string.Join(Environment.NewLine, task.Exception.InnerExceptions.Select(e => e.Message));
                mDialogPresenter.ShowDialog(new ExceptionMessageDialogViewModel(exceptionMessage));
            }
        }

        private void CollectingInformation()
        {
            // A parse or read error thrown here faults the task and reaches the dialog in Start,
            // and no LicenseInformationLoaded message is published.
            var result = mHaspNegotiator.GetAvailableContainersHaspFile().ParseValue();

            mMessageBroker.Publish(new LicenseInformationLoaded(result));
        }
    }
}
