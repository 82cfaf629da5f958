/*
 * Mirrors the engine's JSON for a nested ANOVA Gage R&R study, in which each part is measured by
 * one operator only. GageRNR lists five variance components and lacks the Operators and
 * SamplesCrossOperators rows of the crossed result. Table holds a single ANOVA table whose
 * SamplesOnOperators row stands for parts nested within operators. Each component and row has its
 * own class, so each JSON object binds to one type, and property names must match the JSON members
 * for the properties to be filled.
 */
namespace QIEngineWrapper.Models
{
    /// <summary>
    /// Nested ANOVA Gage R&R result of the statistics engine, filled from its JSON by
    /// Newtonsoft.Json. Values stay text as the engine writes them.
    /// </summary>
    public class GageRNRAnovaNestedOutputContents
    {
        public GageRNRAnovaNestedOutputGageRNR GageRNR { get; set; }
        public GageRNRAnovaNestedOutputTable Table { get; set; }
    }

    public class GageRNRAnovaNestedOutputGageRNR
    {
        /// <summary>
        /// TotalVariation combines TotalGageRNR and PartToPart, and each VariacePercentage is that
        /// component's variance as a percent of TotalVariation's variance.
        /// </summary>
        public GageRNRAnovaNestedOutputTotalGageRNR TotalGageRNR { get; set; }
        public GageRNRAnovaNestedOutputRepeatability Repeatability { get; set; }
        public GageRNRAnovaNestedOutputReproducibility Reproducibility { get; set; }
        public GageRNRAnovaNestedOutputPartToPart PartToPart { get; set; }
        public GageRNRAnovaNestedOutputTotalVariation TotalVariation { get; set; }
    }

    public class GageRNRAnovaNestedOutputTotalGageRNR
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRAnovaNestedOutputRepeatability
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRAnovaNestedOutputReproducibility
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRAnovaNestedOutputPartToPart
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRAnovaNestedOutputTotalVariation
    {
        public string Variance { get; set; }
        public string VariacePercentage { get; set; }
        public string StandardDeviation { get; set; }
    }

    public class GageRNRAnovaNestedOutputTable
    {
        /// <summary>
        /// Degrees of freedom add up to Total. With 3 operators, 5 parts each and 2 trials,
        /// Operators has 2, SamplesOnOperators 3·(5−1) = 12 and Repeatability 15·(2−1) = 15, which
        /// gives 29 = 30 − 1.
        /// </summary>
        public GageRNRAnovaNestedOutputOperators Operators { get; set; }
        public GageRNRAnovaNestedOutputSamplesOnOperators SamplesOnOperators { get; set; }
        public GageRNRAnovaNestedOutputRepeatability2 Repeatability { get; set; }
        public GageRNRAnovaNestedOutputTotal Total { get; set; }
    }

    public class GageRNRAnovaNestedOutputOperators
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
        public string MeanSquares { get; set; }
        public string F { get; set; }
        public string P { get; set; }
    }

    public class GageRNRAnovaNestedOutputSamplesOnOperators
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
        public string MeanSquares { get; set; }
        public string F { get; set; }
        public string P { get; set; }
    }

    /// <summary>
    /// As in the crossed tables, Repeatability ends at MeanSquares with no F or P, and Total has
    /// only DegreeOfFreedom and SumOfSquares.
    /// </summary>
    public class GageRNRAnovaNestedOutputRepeatability2
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
        public string MeanSquares { get; set; }
    }

    public class GageRNRAnovaNestedOutputTotal
    {
        public string DegreeOfFreedom { get; set; }
        public string SumOfSquares { get; set; }
    }
}
