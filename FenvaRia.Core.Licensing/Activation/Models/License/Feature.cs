namespace FenvaRia.Core.Licensing.Activation.Models.License
{
    /// <summary>
    /// A feature as the key runtime names it.
    /// </summary>
    public class Feature : IFeature
    {
        public Feature(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Name { get; }

        public int Id { get; }
    }
}
