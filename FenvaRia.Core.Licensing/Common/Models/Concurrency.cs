/*
 * Turns a concurrency XML element into an immutable Concurrency value. Parse reads the first
 * seats, export and count descendants and maps the words through the two static lookup tables. It
 * then passes the results to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace FenvaRia.Core.Licensing.Common.Models {
  public sealed class Concurrency {
    /// <summary>Key = Word in XML, Value = Bit flag/enum of count trigger</summary> 
    private static readonly Dictionary<string, CountTrigger> CountTriggerLookup =
      new Dictionary<string, CountTrigger> {
        {"login", CountTrigger.Login},
        {"process", CountTrigger.Process},
        {"station", CountTrigger.Station}
      };

    /// <summary>Key = Word in XML, Value = Bit flag/enum of export</summary> 
    private static readonly Dictionary<string, Exports> ExportFlagsLookup =
      new Dictionary<string, Exports> {
        {"display", Exports.Display},
        {"local", Exports.Local},
        {"network", Exports.Network}
      };

    public int Seats { get; }

    public CountTrigger CountTrigger { get; }

    public Exports Exports { get; }

    public Concurrency(int seats, CountTrigger countTrigger, Exports exports) {
      Seats = seats;
      CountTrigger = countTrigger;
      Exports = exports;
    }

    public static Concurrency Parse(XElement concurrencyNode) {
      // First() throws if any of the three elements is missing.
      var seatsString = concurrencyNode.Descendants("seats").First().Value;
      var exportString = concurrencyNode.Descendants("export").First().Value;
      var countType = concurrencyNode.Descendants("count").First().Value;

      var exportFlags = Exports.None;

      // Export text is split on commas and each part is matched exactly, so "local, network" with
      // a space drops "network". Unknown words are skipped, and if nothing matches the result
      // stays Exports.None.
      foreach (var exportSplit in exportString.Split(',')) {
        if (ExportFlagsLookup.ContainsKey(exportSplit)) {
          exportFlags |= ExportFlagsLookup[exportSplit];
        }
      }

      // An unknown or differently cased count word yields CountTrigger.Undefined instead of
      // throwing.
      var countTrigger = CountTriggerLookup.ContainsKey(countType) ?
        CountTriggerLookup[countType] : CountTrigger.Undefined;

      // Seats of "unlimited" becomes -1. Any other text goes through Convert.ToInt32, which throws
      // on non-numeric text.
      return new Concurrency(
        seatsString == "unlimited" ? -1 : Convert.ToInt32(seatsString),
        countTrigger,
        exportFlags);
    }
  }
}
