/*
 * Enumerates 45 engine kinds numbered 0 to 44 in declared order, starting from the explicit
 * NormalTest = 0.
 */
using System;

namespace QI4A
{
    #region Enum Definition
    /// <summary>
    /// Members that share one line still count one each, so ControlChartC is 8 and ControlChartXrm
    /// is 14, and inserting any member earlier shifts every later value.
    /// </summary>
    public enum QI4AEngineType
    {
        NormalTest = 0,
        GageRnRStudyAnova,
        GageRnRStudyXbarAndR,
        GageRnRStudyNestedAnova,
        ProcessCapabilityNormal, //Normal캔에 log목 boxcox
        AttributeRnrKnownAttributeKnownVariable,
        AttributeRnrKnownAttributeUnknownVariable,
        AttributeRnrUnknownAttribute,
        ControlChartC, ControlChartNP, ControlChartP, ControlChartU, ControlChartXbarR, ControlChartXbars, ControlChartXrm,
        DisplayDescriptiveStatistics, // 꿴暠路景貫녑
        RandomData, DistTest, ProbabilityDistribution,
        BoxCoxTransformation, //꿴暠틈瞳긱阿
        /// <summary>
        /// The test estimation block runs from 20 to 37 and does not follow TestEstimationTestType
        /// order, where OnePopulationNonConformity is 0.
        /// </summary>
        TestEstimation1Pop1MeanZTest,
        TestEstimation1Pop1MeanTTest,
        TestEstimation2Pop2MeanZTest,
        TestEstimation2Pop2MeanTTest,
        TestEstimation1Pop2MeanPairedTTest,
        TestEstimation1Pop1Variance,
        TestEstimation2Pop2Variance,
        TestEstimation1PopNonconformity,
        TestEstimation2PopNonconformity, 
        TestEstimation1PopProportion,
        TestEstimation2PopProportion,
        TestEstimation1PopDefects,
        TestEstimation2PopDefects,
        TestEstimation1PopRate,
        TestEstimation2PopRate,
        TestEstimationCorrelation,
        TestEstimationCovariance,
        TestEstimationLinearRegression, 
        /// <summary>
        /// These members take the final values 38 to 44, ending with ReliabilityType2.
        /// </summary>
        GageVariationLinearityAndBias,
        GageVariationBias,
        GageVariationRange,
        ReliabilitySampleSize,
        ReliabilityComplete,
        ReliabilityType1,
        ReliabilityType2
    }
    #endregion
}
