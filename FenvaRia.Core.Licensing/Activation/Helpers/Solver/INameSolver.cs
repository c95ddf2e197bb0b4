/*
 * Maps a numeric id to its official name string.
 */
namespace FenvaRia.Core.Licensing.Activation.Helpers.Solver
{
    public interface INameSolver
    {
        string GetOfficialNameForId(int id);
    }
}
