/*
 * Logging sink with one message method per severity, Trace through Fatal, plus Diagnostic.
 */
namespace FenvaRia.Core.Licensing.Activation.Helpers.Logging
{
    public interface ILog
    {
        void Trace(string message);
        void Info(string message);
        void Warn(string message);
        void Error(string message);
        void Fatal(string message);
        void Diagnostic(string message);
    }
}
