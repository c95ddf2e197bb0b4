#region using directives

using System;

#endregion

namespace FenvaRia.Licensing.Wizard.Helper.Message
{
    /// <summary>
    ///     Provides a messaage to sent to the subscriber. It means, that an exception is catched and should be handled.
    /// </summary>
    public class ExceptionMessage
    {
        /// <summary>
        /// Carries the caught exception from the publisher to ExceptionHandler, which shows it in a
        /// dialog.
        /// </summary>
        private readonly Exception mException;

        /// <summary>
        ///     Will be instantiated by messagebroker. It means:
        ///     Do not instantitate it explicite.
        /// </summary>
        /// <param name="e"></param>
        public ExceptionMessage(Exception e)
        {
            mException = e;
        }

        /// <summary>
        ///     Gets the exception.
        /// </summary>
        public Exception Exception
        {
            get { return mException; }
        }
    }
}
