/*
 * A product, identified by a numeric Id, with a Name.
 */
namespace FenvaRia.Core.Licensing.Activation.Models.License
{
    public interface IProduct
    {
        string Name { get; }
        int Id { get; }
    }
}
