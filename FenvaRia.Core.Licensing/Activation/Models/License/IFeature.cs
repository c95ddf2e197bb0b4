/*
 * A licensed feature, identified by a numeric Id, with a Name.
 */
namespace FenvaRia.Core.Licensing.Activation.Models.License
{
    public interface IFeature
    {
        string Name { get; }
        int Id { get; }
    }
}
