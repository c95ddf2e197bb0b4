/*
 * Builds an expiration-date license by reading exp_date as Unix time through DateHelper. It
 * reports whole days left against the current UTC time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using FenvaRia.Core.Licensing.Common.Helpers;

namespace FenvaRia.Core.Licensing.Common.Models {
  public sealed class ExpiringLicense : License {
    public DateTime ExpiryDate { get; set; }

    public int DaysRemaining {
      get {
        double totalDays = (ExpiryDate - DateTime.UtcNow).TotalDays;

        // Partial days are truncated, so 2.9 days left gives 2. Any past expiry gives -1, which
        // DaysRemainingReadable shows as "Expired".
        return !(totalDays >= 0) ? -1 : (int) totalDays;
      }
    }

    public string DaysRemainingReadable => DaysRemaining < 0 ? "Expired" : DaysRemaining.ToString();

    internal static ExpiringLicense ParseLicense(XElement licenseElement) {
      var expDateText =
        licenseElement.Descendants("exp_date").First().Value;

      var expiryDate = DateHelper.FromUnixTime(Convert.ToInt64(expDateText, CultureInfo.InvariantCulture));

      return new ExpiringLicense {
        Type = LicenseType.ExpirationDate,
        ExpiryDate = expiryDate
      };
    }
  }
}
