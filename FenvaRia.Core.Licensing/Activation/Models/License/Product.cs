namespace FenvaRia.Core.Licensing.Activation.Models.License
{
    /// <summary>
    /// A product as the key runtime names it.
    /// </summary>
    public class Product : IProduct
    {
        public Product(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Name { get; }

        public int Id { get; }
    }
}
