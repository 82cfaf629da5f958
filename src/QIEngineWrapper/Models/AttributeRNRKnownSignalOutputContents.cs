using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    /// <summary>
    /// Attribute agreement result of the statistics engine against a known standard with signal
    /// detection, filled from its JSON by Newtonsoft.Json. Values stay text as the engine writes
    /// them.
    /// </summary>
    public class AttributeRNRKnownSignalOutputContents
    {
        public AttributeRNRKnownSignalOutputAccuracy Accuracy { get; set; }
        public AttributeRNRKnownSignalOutputAlphaError AlphaError { get; set; }
        public AttributeRNRKnownSignalOutputBetaError BetaError { get; set; }
        public AttributeRNRKnownSignalOutputEachAppraiserVsStandard EachAppraiserVsStandard { get; set; }
        public AttributeRNRKnownSignalOutputSignalDetection SignalDetection { get; set; }
    }

    public class AttributeRNRKnownSignalOutputAccuracy
    {
        public List<AttributeRNRKnownSignalOutputAppraiser> Appraisers { get; set; }
        public AttributeRNRKnownSignalOutputTotal Total { get; set; }
    }

    public class AttributeRNRKnownSignalOutputAppraiser
    {
        public string Name { get; set; }
        public string Count { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// N parts, each judged r times by every appraiser; Value is the mean effectiveness (%).
    /// </summary>
    public class AttributeRNRKnownSignalOutputTotal
    {
        public string N { get; set; }
        public string r { get; set; }
        public string Value { get; set; }
        public string ConfidenceRate { get; set; }
    }

    public class AttributeRNRKnownSignalOutputAlphaError
    {
        public List<AttributeRNRKnownSignalOutputAppraiser2> Appraisers { get; set; }
        public AttributeRNRKnownSignalOutputTotal2 Total { get; set; }
    }

    public class AttributeRNRKnownSignalOutputAppraiser2
    {
        public string Name { get; set; }
        public string Count { get; set; }
        public string Value { get; set; }
    }

    public class AttributeRNRKnownSignalOutputTotal2
    {
        public string Np { get; set; }
    }

    public class AttributeRNRKnownSignalOutputBetaError
    {
        public List<AttributeRNRKnownSignalOutputAppraiser3> Appraisers { get; set; }
        public AttributeRNRKnownSignalOutputTotal3 Total { get; set; }
    }

    public class AttributeRNRKnownSignalOutputAppraiser3
    {
        public string Name { get; set; }
        public string Count { get; set; }
        public string Value { get; set; }
    }

    public class AttributeRNRKnownSignalOutputTotal3
    {
        public string Nq { get; set; }
    }

    public class AttributeRNRKnownSignalOutputEachAppraiserVsStandard
    {
        public AttributeRNRKnownSignalOutputKappaStatistics KappaStatistics { get; set; }
    }

    public class AttributeRNRKnownSignalOutputKappaStatistics
    {
        public AttributeRNRKnownSignalOutputCohen Cohen { get; set; }
    }

    /// <summary>
    /// AppraiserResponseCombinations holds four counts per appraiser (appraiser response against
    /// standard response), in appraiser order.
    /// </summary>
    public class AttributeRNRKnownSignalOutputCohen
    {
        public List<AttributeRNRKnownSignalOutputAppraiserCombination> AppraiserCombinations { get; set; }
        public List<AttributeRNRKnownSignalOutputAppraiserResponseCombination> AppraiserResponseCombinations { get; set; }
    }

    public class AttributeRNRKnownSignalOutputAppraiserCombination
    {
        public string Combination { get; set; }
        public string Kappa { get; set; }
    }

    public class AttributeRNRKnownSignalOutputAppraiserResponseCombination
    {
        public string ObservationCount { get; set; }
    }

    /// <summary>
    /// dLBL and dUBL are the widths of the grey zones at the lower and upper limits.
    /// </summary>
    public class AttributeRNRKnownSignalOutputSignalDetection
    {
        public string dLBL { get; set; }
        public string dUBL { get; set; }
        public string StDev { get; set; }
        public string RnRPercentage { get; set; }
        public string PTRPercentage { get; set; }
    }
}
