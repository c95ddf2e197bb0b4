/*
 * Runs HASP license-manager queries and updates through HaspWrapper and turns every status other
 * than OK into a HaspException whose message starts with a prefix for that operation. GetInfo also
 * writes the query, the status and the raw result to the debug log before the status check, so
 * failing calls are logged as well.
 */
using System;
using Aladdin.HASP;
using FenvaRia.Core.Licensing.Activation.Helpers.Logging;

namespace FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp
{
    public class HaspCaller : IHaspCaller
    {
        private const string GetInfoNotWork = "Failed to receive an information from the local License Manager: ";
        private const string UpdateNotWork = "Update of the local license service doesn't work: ";
        private const string NoConnectionToHasp = "There is no connection to the local license service!";
        private readonly ILog mLogger = new Log(typeof (HaspCaller));
        public string GetInfo(string scope, string format, string vendor)
        {
            string result = null;
            HaspStatus status = HaspWrapper.GetInfo(scope, format, vendor, ref result);

            mLogger.Diagnostic($"GetInfo({scope}, {format}){Environment.NewLine}{status}{Environment.NewLine}{result}");

            CheckHaspStatus(GetInfoNotWork, status);
            return result;
        }

        public string Update(string xml)
        {
            string result = null;
            HaspStatus status = HaspWrapper.Update(xml, ref result);
            CheckHaspStatus(UpdateNotWork, status);
            return result;
        }

        private static void CheckHaspStatus(string messagePrefix, HaspStatus haspStatus)
        {
            // Both of these statuses are reported as a lost connection to the local service rather
            // than by their status name, so callers get one message for an empty scope result and
            // for a communication error.
            if (haspStatus == HaspStatus.ScopeResultsEmpty || haspStatus == HaspStatus.LocalCommErr)
            {
                throw new HaspException(messagePrefix + NoConnectionToHasp);
            }
            if (haspStatus != HaspStatus.StatusOk)
            {
                throw new HaspException(messagePrefix + haspStatus);
            }
        }
    }
}
