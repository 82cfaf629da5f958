/*
 * Mirrors the engine's JSON for an attribute agreement study without a known standard, split into
 * four views: agreement within each appraiser, agreement between appraisers, repeatability and
 * reproducibility. The within and between views each carry a response-agreement part, with
 * inspected and matched counts, a percent and its interval, and a Fleiss kappa part with one row
 * per response value. The within view nests these per appraiser, while the between view holds a
 * single agreement row and one kappa list for all appraisers together. Numbered classes such as
 * Response2 to Response4 keep each JSON object bound to its own type.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    /// <summary>
    /// Attribute agreement result of the statistics engine with no known standard, filled from its
    /// JSON by Newtonsoft.Json. Values stay text as the engine writes them.
    /// </summary>
    public class AttributeRNRUnknownOutputContents
    {
        public AttributeRNRUnknownOutputWithinAppraisers WithinAppraisers { get; set; }
        public AttributeRNRUnknownOutputBetweenAppraisers BetweenAppraisers { get; set; }
        public AttributeRNRUnknownOutputRepeatability Repeatability { get; set; }
        public AttributeRNRUnknownOutputReproducibility Reproducibility { get; set; }
    }

    public class AttributeRNRUnknownOutputWithinAppraisers
    {
        public AttributeRNRUnknownOutputResponseAgreement ResponseAgreement { get; set; }
        public AttributeRNRUnknownOutputKappaStatistics KappaStatistics { get; set; }
    }

    public class AttributeRNRUnknownOutputResponseAgreement
    {
        /// <summary>
        /// One row per appraiser; Percent relates Matched to Inspected, so 8 matched out of 10
        /// inspected reads 80.
        /// </summary>
        public List<AttributeRNRUnknownOutputAppraiser2> Appraisers { get; set; }
    }

    /// <summary>
    /// CILB and CIUB are the bounds of the 95% confidence interval of Percent.
    /// </summary>
    public class AttributeRNRUnknownOutputAppraiser2
    {
        public string Name { get; set; }
        public string Inspected { get; set; }
        public string Matched { get; set; }
        public string Percent { get; set; }
        public string CILB { get; set; }
        public string CIUB { get; set; }
    }

    public class AttributeRNRUnknownOutputKappaStatistics
    {
        public AttributeRNRUnknownOutputFleiss Fleiss { get; set; }
    }

    public class AttributeRNRUnknownOutputFleiss
    {
        public List<AttributeRNRUnknownOutputAppraiser3> Appraisers { get; set; }
    }

    public class AttributeRNRUnknownOutputAppraiser3
    {
        public string Name { get; set; }
        /// <summary>
        /// One row per response value this appraiser gave, each with its own Kappa, SEKappa, Z and
        /// P.
        /// </summary>
        public List<AttributeRNRUnknownOutputResponse> Response { get; set; }
    }

    public class AttributeRNRUnknownOutputResponse
    {
        public string ResponseValue { get; set; }
        public string Kappa { get; set; }
        public string SEKappa { get; set; }
        public string Z { get; set; }
        public string P { get; set; }
    }

    public class AttributeRNRUnknownOutputBetweenAppraisers
    {
        /// <summary>
        /// A single object rather than a per-appraiser list, because it covers all appraisers
        /// together.
        /// </summary>
        public AttributeRNRUnknownOutputResponseAgreement2 ResponseAgreement { get; set; }
        public AttributeRNRUnknownOutputKappaStatistics2 KappaStatistics { get; set; }
    }

    public class AttributeRNRUnknownOutputResponseAgreement2
    {
        public string Inspected { get; set; }
        public string Matched { get; set; }
        public string Percent { get; set; }
        public string CILB { get; set; }
        public string CIUB { get; set; }
    }

    public class AttributeRNRUnknownOutputKappaStatistics2
    {
        public AttributeRNRUnknownOutputFleiss2 Fleiss { get; set; }
    }

    public class AttributeRNRUnknownOutputFleiss2
    {
        public List<AttributeRNRUnknownOutputResponse4> Response { get; set; }
    }

    public class AttributeRNRUnknownOutputResponse4
    {
        public string ResponseValue { get; set; }
        public string Kappa { get; set; }
        public string SEKappa { get; set; }
        public string Z { get; set; }
        public string P { get; set; }
    }

    /// <summary>
    /// Total is the share (%) of parts on which each appraiser agreed with themselves.
    /// </summary>
    public class AttributeRNRUnknownOutputRepeatability
    {
        public List<AttributeRNRUnknownOutputAppraiser> Appraisers { get; set; }
        /// <summary>
        /// Total is a single string beside the per-appraiser rows, not an object like the totals of
        /// the other sections.
        /// </summary>
        public string Total { get; set; }
    }

    public class AttributeRNRUnknownOutputAppraiser
    {
        public string Name { get; set; }
        /// <summary>
        /// The values across one appraiser's response rows are shares of the same consistent
        /// judgements, so they sum to about 100. With 6 consistent judgements, 4 of one response
        /// and 2 of another read about 66.7 and 33.3.
        /// </summary>
        public List<AttributeRNRUnknownOutputResponse2> Response { get; set; }
    }

    /// <summary>
    /// Value is the share (%) of this appraiser's consistent judgements that gave ResponseValue.
    /// </summary>
    public class AttributeRNRUnknownOutputResponse2
    {
        public string ResponseValue { get; set; }
        public string Value { get; set; }
    }

    public class AttributeRNRUnknownOutputReproducibility
    {
        /// <summary>
        /// Rows have the same shape as the repeatability ones but cover the study as a whole, with
        /// Total beside them as a plain string.
        /// </summary>
        public List<AttributeRNRUnknownOutputResponse3> Response { get; set; }
        public string Total { get; set; }
    }

    public class AttributeRNRUnknownOutputResponse3
    {
        public string ResponseValue { get; set; }
        public string Value { get; set; }
    }
}
