/*
 * Example: how a protected product uses the core's licence services. It activates a product key
 * with a C2V file (ActivationService, host and port from the licensing section of App.config),
 * then logs in to its product and asks whether a feature is licensed (LicenseService), printing
 * each result or error.
 *
 * Usage: ProductLicensing <product key> <C2V file>
 */
using System;
using System.IO;
using FenvaRia.Core.Licensing.Common.Services;

namespace ProductLicensing
{
    /// <summary>
    /// The example program.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The product and the feature this example product checks.
        /// </summary>
        private const int mProductId = 1;
        private const int mFeatureId = 1;

        /// <summary>
        /// Runs the three steps; each prints its result or its error.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: ProductLicensing <product key> <C2V file>");
                return 2;
            }

            Run("Activate", () =>
            {
                var activation = new ActivationService();
                Console.WriteLine($"Activation service: https://{activation.Hostname}:{activation.Port}/HASPClient");
                activation.Activate(args[0], File.ReadAllText(args[1]));
                return "activated";
            });
            Run("Login to product " + mProductId, () =>
            {
                LicenseService.ProductId = mProductId;
                LicenseService.Instance().Login(mProductId);
                return "logged in";
            });
            Run("Is feature " + mFeatureId + " licensed", () => LicenseService.Instance().IsLicensed(mFeatureId).ToString());
            return 0;
        }

        /// <summary>
        /// Prints the step's result, or the innermost error it raised.
        /// </summary>
        private static void Run(string step, Func<string> action)
        {
            try
            {
                Console.WriteLine(step + ": " + action());
            }
            catch (Exception exception)
            {
                Exception cause = exception.GetBaseException();
                Console.WriteLine(step + ": failed: " + cause.GetType().Name + ": " + cause.Message);
            }
        }
    }
}
