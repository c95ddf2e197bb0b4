/*
 * Builds an execution-count license from the counter_fix (total) and counter_var (used) elements
 * of a license element. Both are parsed with the invariant culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace FenvaRia.Core.Licensing.Common.Models {
  public sealed class CountedLicense : License {
    public int ExecutionCount { get; set; }

    public int UsedExecutions { get; set; }

    /// <summary>
    /// This is computed on every read, not stored. For example, 10 total and 3 used give 7, and the
    /// value goes negative if used exceeds total.
    /// </summary>
    public int ExecutionsRemaining => ExecutionCount - UsedExecutions;

    internal static CountedLicense ParseLicense(XElement licenseElement) {
      var totalExecutionsText = licenseElement.Descendants("counter_fix").First().Value;
      var usedExecutionsText = licenseElement.Descendants("counter_var").First().Value;

      return new CountedLicense {
        Type = LicenseType.ExecutionCount,
        ExecutionCount = Convert.ToInt32(totalExecutionsText, CultureInfo.InvariantCulture),
        UsedExecutions = Convert.ToInt32(usedExecutionsText, CultureInfo.InvariantCulture)
      };
    }
  }
}
