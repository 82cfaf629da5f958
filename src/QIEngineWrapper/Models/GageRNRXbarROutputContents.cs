/*
 * Mirrors the engine's JSON for an average-and-range Gage R&R study. GageRNR lists five variance
 * components, and Variables holds the intermediate values the estimate is built from. Each
 * component has its own class of Variance, VariacePercentage and StandardDeviation strings, so
 * each JSON object binds to one type, and property names must match the JSON members for the
 * properties to be filled.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    /// <summary>
    /// Average-and-range Gage R&R result of the statistics engine, filled from its JSON by
    /// Newtonsoft.Json. Values stay text as the engine writes them.
    /// </summary>
    public class GageRNRXbarROutputContents
    {
        public GageRNRXbarROutputGageRNR GageRNR { get; set; }
        public GageRNRXbarROutputVariables Variables { get; set; }
    }

    public class GageRNRXbarROutputGageRNR
    {
        public GageRNRXbarROutputTotalGageRNR TotalGageRNR { get; set; }
        public GageRNRXbarROutputRepeatability Repeatability { get; set; }
        public GageRNRXbarROutputReproducibility Reproducibility { get; set; }
        /// <summary>
        /// TotalVariation combines TotalGageRNR with PartToPart, and StandardDeviation is the
        /// square root of Variance.
        /// </summary>
        public GageRNRXbarROutputPartToPart PartToPart { get; set; }
        public GageRNRXbarROutputTotalVariation TotalVariation { get; set; }
    }

    public class GageRNRXbarROutputTotalGageRNR
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRXbarROutputRepeatability
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRXbarROutputReproducibility
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRXbarROutputPartToPart
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRXbarROutputTotalVariation
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    /// <summary>
    /// K1 to K3 list the engine's constants, one entry each; the report shows the last one.
    /// </summary>
    public class GageRNRXbarROutputVariables
    {
        public string RbarMean { get; set; }
        public string XbarDiff { get; set; }
        public string Rp { get; set; }
        /// <summary>
        /// Each list must arrive as a JSON array of objects, each with a Value member; a bare array
        /// of numbers does not bind to these element classes. Taking the last entry of an empty
        /// list fails, and a list missing from the JSON is null.
        /// </summary>
        public List<GageRNRXbarROutputK1> K1 { get; set; }
        public List<GageRNRXbarROutputK2> K2 { get; set; }
        public List<GageRNRXbarROutputK3> K3 { get; set; }
    }

    public class GageRNRXbarROutputK1
    {
        public string Value { get; set; }
    }

    public class GageRNRXbarROutputK2
    {
        public string Value { get; set; }
    }

    public class GageRNRXbarROutputK3
    {
        public string Value { get; set; }
    }
}
