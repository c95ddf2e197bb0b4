namespace FenvaRia.Core.Licensing.Activation.Models.ProductKey
{
    /// <summary>
    /// One product that a product key licenses.
    /// </summary>
    public class LicensedObject
    {
        public LicensedObject(int productIdentifier, string productName)
        {
            ProductIdentifier = productIdentifier;
            ProductName = productName;
        }

        /// <summary>
        /// The product's id.
        /// </summary>
        public int ProductIdentifier { get; }

        /// <summary>
        /// The product's name.
        /// </summary>
        public string ProductName { get; }
    }
}
