/*
 * Mirrors the engine's JSON for a crossed ANOVA Gage R&R study, which the example program reads
 * from a file and hands to the report helper together with the operator and trial counts and the
 * gage options. GageRNR lists seven variance components, each with Variance, VariacePercentage and
 * StandardDeviation. Two ANOVA tables follow, one with the part-by-operator interaction row and
 * one without it. Every component and row has its own class even where shapes match, so each JSON
 * object binds to one type. Property names, spelling included, are the JSON member names, so
 * renaming one stops it from being filled.
 */
namespace QIEngineWrapper.Models
{
    /// <summary>
    /// Crossed ANOVA Gage R&R result of the statistics engine, filled from its JSON by
    /// Newtonsoft.Json. Values stay text as the engine writes them.
    /// </summary>
    public class GageRNRAnovaCrossedOutputContents
    {
        public GageRNRAnovaCrossedOutputGageRNR GageRNR { get; set; }
        public GageRNRAnovaCrossedOutputTableWithInteraction TableWithInteraction { get; set; }
        public GageRNRAnovaCrossedOutputTableWithoutInteraction TableWithoutInteraction { get; set; }
    }

    public class GageRNRAnovaCrossedOutputGageRNR
    {
        /// <summary>
        /// In the standard crossed decomposition, TotalGageRNR is Repeatability plus
        /// Reproducibility, Reproducibility is Operators plus SamplesCrossOperators, and
        /// TotalVariation adds PartToPart to TotalGageRNR. StandardDeviation is the square root of
        /// Variance, so a variance of 0.04 gives 0.2.
        /// </summary>
        public GageRNRAnovaCrossedOutputTotalGageRNR TotalGageRNR { get; set; }
        public GageRNRAnovaCrossedOutputRepeatability Repeatability { get; set; }
        public GageRNRAnovaCrossedOutputReproducibility Reproducibility { get; set; }
        public GageRNRAnovaCrossedOutputOperators Operators { get; set; }
        public GageRNRAnovaCrossedOutputSamplesCrossOperators SamplesCrossOperators { get; set; }
        public GageRNRAnovaCrossedOutputPartToPart PartToPart { get; set; }
        public GageRNRAnovaCrossedOutputTotalVariation TotalVariation { get; set; }
    }

    public class GageRNRAnovaCrossedOutputTotalGageRNR
    {
        public string Variance { get; set; }
        /// <summary>
        /// The component's variance as a percent of TotalVariation's variance: 0.04 against 0.16
        /// reads 25.
        /// </summary>
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRAnovaCrossedOutputRepeatability
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRAnovaCrossedOutputReproducibility
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRAnovaCrossedOutputOperators
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRAnovaCrossedOutputSamplesCrossOperators
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRAnovaCrossedOutputPartToPart
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRAnovaCrossedOutputTotalVariation
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    /// <summary>
    /// Degrees of freedom add up to Total. With 10 parts, 3 operators and 2 trials, Samples has 9,
    /// Operators 2, SamplesCrossOperators 9·2 = 18 and Repeatability 10·3·(2−1) = 30, which gives
    /// 59 = 60 − 1.
    /// </summary>
    public class GageRNRAnovaCrossedOutputTableWithInteraction
    {
        public GageRNRAnovaCrossedOutputSamples Samples { get; set; }
        public GageRNRAnovaCrossedOutputOperators2 Operators { get; set; }
        public GageRNRAnovaCrossedOutputSamplesCrossOperators2 SamplesCrossOperators { get; set; }
        public GageRNRAnovaCrossedOutputRepeatability2 Repeatability { get; set; }
        public GageRNRAnovaCrossedOutputTotal Total { get; set; }
    }

    public class GageRNRAnovaCrossedOutputSamples
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
        /// <summary>
        /// MeanSquares is SumOfSquares over DegreeOfFreedom, and F divides it by the MeanSquares of
        /// the row it is tested against.
        /// </summary>
        public string MeanSquares { get; set; }
        public string F { get; set; }
        public string P { get; set; }
    }

    public class GageRNRAnovaCrossedOutputOperators2
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
        public string MeanSquares { get; set; }
        public string F { get; set; }
        public string P { get; set; }
    }

    public class GageRNRAnovaCrossedOutputSamplesCrossOperators2
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
        public string MeanSquares { get; set; }
        public string F { get; set; }
        public string P { get; set; }
    }

    /// <summary>
    /// Repeatability rows end at MeanSquares and have no F or P, and Total has only DegreeOfFreedom
    /// and SumOfSquares.
    /// </summary>
    public class GageRNRAnovaCrossedOutputRepeatability2
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
        public string MeanSquares { get; set; }
    }

    public class GageRNRAnovaCrossedOutputTotal
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
    }

    /// <summary>
    /// Without the interaction row, its degrees of freedom and sum of squares join Repeatability.
    /// In the 10·3·2 example Repeatability then has 18 + 30 = 48, so 9 + 2 + 48 still gives 59.
    /// </summary>
    public class GageRNRAnovaCrossedOutputTableWithoutInteraction
    {
        public GageRNRAnovaCrossedOutputSamples2 Samples { get; set; }
        public GageRNRAnovaCrossedOutputOperators3 Operators { get; set; }
        public GageRNRAnovaCrossedOutputRepeatability3 Repeatability { get; set; }
        public GageRNRAnovaCrossedOutputTotal2 Total { get; set; }
    }

    public class GageRNRAnovaCrossedOutputSamples2
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
        public string MeanSquares { get; set; }
        public string F { get; set; }
        public string P { get; set; }
    }

    public class GageRNRAnovaCrossedOutputOperators3
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
        public string MeanSquares { get; set; }
        public string F { get; set; }
        public string P { get; set; }
    }

    public class GageRNRAnovaCrossedOutputRepeatability3
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
        public string MeanSquares { get; set; }
    }

    public class GageRNRAnovaCrossedOutputTotal2
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
    }
}
