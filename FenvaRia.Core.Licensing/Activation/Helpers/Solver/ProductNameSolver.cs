/*
 * Looks up product names by id by handing the product list resource and the product element tag to
 * NameSolver.
 */
using FenvaRia.Core.Licensing.Resources;

namespace FenvaRia.Core.Licensing.Activation.Helpers.Solver
{
    public class ProductNameSolver : NameSolver
    {
        private const string mNodeTag = "product";

        public ProductNameSolver()
            : base(StringResources.Products, mNodeTag)
        {
        }
    }
}
