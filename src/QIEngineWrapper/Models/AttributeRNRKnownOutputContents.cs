/*
 * Mirrors the engine's JSON for an attribute agreement study judged against a known standard.
 * Accuracy, AlphaError and BetaError each pair a per-appraiser list with a total, and
 * EachAppraiserVsStandard holds Cohen kappa rows plus the response counts behind them. Every
 * section has its own numbered classes, such as Appraiser2 and Total2, even where the shape
 * repeats, so each JSON object binds to exactly one type and one section can change without
 * touching another. Property names are the JSON member names, so renaming one stops it from being
 * filled, and a member missing from the JSON leaves its property null.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    /// <summary>
    /// Attribute agreement result of the statistics engine against a known standard, filled from
    /// its JSON by Newtonsoft.Json. Values stay text as the engine writes them.
    /// </summary>
    public class AttributeRNRKnownOutputContents
    {
        public AttributeRNRKnownOutputAccuracy Accuracy { get; set; }
        public AttributeRNRKnownOutputAlphaError AlphaError { get; set; }
        public AttributeRNRKnownOutputBetaError BetaError { get; set; }
        public AttributeRNRKnownOutputEachAppraiserVsStandard EachAppraiserVsStandard { get; set; }
    }

    public class AttributeRNRKnownOutputAccuracy
    {
        /// <summary>
        /// One entry per appraiser, in the order the engine lists them; Count and Value are
        /// strings, so a reader parses them before any arithmetic.
        /// </summary>
        public List<AttributeRNRKnownOutputAppraiser> Appraisers { get; set; }
        public AttributeRNRKnownOutputTotal Total { get; set; }
    }

    public class AttributeRNRKnownOutputAppraiser
    {
        public string Name { get; set; }
        public string Count { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// N parts, each judged r times by every appraiser; Value is the mean effectiveness (%).
    /// </summary>
    public class AttributeRNRKnownOutputTotal
    {
        public string N { get; set; }
        public string r { get; set; }
        public string Value { get; set; }
        public string ConfidenceRate { get; set; }
    }

    public class AttributeRNRKnownOutputAlphaError
    {
        public List<AttributeRNRKnownOutputAppraiser2> Appraisers { get; set; }
        public AttributeRNRKnownOutputTotal2 Total { get; set; }
    }

    public class AttributeRNRKnownOutputAppraiser2
    {
        public string Name { get; set; }
        public string Count { get; set; }
        public string Value { get; set; }
    }

    public class AttributeRNRKnownOutputTotal2
    {
        /// <summary>
        /// This total carries only Np, unlike the accuracy total with its four members.
        /// </summary>
        public string Np { get; set; }
    }

    public class AttributeRNRKnownOutputBetaError
    {
        public List<AttributeRNRKnownOutputAppraiser3> Appraisers { get; set; }
        public AttributeRNRKnownOutputTotal3 Total { get; set; }
    }

    public class AttributeRNRKnownOutputAppraiser3
    {
        public string Name { get; set; }
        public string Count { get; set; }
        public string Value { get; set; }
    }

    public class AttributeRNRKnownOutputTotal3
    {
        public string Nq { get; set; }
    }

    public class AttributeRNRKnownOutputEachAppraiserVsStandard
    {
        public AttributeRNRKnownOutputKappaStatistics KappaStatistics { get; set; }
    }

    public class AttributeRNRKnownOutputKappaStatistics
    {
        public AttributeRNRKnownOutputCohen Cohen { get; set; }
    }

    /// <summary>
    /// AppraiserResponseCombinations holds four counts per appraiser (appraiser response against
    /// standard response), in appraiser order.
    /// </summary>
    public class AttributeRNRKnownOutputCohen
    {
        public List<AttributeRNRKnownOutputAppraiserCombination> AppraiserCombinations { get; set; }
        /// <summary>
        /// With three appraisers this list has 12 entries: entries 0 to 3 belong to the first
        /// appraiser, 4 to 7 to the second and 8 to 11 to the third, so appraiser i starts at index
        /// 4·i.
        /// </summary>
        public List<AttributeRNRKnownOutputAppraiserResponseCombination> AppraiserResponseCombinations { get; set; }
    }

    public class AttributeRNRKnownOutputAppraiserCombination
    {
        public string Combination { get; set; }
        public string Kappa { get; set; }
    }

    public class AttributeRNRKnownOutputAppraiserResponseCombination
    {
        public string ObservationCount { get; set; }
    }
}
