/*
 * Writes request (.ic2v) and response (.iv2c) archives with LicenseArchiveSaver and reads them
 * back with LicenseArchiveLoader. RuntimeDouble supplies the container report, fingerprint and
 * update info, and records the updates it is handed. One test writes archives with a section left
 * out, through the plain text saver, to check the loader's error message. Every instance gets its
 * own temporary directory, created in the constructor and deleted with its contents in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FenvaRia.Core.Licensing.Activation.ExternalServices.Hasp;
using FenvaRia.Core.Licensing.Activation.Helpers.TransferFile;
using Xunit;

namespace FenvaRia.Core.Licensing.Tests
{
    /// <summary>
    /// The request archive (.ic2v) and the response archive (.iv2c)
    /// written and read back through the core's savers and loaders, with the key runtime played by
    /// a test double.
    /// </summary>
    public sealed class TransferArchiveTests : IDisposable
    {
        /// <summary>
        /// Two features on container 111 and one on container 222: the collector asks one update
        /// info per distinct container.
        /// </summary>
        private const string Containers =
            "<hasp_info>" +
            Feature1 + Feature2 +
            "<feature id=\"3\" name=\"C\" locked=\"true\" expired=\"false\" disabled=\"false\" usable=\"true\">" +
            "<license><license_type>perpetual</license_type></license>" +
            "<hasp><id>222</id><key_type>HASP-HL</key_type><version>4.1</version></hasp></feature>" +
            "</hasp_info>";
        /// <summary>
        /// Features 1 and 2 share container 111, so only one update-info request is made for that
        /// container.
        /// </summary>
        private const string Feature1 =
            "<feature id=\"1\" name=\"A\" locked=\"true\" expired=\"false\" disabled=\"false\" usable=\"true\">" +
            "<license><license_type>perpetual</license_type></license>" +
            "<hasp><id>111</id><key_type>HASP-HL</key_type><version>4.1</version></hasp></feature>";
        private const string Feature2 =
            "<feature id=\"2\" name=\"B\" locked=\"true\" expired=\"false\" disabled=\"false\" usable=\"true\">" +
            "<license><license_type>perpetual</license_type></license>" +
            "<hasp><id>111</id><key_type>HASP-HL</key_type><version>4.1</version></hasp></feature>";

        /// <summary>
        /// A GUID in the name keeps runs apart. xUnit creates a new instance for each test, so
        /// every test gets a fresh directory.
        /// </summary>
        private readonly string mDirectory = Path.Combine(Path.GetTempPath(), "licensing-tests-" + Guid.NewGuid().ToString("N"));

        public TransferArchiveTests()
        {
            Directory.CreateDirectory(mDirectory);
        }

        public void Dispose()
        {
            // Deleting recursively removes whatever archives the test wrote.
            Directory.Delete(mDirectory, true);
        }

        [Fact]
        public void RequestArchiveRoundTripsWhatTheRuntimeReports()
        {
            var fileName = Path.Combine(mDirectory, "request.ic2v");
            // A fixed local time makes the round-trip comparison exact.
            var metadata = new LicenseMetadata { LocalTime = new DateTime(2024, 5, 6, 7, 8, 9) };
            // A custom +2 hour zone checks that the zone's offset survives serialisation, not just
            // the local time.
            metadata.SetTimeZoneInfo(TimeZoneInfo.CreateCustomTimeZone("Test+2", TimeSpan.FromHours(2), "Test+2", "Test+2"));

            NewSaver(Containers).SaveRequestedLicenseData(fileName, metadata);
            // The loader reads through TextArchiveLoader, which matches the TextArchiveSaver used
            // in NewSaver.
            var content = new LicenseArchiveLoader(new TextArchiveLoader()).LoadRequestedLicenseData(fileName);

            // RequestFileName holds only the file name, not the full path it was loaded from.
            Assert.Equal("request.ic2v", content.RequestFileName);
            Assert.Equal(new[] { 1, 2, 3 },
                content.AvailableContainersHaspFile.ParseValue().Select(l => l.Feature.Id));
            // There is one c2v per distinct container, and each echoes the id the collector put in
            // the query scope. They are sorted because the archive does not fix their order.
            Assert.Equal(new[] { "<c2v id=\"111\"/>", "<c2v id=\"222\"/>" },
                content.CustomerToVendorHaspFiles.Select(f => f.XmlData).OrderBy(x => x));
            Assert.Equal(RuntimeDouble.Fingerprint, content.FingerprintHaspFile.XmlData);
            Assert.Equal(metadata.LocalTime, content.LicenseMetadata.LocalTime);
            Assert.Equal(TimeSpan.FromHours(2), content.LicenseMetadata.GetTimeZoneInfo().BaseUtcOffset);
        }

        [Theory]
        [InlineData(LicenseArchiveConstants.AvailableLicensesFileName)]
        [InlineData("c2v_111.xml")]
        [InlineData(LicenseArchiveConstants.FingerprintFileName)]
        [InlineData(LicenseArchiveConstants.LicenseMetadataFileName)]
        public void RequestArchiveWithoutASectionNamesItInTheError(string missing)
        {
            var fileName = Path.Combine(mDirectory, "broken.ic2v");
            // A full set of sections, one of which the theory removes before writing.
            var sections = new Dictionary<string, string>
            {
                { LicenseArchiveConstants.AvailableLicensesFileName, "<hasp_info>" + Feature1 + "</hasp_info>" },
                { "c2v_111.xml", "<c2v/>" },
                { LicenseArchiveConstants.FingerprintFileName, RuntimeDouble.Fingerprint },
                { LicenseArchiveConstants.LicenseMetadataFileName,
                    new XmlDataSerializer<LicenseMetadata>().Serialize(new LicenseMetadata()) },
            };
            sections.Remove(missing);
            // Writes the sections straight through the text saver and so bypasses the collector,
            // which would otherwise fill in every section.
            new TextArchiveSaver(new FileStreamWriter()).Save(sections, fileName);

            var error = Assert.Throws<InvalidOperationException>(
                () => new LicenseArchiveLoader(new TextArchiveLoader()).LoadRequestedLicenseData(fileName));

            // The error message names both the missing section and the archive's path.
            Assert.Equal(string.Format(LicenseArchiveLoader.MissingSectionErrorFormat, missing, fileName), error.Message);
        }

        [Fact]
        public void ResponseArchiveRoundTripsEachUpdateIntoTheRuntime()
        {
            var fileName = Path.Combine(mDirectory, "response.iv2c");
            // The same double both feeds the saver's collector and receives the updates, so its
            // Updates list records what reached the runtime.
            var runtime = new RuntimeDouble(Containers);
            var negotiator = new HaspNegotiator(runtime);

            // Responses are keyed by container id, one update per container.
            NewSaver(Containers).SaveLicenseDataResponse(new Dictionary<string, string> { { "111", "<v2c a=\"1\"/>" }, { "222", "<v2c a=\"2\"/>" } }, fileName);
            foreach (var update in new LicenseArchiveLoader(new TextArchiveLoader()).LoadLicenseDataResponse(fileName))
            {
                // Each loaded update goes to the runtime's Update call through HaspNegotiator.
                negotiator.UpdateLicense(update);
            }

            // Sorted before comparing, because load order is not fixed.
            Assert.Equal(new[] { "<v2c a=\"1\"/>", "<v2c a=\"2\"/>" }, runtime.Updates.OrderBy(x => x));
        }

        [Fact]
        public void NothingToSendWritesNoFile()
        {
            var request = Path.Combine(mDirectory, "empty.ic2v");
            var response = Path.Combine(mDirectory, "empty.iv2c");
            // With no containers reported and no responses given, both save methods have nothing
            // to put in an archive.
            var saver = NewSaver("");

            saver.SaveRequestedLicenseData(request, new LicenseMetadata());
            saver.SaveLicenseDataResponse(new Dictionary<string, string>(), response);

            // No file is created at all, not even an empty archive.
            Assert.False(File.Exists(request));
            Assert.False(File.Exists(response));
        }

        /// <summary>
        /// Connects a collector over a fresh RuntimeDouble, a text archive saver writing through
        /// FileStreamWriter, and a metadata converter backed by the XML serializer.
        /// </summary>
        private static LicenseArchiveSaver NewSaver(string containers)
        {
            return new LicenseArchiveSaver(new LicenseDataCollector(new RuntimeDouble(containers)),
                new TextArchiveSaver(new FileStreamWriter()),
                new LicenseMetadataConverter(new XmlDataSerializer<LicenseMetadata>()));
        }
    }
}
