namespace QIEngineWrapper.Models
{
    /// <summary>
    /// Input of the engine's one-population mean test. EstimationMode is 1 for two-sided, 2 and 3
    /// for the one-sided tests; ConfidenceLevel is a fraction such as "0.95".
    /// </summary>
    public class TestEstimation1POPMEANInput
    {
        public string HypothesizedMean { get; set; }
        public string KnownStandardDeviation { get; set; }
        public string ConfidenceLevel { get; set; }
        public int EstimationMode { get; set; }
    }
}
