/*
 * Holds the sample figures N, Mean and StandardDeviation, the statistic Z, and two pairs of
 * bounds. RejectRegion and ConfidenceInterval are separate classes of the same shape, so each JSON
 * object binds to its own type, and all values stay strings.
 */
namespace QIEngineWrapper.Models
{
    /// <summary>
    /// Result of the engine's one-population mean test, filled from its JSON by Newtonsoft.Json.
    /// </summary>
    public class TestEstimation1POPMEANOutputContents
    {
        public string N { get; set; }
        public string Mean { get; set; }
        public string StandardDeviation { get; set; }
        public string Z { get; set; }
        public TestEstimation1POPMEANOutputRejectRegion RejectRegion { get; set; }
        public TestEstimation1POPMEANOutputConfidenceInterval ConfidenceInterval { get; set; }
    }

    public class TestEstimation1POPMEANOutputRejectRegion
    {
        public string LowerBound { get; set; }
        public string UpperBound { get; set; }
    }

    public class TestEstimation1POPMEANOutputConfidenceInterval
    {
        public string LowerBound { get; set; }
        public string UpperBound { get; set; }
    }
}
