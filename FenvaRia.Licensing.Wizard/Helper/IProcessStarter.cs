/*
 * Starts an external process by file name, with or without an argument string.
 */
namespace FenvaRia.Licensing.Wizard.Helper
{
    public interface IProcessStarter
    {
        void Start(string fileName);
        void Start(string fileName, string arguments);
    }
}
