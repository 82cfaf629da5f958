/*
 * Lists test estimation types and their shared option elements; every enum here begins at zero,
 * and TestEstimationTestType states it explicitly.
 */
namespace QI4A
{
    /// <summary>
    /// 꿴驕宮밑잚謹
    /// </summary>
    public enum TestEstimationTestType
    {
        OnePopulationNonConformity = 0,
        TwoPopulationNonConformity,
        OnePopulationProportion,
        TwoPopulationProportion,
        OnePopulationDefects,
        TwoPopulationDefects,
        OnePopulationRate,
        TwoPopulationRate,
        OneSampleZTest,
        OneSampleTTest,
        TwoSampleZTest,
        TwoSampleTTest,
        PairedTTest,
        OneVariance,
        TwoVariance
    }

    public enum TestEstimationCommonOptions
    {
        /// <summary>
        /// characteristicItem is 2 here but 3 in ProbabilityDistributionTestingOptionElementType,
        /// and equalVariance is 5 here but 11 in TwoSampleZandTTestOptionElementType.
        /// </summary>
        confidenceLevel,
        hypothesisTestIsChecked,
        characteristicItem,
        characteristicItem2,
        estimationMode,
        equalVariance
    }

    public enum TestEstimationCorrelationAndCovarianceType
    {
        Correlation,
        Covariance
    }
}
