/*
 * Stand-in for the feature type of the key runtime's .NET API, which no package
 * serves: it names the feature a Hasp session is opened on, with only what the core uses.
 */
namespace Aladdin.HASP
{
    /// <summary>
    /// A feature of the key runtime, named by its id.
    /// </summary>
    public sealed class HaspFeature
    {
        /// <summary>
        /// Names the feature with the given id.
        /// </summary>
        public HaspFeature(int featureId)
        {
            FeatureId = featureId;
        }

        /// <summary>
        /// The feature's id; only Hasp's comparison reads it, the core does not.
        /// </summary>
        internal int FeatureId { get; }
    }
}
