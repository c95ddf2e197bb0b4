/*
 * Looks up feature names by id by handing the feature list resource and the feature element tag to
 * NameSolver.
 */
using FenvaRia.Core.Licensing.Resources;

namespace FenvaRia.Core.Licensing.Activation.Helpers.Solver
{
    public class FeatureNameSolver : NameSolver
    {
        private const string mNodeTag = "feature";

        public FeatureNameSolver()
            : base(StringResources.Features, mNodeTag)
        {
        }
    }
}
