/*
 * Provides one shared read-only list of delimiter strings, holding both the single line-break
 * characters and the platform newline sequence.
 */
using System;
using System.Collections.Generic;

namespace FenvaRia.Licensing.Wizard.ViewModels
{
    public static class StringHelper
    {
        // https://en.wikipedia.org/wiki/List_of_delimiters
        public static IReadOnlyList<string> Separators { get; } = new List<string> { ",", ".", "|", "'", ";", " ", "\t", "\n", "\r", Environment.NewLine, "'" };
    }
}
