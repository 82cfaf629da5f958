/*
 * Gathers nineteen enums for engine functions, distributions, gage studies, charts, sample sizes
 * and option elements. Only leading members carry explicit zeros, so each member's number is its
 * declared position, and a name repeated in another enum often holds a different number. A cast
 * between two of these enums, or to a same-named enum elsewhere, maps by position rather than by
 * name, and reordering or inserting members shifts every later value.
 */
namespace QI4A
{
    /// <summary>
    /// ㎸뱁잚謹
    /// </summary>
    public enum EngineFunctionType
    {
        /// <summary>
        /// Twenty-nine members valued 0 to 28; Max is 23 with five members after it, so it does not
        /// bound the range.
        /// </summary>
        GageRnRStudy = 0,
        GageRnRStudyANOVA,
        GageBias,
        /// <summary>
        /// 椭던뵎경
        /// </summary>
        GageLinearityAndBias,
        GageRange,
        AttributeAgreementAnalysis,
        DisplayDescriptiveStatistics,
        /// <summary>
        /// 竊깆맩띲젙=竊
        /// </summary>
        LinearRegressionChart,
        ProbabilityDistributionTestingChart,
        /// <summary>
        /// 뫀궗횯클몭년
        /// </summary>
        ReliabilitySampleSize,
        SampleSize,
        TestEstimationOnePopulationAttribute,
        TestEstimationOnePopulationDefectsAndRate,
        TestEstimationOneVariance,
        TestEstimationPairedTtest,
        TestEstimationTwoPopulationAttribute,
        TestEstimationTwoPopulationDefectsAndRate,
        TestEstimationTwoVariance,
        QbtBoxPlot,
        CorrelationAndCovariance,
        TestEstimationOnePopulationZAndTtest,
        QbtChart,
        GraphSummary,
        Max,
        Pareto,
        ControlChart,
        DistributionTestNormal,
        BoxCoxTransform,
        ReliabilityAnalysis
    }
    /// <summary>
    /// 륜똑롸땍잚謹
    /// </summary>
    public enum ProbabilityDistributionType
    {
        /// <summary>
        /// Uses the same names as RandomDataType in a different order: Gamma is 6 here but 2 there,
        /// and Exponential is 2 here but 4 there.
        /// </summary>
        Uniform = 0,
        Normal,
        Exponential,
        Lognormal,
        Triangular,
        Weibull,
        Gamma,
    }
    /// <summary>
    /// 얜변鑒잚謹
    /// </summary>
    public enum AttributAnalysisType
    {
        effectivenessPmissBetaPfaAlpha,
        RnR
    }

    /// <summary>
    /// MSA뒈couplebackMother잚謹
    /// </summary>
    public enum MsaWizardEngineType
    {
        /// <summary>
        /// The three attribute members take values 3 to 5 here but 5 to 7 in QI4AEngineType, so
        /// they differ by two for the same names.
        /// </summary>
        MeasurementXBarR,
        MeasurementANOVA,
        MeasurementNestedANOVA,
        AttributeRnrKnownAttributeKnownVariable,
        AttributeRnrKnownAttributeUnknownVariable,
        AttributeRnrUnknownAttribute,
    }

    /// <summary>
    /// TheToolbox景객륒뵀綱匡숭
    /// </summary>
    public enum HelpDocumentKeyType
    {
        /// <summary>
        /// The first five members match QbtChartType in both name and value, 0 to 4. None comes
        /// last at 32, so an unset HelpDocumentKeyType is Histogram, not None.
        /// </summary>
        Histogram,BoxPlot,ScatterPlot,BarChart,PieChart,GageRnRStudyXbarRWin,GageRnRStudyANOVAWin,
        AttributeAgreementAnalysisEffectivenessWin,AttributeAgreementAnalysisSignalWin,
        ControlChartXbarRWin,ControlChartXbarSWin,ControlChartXRmWin,
        ControlChartCWin,ControlChartNPWin,ControlChartPWin,ControlChartLaneyPWin,
        ControlChartUWin,ControlChartLaneyUWin,CorrelationWin,CovarianceWin,
        TestEstimationOnePopulationZtestWin,TestEstimationOnePopulationTtestWin,
        TestEstimationTwoPopulationZtestWin,TestEstimationTwoPopulationTtestWin,
        TestEstimationOnePopulationNPWin,TestEstimationOnePopulationPWin,
        TestEstimationTwoPopulationNPWin,TestEstimationTwoPopulationPWin,
        TestEstimationOnePopulationCWin,TestEstimationTwoPopulationCWin,
        TestEstimationOnePopulationUWin,TestEstimationTwoPopulationUWin,None
    }

    /// <summary>
    /// 景매斂昑잚謹
    /// </summary>
    public enum GageStudyType
    {
        /// <summary>
        /// nonDestructiveANOVA, at zero, is the value of an unset GageStudyType.
        /// </summary>
        nonDestructiveANOVA, // 렷팟뻣갛륜밌昑
        nonDestructiveXbarAndR, //렷팟뻣갛륜밌昑
        destructiveANOVA //켚틱뻣갛륜밌昑
    }

    /// <summary>
    /// 옙暠라땍
    /// </summary>
    public enum QbtChartType
    {
        Histogram,
        BoxPlot,
        ScatterPlot,
        BarChart,
        PieChart,
    }

    public enum QbtChartOptionElementType
    {
        titleText,
        horizontalAxisTitleText,
        verticalAxisTitleText,
        displayedOnOneScreenChecked
    }

    /// <summary>
    /// 珂段넋걍景貫
    /// </summary>
    public enum SampleSizeType
    {
        /// <summary>
        /// Values run 0 to 3 from the explicit zero on the first member.
        /// </summary>
        P1 = 0,
        P2,
        T,
        Z
    }

    /// <summary>
    /// 珂段넋걍景貫계눗왯쌘듐地袈
    /// </summary>
    public enum SampleSizeOptionElementType
    {
        tailMode,
        confidenceLevel,
        statisticalPower,
        option1,
        option2
    }

    public enum ReliabilitySampleSizeOptionElementType
    {
        confidenceLevel,
        requiredReliability
    }

    public enum GageLinearityAndBiasOptionElementType
    {
        /// <summary>
        /// GageBiasOptionElementType repeats these first four names at the same values 0 to 3, but
        /// GageRangeOptionElementType puts studyVariation at 1 instead of 4.
        /// </summary>
        tolerance,
        standardValue,
        estimatingRepeatabilityMode,
        confidenceLevel,
        studyVariation,
        managementStandardDeviation
    }

    public enum GageBiasOptionElementType
    {
        tolerance,
        standardValue,
        estimatingRepeatabilityMode,
        confidenceLevel
    }

    public enum GageRangeOptionElementType
    {
        tolerance,
        studyVariation
    }

    public enum ProbabilityDistributionTestingOptionElementType
    {
        /// <summary>
        /// inputTypeIndex is 0 here and in CapabilityAnalysisNormalElementType, but
        /// characteristicItem is 3 here and 9 there.
        /// </summary>
        inputTypeIndex,
        confidenceLevel,
        probabilityEstimatedMethod,
        characteristicItem
    }

    /// <summary>
    /// CapabilityAnalysisNormal景貫잚謹
    /// </summary>
    public enum CapabilityAnalysisType
    {
        /// <summary>
        /// Normal is the explicit zero, so an unset CapabilityAnalysisType is Normal.
        /// </summary>
        Normal = 0,
        NonNormal,
    }

    /// <summary>
    /// AttributAnalysis
    /// </summary>
    public enum AttributAnalysisMSAType
    {
        /// <summary>
        /// 綱暠朞桿샀，input뒤寧，input呵겨
        /// </summary>
        AttributeStandardKnown, 
        /// <summary>
        /// 綱暠灌朞桿，input뒤寧，input呵겨
        /// </summary>
        AttributeStandardUnKnown, 
    }


    public enum GraphBarChartOptionElementType
    {
        /// <summary>
        /// titleText is 0 here, in GraphPieChartOptionType and in QbtChartOptionElementType.
        /// </summary>
        titleText,
        isVertical,
    }


    /// <summary>
    /// 麟澗暠땍係숭
    /// </summary>
    public enum GraphPieChartOptionType
    {
        titleText,
        pieDisplayMode,
        showContent,
    }

}
