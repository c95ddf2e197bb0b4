namespace FenvaRia.Core.Licensing.Activation.Models.License
{
    /// <summary>
    /// A licence container (a key) as the key runtime reports it.
    /// </summary>
    public class HaspContainer : IHaspContainer
    {
        /// <summary>
        /// A container without production date; ProductionDate stays null.
        /// </summary>
        public HaspContainer(string id, string type, string firmwareVersion)
        {
            Id = id;
            Type = type;
            FirmwareVersion = firmwareVersion;
        }

        public HaspContainer(string id, string type, string firmwareVersion, string productionDate)
            : this(id, type, firmwareVersion)
        {
            ProductionDate = productionDate;
        }

        public string Id { get; set; }

        public string Type { get; set; }

        public string FirmwareVersion { get; set; }

        public string ProductionDate { get; set; }
    }
}
