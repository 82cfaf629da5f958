/*
 * Holds settings for many statistical analyses as a tree of classes that have only properties,
 * with no methods, constructors or shared state. Area classes such as BasicStatistics,
 * ControlChart, GageStudy, TestingAndEstimation and Startup group per-analysis classes. Those
 * classes in turn hold small leaf wrappers: Option carries text, IntegerOption an int,
 * OptionNameValue a name and text pair, OptionClass text with a default and a check flag, and
 * IsCheckedOption a nullable flag. Many analyses reuse one options type, so a member added to that
 * type appears under each of them. Every property is an auto-property with no initializer, so
 * nested objects stay null until assigned and readers must check each level before reading through
 * it.
 */
using System;

namespace CommonQILibrary.Models
{
    /// <summary>
    /// Leaf wrapper for a single text setting. Numeric settings such as confidence levels and
    /// sample counts are also kept in this text form, so each reader parses Value itself and must
    /// handle text that is not a number.
    /// </summary>
    public class Option
    {
        public string Value { set; get; }
    }

    /// <summary>
    /// Leaf wrapper for an int setting, used mostly for selected indices and modes. Value is a
    /// non-nullable int, so a value that was never set reads as 0 and cannot be told apart from an
    /// explicit 0.
    /// </summary>
    public class IntegerOption
    {
        public int Value { set; get; }
    }

    // Basic Statistics
    public class BasicStatistics
    {
        /// <summary>
        /// Each of the five sections is a separate object that starts null. For example, reading
        /// NormalityTest.Variable.Value needs both NormalityTest and Variable to be assigned first.
        /// </summary>
        public DisplayDescriptiveStatisticsOptions DisplayDescriptiveStatisticsOptions { get; set; }
        public NormalityTest NormalityTest { get; set; }
        /// <summary>
        /// The property is named RandomData while its type is RandomDataDistribution, so anything
        /// that reaches it by member name must use RandomData.
        /// </summary>
        public RandomDataDistribution RandomData { get; set; }
        public ProbabilityDistribution ProbabilityDistribution { get; set; }
        public ProbabilityDistributionTesting ProbabilityDistributionTesting { get; set; }
    }

    //  Basic Statistics::Display Descriptive Statistics
    public class DisplayDescriptiveStatisticsOptions
    {
        /// <summary>
        /// There is one entry per statistic, 24 in all, and no list form. Adding a statistic
        /// therefore means adding a property here, and code that walks the entries must name each
        /// one.
        /// </summary>
        public OptionIsCheckedDefaultValue TotalCount { get; set; }
        public OptionIsCheckedDefaultValue Mean { get; set; }
        public OptionIsCheckedDefaultValue TrimmedMean { get; set; }
        public OptionIsCheckedDefaultValue SampleStandardDeviation { get; set; }
        public OptionIsCheckedDefaultValue PopulationStandardDeviation { get; set; }
        public OptionIsCheckedDefaultValue StandardError { get; set; }
        public OptionIsCheckedDefaultValue SampleVariance { get; set; }
        public OptionIsCheckedDefaultValue PopulationVariance { get; set; }
        public OptionIsCheckedDefaultValue MinimumValue { get; set; }
        public OptionIsCheckedDefaultValue MaximumValue { get; set; }
        public OptionIsCheckedDefaultValue Range { get; set; }
        public OptionIsCheckedDefaultValue CoeffcientOfvariation { get; set; }
        public OptionIsCheckedDefaultValue Q1 { get; set; }
        public OptionIsCheckedDefaultValue Q2 { get; set; }
        public OptionIsCheckedDefaultValue Q3 { get; set; }
        public OptionIsCheckedDefaultValue RelativeVariance { get; set; }
        public OptionIsCheckedDefaultValue Iqr { get; set; }
        public OptionIsCheckedDefaultValue Mssd { get; set; }
        public OptionIsCheckedDefaultValue Skewness { get; set; }
        public OptionIsCheckedDefaultValue Kurtosis { get; set; }
        public OptionIsCheckedDefaultValue Mode { get; set; }
        public OptionIsCheckedDefaultValue NForMode { get; set; }
        public OptionIsCheckedDefaultValue SumOfSquares { get; set; }
        public OptionIsCheckedDefaultValue DeviationSumOfSquares { get; set; }
    }

    //  Basic Statistics::Normality Test
    public class NormalityTest
    {
        /// <summary>
        /// Both settings are plain text. Nothing here ties Variable to any particular data.
        /// </summary>
        public Option Variable { get; set; }
        public Option Title { get; set; }
    }

    // Probability Distribution
    public class ProbabilityDistribution
    {
        /// <summary>
        /// All seven distributions share ProbabilityDistributionOption, so a field added to that
        /// type appears under Uniform, Normal and the other five alike.
        /// </summary>
        public ProbabilityDistributionOption Uniform { get; set; }
        public ProbabilityDistributionOption Normal { get; set; }
        public ProbabilityDistributionOption Exponential { get; set; }
        public ProbabilityDistributionOption Lognormal { get; set; }
        public ProbabilityDistributionOption Triangular { get; set; }
        public ProbabilityDistributionOption Weibull { get; set; }
        public ProbabilityDistributionOption Gamma { get; set; }
    }

    /// <summary>
    /// Differs from RandomDataDistributionOption in two ways: it adds ProbabilityCalculationMode,
    /// and it keeps the decimal setting as text in DecimalPlace rather than as an int in
    /// DecimalPoint. Code that moves values between the two types must convert.
    /// </summary>
    public class ProbabilityDistributionOption
    {
        /// <summary>
        /// InputTypeIndex and InputTypeCount are plain ints with no range check here. An index at
        /// or above InputTypeCount is stored as given, and both read 0 when unset.
        /// </summary>
        public IntegerOption InputTypeIndex { get; set; }
        public IntegerOption InputTypeCount { get; set; }
        public IntegerOption ProbabilityCalculationMode { get; set; }
        /// <summary>
        /// Each of the three slots carries its own Name next to its text Value, so the slot records
        /// a label and a value together.
        /// </summary>
        public OptionNameValue Option1 { get; set; }
        public OptionNameValue Option2 { get; set; }
        public OptionNameValue Option3 { get; set; }
        public Option DecimalPlace { get; set; }
    }

    /// <summary>
    /// Lists the same seven distributions, under the same property names, as
    /// ProbabilityDistribution. It uses the options type whose decimal setting is an int.
    /// </summary>
    public class RandomDataDistribution
    {
        public RandomDataDistributionOption Uniform { get; set; }
        public RandomDataDistributionOption Normal { get; set; }
        public RandomDataDistributionOption Exponential { get; set; }
        public RandomDataDistributionOption Lognormal { get; set; }
        public RandomDataDistributionOption Triangular { get; set; }
        public RandomDataDistributionOption Weibull { get; set; }
        public RandomDataDistributionOption Gamma { get; set; }
    }

    public class RandomDataDistributionOption
    {
        public IntegerOption InputTypeIndex { get; set; }
        public IntegerOption InputTypeCount { get; set; }
        public OptionNameValue Option1 { get; set; }
        public OptionNameValue Option2 { get; set; }
        public OptionNameValue Option3 { get; set; }
        /// <summary>
        /// Because this is an IntegerOption, an unset value reads as 0. The matching DecimalPlace
        /// in ProbabilityDistributionOption is text and stays null instead.
        /// </summary>
        public IntegerOption DecimalPoint { get; set; }

    }

    /// <summary>
    /// Both members are strings with no initializer, so either one can be null independently of the
    /// other.
    /// </summary>
    public class OptionNameValue
    {
        public string Name { set; get; }
        public string Value { set; get; }
    }


    //  Probability Distribution Testing
    public class ProbabilityDistributionTesting
    {
        /// <summary>
        /// Unlike the distribution option classes, this input type index is held as text in an
        /// Option, so it must be parsed before it can be used as a number.
        /// </summary>
        public Option InputTypeIndex { get; set; }
        /// <summary>
        /// There is one flag-and-default entry per candidate distribution. That makes four here,
        /// against the seven listed for random data and probability.
        /// </summary>
        public OptionIsCheckedDefaultValue Normal { get; set; }
        public OptionIsCheckedDefaultValue Lognormal { get; set; }
        public OptionIsCheckedDefaultValue Exponential { get; set; }
        public OptionIsCheckedDefaultValue Weibull { get; set; }
        public Option ConfidenceLevel { get; set; }
        public Option ProbabilityEstimatedMethod { get; set; }
        public Option CharacteristicItem { get; set; }
    }

    // Capability Analysis
    public class CapabilityAnalysis
    {
        /// <summary>
        /// This area has a single member; Normal splits it into window settings and options.
        /// </summary>
        public Normal Normal { get; set; }
    }

    // Capability Analysis::Normal
    public class Normal
    {
        /// <summary>
        /// The window and the options are separate objects that start null and are assigned
        /// independently.
        /// </summary>
        public NormalWindow NormalWindow { get; set; }
        public NormalOptions NormalOptions { get; set; }
    }

    // Capability Analysis::Normal
    public class NormalOptions
    {
        /// <summary>
        /// Has the same members as SpcWizardOptions, with the same types, except for
        /// ControlChartType, so values can be copied member by member between the two.
        /// </summary>
        public OptionDefaultValue Target { get; set; }
        public OptionDefaultValue K { get; set; }
        /// <summary>
        /// Display and the two standard-deviation modes are ints that default to 0. Target, K,
        /// Title and the UBC entries use OptionDefaultValue.
        /// </summary>
        public IntegerOption Display { get; set; }
        public Option CharacteristicItem { get; set; }
        public OptionDefaultValue Title { get; set; }
        public IntegerOption OverOneStandardDeviationMode { get; set; }
        public IntegerOption EqualToOneStandardDeviationMode { get; set; }
        public OptionDefaultValue UseMovingRangeOfLength { get; set; }
        public OptionDefaultValue UbcForOverall { get; set; }
        public OptionDefaultValue UbcForWithin { get; set; }
    }

    // Capability Analysis::Normal
    public class NormalWindow
    {
        /// <summary>
        /// Here InputTypeIndex and SubGroupSize use OptionDefaultValue, whereas SpcWizardWindow
        /// keeps SubGroupSize as an IntegerOption, so the same setting has different types in the
        /// two windows.
        /// </summary>
        public OptionDefaultValue InputTypeIndex { get; set; }
        public OptionDefaultValue SubGroupSize { get; set; }
        public OptionDefaultValue SingleColumnDatas { get; set; }
        public OptionDefaultValue MultiColumnDatas { get; set; }
        public OptionDefaultValue LowerSpec { get; set; }
        public OptionDefaultValue UpperSpec { get; set; }
        public OptionDefaultValue ColumnDatas { get; set; }
        /// <summary>
        /// The distribution selection is the only member of this window typed as
        /// IntegerOptionDefaultValue.
        /// </summary>
        public IntegerOptionDefaultValue DistributionsComboBoxSelectedIndex { get; set; }
    }

    // SPCWizard
    public class SpcWizard
    {
        public SpcWizardWindow SpcWizardWindow { get; set; }
        public SpcWizardOptions SpcWizardOptions { get; set; }
    }

    // SPCWizard
    public class SpcWizardOptions
    {
        public OptionDefaultValue Target { get; set; }
        public OptionDefaultValue K { get; set; }
        public IntegerOption Display { get; set; }
        /// <summary>
        /// This is the one member SpcWizardOptions has beyond NormalOptions. Being an int, it reads
        /// 0 when unset.
        /// </summary>
        public IntegerOption ControlChartType { get; set; }
        public Option CharacteristicItem { get; set; }
        public OptionDefaultValue Title { get; set; }
        public IntegerOption OverOneStandardDeviationMode { get; set; }
        public IntegerOption EqualToOneStandardDeviationMode { get; set; }
        public OptionDefaultValue UseMovingRangeOfLength { get; set; }
        public OptionDefaultValue UbcForOverall { get; set; }
        public OptionDefaultValue UbcForWithin { get; set; }
    }

    // SPCWizard
    public class SpcWizardWindow
    {
        public OptionDefaultValue InputTypeIndex { get; set; }
        /// <summary>
        /// Both subgroup settings are plain ints here, so 0 is what a reader sees when neither was
        /// set.
        /// </summary>
        public IntegerOption DataSizeBySubgroup { get; set; }
        public IntegerOption SubGroupSize { get; set; }
        public OptionDefaultValue SingleColumnDatas { get; set; }
        public OptionDefaultValue MultiColumnDatas { get; set; }
        public OptionDefaultValue LowerSpec { get; set; }
        public OptionDefaultValue UpperSpec { get; set; }
    }

    // Cause and Effect
    public class CauseAndEffect
    {
        public CaeWindow CaeWindow { get; set; }
        public CaeBranch CaeBranch { get; set; }
    }

    // Cause and Effect
    public class CaeBranch
    {
        /// <summary>
        /// The four levels are fixed properties rather than a list. A fifth level would need a new
        /// property here, and readers name each level explicitly.
        /// </summary>
        public LevelBranch Level1Branch { get; set; }
        public LevelBranch Level2Branch { get; set; }
        public LevelBranch Level3Branch { get; set; }
        public LevelBranch Level4Branch { get; set; }
    }

    // Cause and Effect
    public class LevelBranch
    {
        /// <summary>
        /// Each level holds a single BranchText entry.
        /// </summary>
        public OptionDefaultValue BranchText { get; set; }
    }

    // Cause and Effect
    public class CaeWindow
    {
        /// <summary>
        /// Title and Effect are two separate text entries with no link between them in this class.
        /// </summary>
        public OptionDefaultValue Title { get; set; }
        public OptionDefaultValue Effect { get; set; }
    }

    // Control Chart
    public class ControlChart
    {
        /// <summary>
        /// There are twelve chart types, and each pairs a ChartWindowOptions with an options
        /// object. C, LaneyP, LaneyU, Np, P, R, S and U use ChartOptions4, while Xbar, XbarR, XbarS
        /// and Xrm use ChartOptions8.
        /// </summary>
        public XbarR XbarR { get; set; }
        public XbarS XbarS { get; set; }
        public Xrm Xrm { get; set; }
        public Np Np { get; set; }
        public C C { get; set; }
        public P P { get; set; }
        public LaneyP LaneyP { get; set; }
        public U U { get; set; }
        public LaneyU LaneyU { get; set; }
        public Xbar Xbar { get; set; }
        public R R { get; set; }
        public S S { get; set; }
    }

    // Control ChartControl Chart::C
    public class C
    {
        /// <summary>
        /// Member names carry the chart's name as a prefix, so each chart class names its members
        /// differently even though the types match. Shared code cannot reach the window or options
        /// of every chart through one member name.
        /// </summary>
        public ChartWindowOptions CWindow { get; set; }
        public ChartOptions4 COptions { get; set; }
    }

    // Control ChartControl Chart::C
    public class ChartOptions4
    {
        /// <summary>
        /// Every chart that uses this type gets all four OptionClass slots, together with a
        /// characteristic item and a test type index.
        /// </summary>
        public Option CharacteristicItem { get; set; }
        public OptionDefaultValue TestTypeIndex { get; set; }
        /// <summary>
        /// Each slot holds its current text, a default text and a non-nullable check flag.
        /// </summary>
        public OptionClass Option1 { get; set; }
        public OptionClass Option2 { get; set; }
        public OptionClass Option3 { get; set; }
        public OptionClass Option4 { get; set; }
    }

    // Control ChartControl Chart::C
    public class OptionClass
    {
        /// <summary>
        /// IsChecked is a plain bool, so an unset flag reads false, exactly like an unchecked one.
        /// IsCheckedOption uses bool? instead, where null stays distinct.
        /// </summary>
        public string Value { get; set; }
        public string DefaultValue { get; set; }
        public bool IsChecked { get; set; }
    }

    // Control ChartControl Chart::C
    public class ChartWindowOptions
    {
        /// <summary>
        /// All twelve chart classes share this type, so a field added here appears in every chart's
        /// window settings.
        /// </summary>
        public OptionDefaultValue InputTypeIndex { get; set; }
        public OptionDefaultValue SubGroupSize { get; set; }
        public OptionDefaultValue ColumnDatas { get; set; }
    }

    // Control ChartControl Chart::LaneyP
    public class LaneyP
    {
        /// <summary>
        /// Same shape as C, with member names prefixed by LaneyP.
        /// </summary>
        public ChartWindowOptions LaneyPWindow { get; set; }
        public ChartOptions4 LaneyPOptions { get; set; }
    }

    // Control ChartControl Chart::LaneyU
    public class LaneyU
    {
        public ChartWindowOptions LaneyUWindow { get; set; }
        public ChartOptions4 LaneyUOptions { get; set; }
    }

    // Control ChartControl Chart::Np
    public class Np
    {
        public ChartWindowOptions NpWindow { get; set; }
        public ChartOptions4 NpOptions { get; set; }
    }

    // Control ChartControl Chart::P
    public class P
    {
        public ChartWindowOptions PWindow { get; set; }
        public ChartOptions4 POptions { get; set; }
    }

    // Control ChartControl Chart::R
    public class R
    {
        public ChartWindowOptions RWindow { get; set; }
        public ChartOptions4 ROptions { get; set; }
    }

    // Control ChartControl Chart::S
    public class S
    {
        public ChartWindowOptions SWindow { get; set; }
        public ChartOptions4 SOptions { get; set; }
    }

    // Control ChartControl Chart::U
    public class U
    {
        public ChartWindowOptions UWindow { get; set; }
        public ChartOptions4 UOptions { get; set; }
    }

    // Control ChartControl Chart::Xbar
    public class Xbar
    {
        public ChartWindowOptions XbarWindow { get; set; }
        /// <summary>
        /// Xbar uses ChartOptions8 for its options, while R and S use ChartOptions4.
        /// </summary>
        public ChartOptions8 XbarOptions { get; set; }
    }

    // Control ChartControl Chart::Xbar
    public class ChartOptions8
    {
        /// <summary>
        /// Repeats the six members of ChartOptions4 and adds four more OptionClass slots, an
        /// estimate mode and a UBC flag. The two are unrelated types, so a ChartOptions8 cannot be
        /// passed where a ChartOptions4 is expected.
        /// </summary>
        public Option CharacteristicItem { get; set; }
        public OptionDefaultValue TestTypeIndex { get; set; }
        public OptionClass Option1 { get; set; }
        public OptionClass Option2 { get; set; }
        public OptionClass Option3 { get; set; }
        public OptionClass Option4 { get; set; }
        public OptionClass Option5 { get; set; }
        public OptionClass Option6 { get; set; }
        public OptionClass Option7 { get; set; }
        public OptionClass Option8 { get; set; }
        /// <summary>
        /// The estimate mode uses IntegerOptionDefaultValue. The UBC flag is an IsCheckedOption,
        /// whose nullable IsChecked can be left unset.
        /// </summary>
        public IntegerOptionDefaultValue StandardDeviationEstimateMode { get; set; }
        public IsCheckedOption UseUBCForStandardDeviation { get; set; }
    }

    // Control ChartControl Chart::XbarR
    public class XbarR
    {
        public ChartWindowOptions XbarRWindow { get; set; }
        public ChartOptions8 XbarROptions { get; set; }
    }

    // Control ChartControl Chart::XbarS
    public class XbarS
    {
        public ChartWindowOptions XbarSWindow { get; set; }
        public ChartOptions8 XbarSOptions { get; set; }
    }

    // Control ChartControl Chart::Xrm
    public class Xrm
    {
        public ChartWindowOptions XrmWindow { get; set; }
        public ChartOptions8 XrmOptions { get; set; }
    }

    // Gage
    public class GageBias
    {
        /// <summary>
        /// All six settings are text Option values, including the repeatability mode. Mode choices
        /// here are therefore parsed from strings rather than read as ints, as the testing classes
        /// do.
        /// </summary>
        public Option MeasurementData { get; set; }
        public Option KnownStandardDeviation { get; set; }
        public Option Tolerance { get; set; }
        public Option StandardValue { get; set; }
        public Option EstimatingRepeatabilityMode { get; set; }
        public Option ConfidenceLevel { get; set; }
    }

    // Gage
    public class GageLinearityAndBias
    {
        /// <summary>
        /// Shares member names with GageBias and GageRange but is a separate type, so each class
        /// has to be changed on its own.
        /// </summary>
        public Option StudyVariation { get; set; }
        public Option EstimatingRepeatabilityMode { get; set; }
        public Option ConfidenceLevel { get; set; }
    }

    // Gage
    public class GageRange
    {
        public Option Tolerance { get; set; }
        public Option StudyVariation { get; set; }
        /// <summary>
        /// The standard deviation estimate mode is text here, whereas ChartOptions8 holds its own
        /// estimate mode as IntegerOptionDefaultValue.
        /// </summary>
        public Option StandardDeviationEstimateMode { get; set; }
    }

    // Gage
    public class LinearRegression
    {
        public Option ConfidenceLevel { get; set; }
    }

    // Gage::Gage Study
    public class GageStudy
    {
        public GageRnRStudy GageRnRStudy { get; set; }
    }

    /// <summary>
    /// Input columns sit once in GageRnRStudyCommon, while each of the three methods keeps its own
    /// GageRnRStudyOption. A tolerance set under one method is therefore not seen by the other two.
    /// </summary>
    public class GageRnRStudy
    {
        public GageRnRStudyCommon GageRnRStudyCommon { get; set; }
        public GageRnRStudyOption GageRnRStudyAnovaOption { get; set; }
        public GageRnRStudyOption GageRnRStudyXbarAndROption { get; set; }
        public GageRnRStudyOption GageRnRStudyNestedAnovaOption { get; set; }
    }

    /// <summary>
    /// Both GageRnRStudy and Measurement use this type, so a change here affects both.
    /// </summary>
    public class GageRnRStudyOption
    {
        public OptionDefaultValue StudyVariation { get; set; }
        public OptionDefaultValue RemoveInteraction { get; set; }
        public OptionDefaultValue Tolerance { get; set; }
        public OptionDefaultValue Title { get; set; }

    }

    public class GageRnRStudyCommon
    {
        public OptionDefaultValue PartNumbers { get; set; }
        public OptionDefaultValue Operators { get; set; }
        public OptionDefaultValue MeasurementData { get; set; }
    }

    // Gage::MSAWizard
    public class MSAWizard
    {
        /// <summary>
        /// MSAWizard holds one Measurement and nothing else.
        /// </summary>
        public Measurement Measurement { get; set; }
    }

    // Gage::MSAWizard
    public class Measurement
    {
        /// <summary>
        /// Holds the same three method options as GageRnRStudy but has no common part, so part,
        /// operator and measurement inputs are not stored under MSAWizard.
        /// </summary>
        public GageRnRStudyOption GageRnRStudyAnovaOption { get; set; }
        public GageRnRStudyOption GageRnRStudyXbarAndROption { get; set; }
        public GageRnRStudyOption GageRnRStudyNestedAnovaOption { get; set; }
    }

    // QBT
    public class Pareto
    {
        /// <summary>
        /// Mixes wrapper kinds. Text entries use OptionDefaultValue, EtcPercentData uses a double
        /// wrapper, the combo index and EtcCountData use an int wrapper, and AttributeValueChecked
        /// is a nullable flag.
        /// </summary>
        public OptionDefaultValue HorizontalText { get; set; }
        public OptionDefaultValue VerticalText { get; set; }
        public OptionDefaultValue PieChartText { get; set; }
        public OptionDefaultValue AttributeText { get; set; }
        public DoubleOptionDefaultValue EtcPercentData { get; set; }
        public OptionDefaultValue OneDataTitleText { get; set; }
        public OptionDefaultValue TwoDataTitleText1 { get; set; }
        public OptionDefaultValue TwoDataTitleText2 { get; set; }
        public IntegerOptionDefaultValue PercentCountComboBoxSelectedIndex { get; set; }
        public IntegerOptionDefaultValue EtcCountData { get; set; }
        public OptionDefaultValue AttributeValueText { get; set; }
        public IsCheckedOption AttributeValueChecked { get; set; }
    }

    // QTB
    public class QbtChart
    {
        /// <summary>
        /// All five chart kinds share QbtChartOptions, so each one carries spec limits, a target,
        /// three title texts and a display flag.
        /// </summary>
        public QbtChartOptions Histogram { get; set; }
        public QbtChartOptions BoxPlot { get; set; }
        public QbtChartOptions ScatterPlot { get; set; }
        public QbtChartOptions BarChart { get; set; }
        public QbtChartOptions PieChart { get; set; }
    }

    // QTB
    public class QbtChartOptions
    {
        /// <summary>
        /// Spec limits and target are text, so any ordering such as lower below upper is left to
        /// whoever parses them.
        /// </summary>
        public Option UpperSpec { get; set; }
        public Option LowerSpec { get; set; }
        public Option Target { get; set; }
        public Option TitleText { get; set; }
        public Option HorizontalAxisTitleText { get; set; }
        public Option VerticalAxisTitleText { get; set; }
        public IsCheckedOption DisplayedOptionChecked { get; set; }
    }

    // QTB::Graph Summary
    public class GraphSummary
    {
        /// <summary>
        /// All three settings are text, including the confidence level.
        /// </summary>
        public Option TitleText { get; set; }
        public Option CharacteristicItem { get; set; }
        public Option ConfidenceLevel { get; set; }
    }

    /// <summary>
    /// The flag has three states: true, false, or null when never set. A reader that treats null as
    /// false loses that difference.
    /// </summary>
    public class IsCheckedOption
    {
        public bool? IsChecked { get; set; }
    }

    public class Reliability
    {
        /// <summary>
        /// The two reliability sections are separate objects and can each be null.
        /// </summary>
        public ReliabilitySampleSize ReliabilitySampleSize { get; set; }
        public ReliabilityAnalysis ReliabilityAnalysis { get; set; }
    }

    //  Reliability::Reliability Analysis
    public class ReliabilityAnalysis
    {
        /// <summary>
        /// The index and the estimation method are ints that default to 0. The time, unit, bearing
        /// life and both censoring values are text.
        /// </summary>
        public Option SampleName { get; set; }
        public IntegerOption ComboBoxSelectedIndex { get; set; }
        public Option ConfidenceLevel { get; set; }
        public IntegerOption EstimatedMethod { get; set; }
        public Option Time { get; set; }
        public Option TimeUnit { get; set; }
        public Option BearingLifeTime { get; set; }
        public Option Type1CensoredTime { get; set; }
        public Option Type2CensoredCount { get; set; }
    }

    public class ReliabilitySampleSize
    {
        /// <summary>
        /// Both values are text and are parsed by their readers.
        /// </summary>
        public Option ConfidenceLevel { get; set; }
        public Option RequiredReliability { get; set; }
    }

    // SampleSize
    public class SampleSize
    {
        /// <summary>
        /// All four calculations share SampleSizeOption, each with a tail mode, confidence level,
        /// power and two named values.
        /// </summary>
        public SampleSizeOption SampleSizeP1 { get; set; }
        public SampleSizeOption SampleSizeP2 { get; set; }
        public SampleSizeOption SampleSizeT { get; set; }
        public SampleSizeOption SampleSizeZ { get; set; }
    }

    public class SampleSizeOption
    {
        /// <summary>
        /// TailMode is an int, so an unset tail mode reads 0.
        /// </summary>
        public IntegerOption TailMode { get; set; }
        public Option ConfidenceLevel { get; set; }
        public Option StatisticalPower { get; set; }
        public OptionNameValue Option1 { get; set; }
        public OptionNameValue Option2 { get; set; }
    }


    // TestingAndEstimation
    public class TestingAndEstimation
    {
        /// <summary>
        /// There are fifteen tests but only nine types, and six of those types serve two tests
        /// each: Z and T, nonconformity and proportion, defects and rate. Every member of a shared
        /// type, such as KnownStandardDeviation, exists on both instances of the pair.
        /// </summary>
        public OneSampleZTTest OneSampleZtest { get; set; }
        public OneSampleZTTest OneSampleTtest { get; set; }
        public TwoSampleZTTest TwoSampleZtest { get; set; }
        public TwoSampleZTTest TwoSampleTtest { get; set; }
        public PairedTtest PairedTtest { get; set; }
        public OneSampleVarianceTest OneVariance { get; set; }
        public TwoSampleVarianceTest TwoVariance { get; set; }
        public OneSampleNonconformityProportionTest OneSampleNonconformity { get; set; }
        public TwoSampleNonconformityProportionTest TwoSampleNonconformity { get; set; }
        public OneSampleNonconformityProportionTest OneSampleProportion { get; set; }
        public TwoSampleNonconformityProportionTest TwoSampleProportion { get; set; }
        public OneSampleDefectsRateTest OneSampleDefects { get; set; }
        public TwoSampleDefectsRateTest TwoSampleDefects { get; set; }
        public OneSampleDefectsRateTest OneSampleRate { get; set; }
        public TwoSampleDefectsRateTest TwoSampleRate { get; set; }
    }

    //  TestingAndEstimation::OneSample
    public class OneSampleVarianceTest
    {
        /// <summary>
        /// Has a HypothesisTestComboBoxSelectedIndex beside the flag, which
        /// OneSampleNonconformityProportionTest and OneSampleDefectsRateTest do not have.
        /// </summary>
        public IntegerOption ComboBoxSelectedIndex { get; set; }
        /// <summary>
        /// The flag is nullable, so a test whose flag was never set reads null rather than false.
        /// </summary>
        public IsCheckedOption HypothesisTestIsChecked { get; set; }
        public IntegerOption HypothesisTestComboBoxSelectedIndex { get; set; }
        public Option HypothesizedData { get; set; }
        public Option SampleCount { get; set; }
        public Option SampleData { get; set; }
        public Option ConfidenceLevel { get; set; }
        public IntegerOption EstimationMode { get; set; }
        public Option CharacteristicItem { get; set; }
    }

    //  TestingAndEstimation::OneSample
    public class OneSampleNonconformityProportionTest
    {
        public IntegerOption ComboBoxSelectedIndex { get; set; }
        /// <summary>
        /// Only the nonconformity and proportion types carry event text; the defects and rate types
        /// have counts alone.
        /// </summary>
        public Option EventText { get; set; }
        public IsCheckedOption HypothesisTestIsChecked { get; set; }
        public Option HypothesizedData { get; set; }
        public Option SampleCount { get; set; }
        public Option EventCount { get; set; }
        public Option ConfidenceLevel { get; set; }
        public IntegerOption EstimationMode { get; set; }
        public Option CharacteristicItem { get; set; }
    }

    //  TestingAndEstimation::OneSample
    public class OneSampleDefectsRateTest
    {
        public IntegerOption ComboBoxSelectedIndex { get; set; }
        public IsCheckedOption HypothesisTestIsChecked { get; set; }
        public Option HypothesizedData { get; set; }
        public Option SampleCount { get; set; }
        public Option EventCount { get; set; }
        public Option ConfidenceLevel { get; set; }
        public IntegerOption EstimationMode { get; set; }
        public Option CharacteristicItem { get; set; }
    }

    /// <summary>
    /// Members for the second sample carry a 2 suffix. HypothesizedData, ConfidenceLevel and
    /// EstimationMode hold one value for the pair.
    /// </summary>
    public class TwoSampleVarianceTest
    {
        public IntegerOption ComboBoxSelectedIndex { get; set; }
        public IsCheckedOption HypothesisTestIsChecked { get; set; }
        public Option HypothesizedData { get; set; }
        public Option SampleCount { get; set; }
        public Option ConfidenceLevel { get; set; }
        public IntegerOption EstimationMode { get; set; }
        public Option CharacteristicItem { get; set; }
        public IntegerOption HypothesisTestComboBoxSelectedIndex { get; set; }
        public Option SampleData { get; set; }
        public Option SampleCount2 { get; set; }
        public Option SampleData2 { get; set; }
        public Option CharacteristicItem2 { get; set; }
    }

    //  TestingAndEstimation::OneSample
    public class OneSampleZTTest
    {
        public IntegerOption ComboBoxSelectedIndex { get; set; }
        public IsCheckedOption HypothesisTestIsChecked { get; set; }
        /// <summary>
        /// Holds both summary inputs (count and mean) and raw data text, plus a known standard
        /// deviation. Since Z and T share this type, every member exists on both.
        /// </summary>
        public Option HypothesizedMean { get; set; }
        public Option SampleCount { get; set; }
        public Option SampleMean { get; set; }
        public Option SampleTTestData { get; set; }
        public Option ConfidenceLevel { get; set; }
        public IntegerOption EstimationMode { get; set; }
        public Option CharacteristicItem { get; set; }
        public Option KnownStandardDeviation { get; set; }
    }

    //  TestingAndEstimation::PairedTtest
    public class PairedTtest
    {
        public IntegerOption ComboBoxSelectedIndex { get; set; }
        public IsCheckedOption HypothesisTestIsChecked { get; set; }
        /// <summary>
        /// Has a second characteristic item but only one count, mean and standard deviation, which
        /// serve the pair as a whole.
        /// </summary>
        public Option HypothesizedMeanDifference { get; set; }
        public Option SampleCount { get; set; }
        public Option SampleMean { get; set; }
        public Option SampleStandardDeviation { get; set; }
        public Option ConfidenceLevel { get; set; }
        public IntegerOption EstimationMode { get; set; }
        public Option CharacteristicItem { get; set; }
        public Option CharacteristicItem2 { get; set; }
    }

    //  TestingAndEstimation::TwoSample
    public class TwoSampleDefectsRateTest
    {
        public IntegerOption ComboBoxSelectedIndex { get; set; }
        public IsCheckedOption HypothesisTestIsChecked { get; set; }
        /// <summary>
        /// Frequencies1 and Frequencies2 give per-sample frequency text that
        /// TwoSampleNonconformityProportionTest lacks; that type has EventText and EventText2
        /// instead.
        /// </summary>
        public Option HypothesizedDataDifference { get; set; }
        public Option SampleCount { get; set; }
        public Option SampleCount2 { get; set; }
        public Option EventCount { get; set; }
        public Option EventCount2 { get; set; }
        public Option Frequencies1 { get; set; }
        public Option Frequencies2 { get; set; }
        public Option ConfidenceLevel { get; set; }
        public IntegerOption EstimationMode { get; set; }
        public Option CharacteristicItem { get; set; }
        public Option CharacteristicItem2 { get; set; }
    }

    //  TestingAndEstimation::TwoSample
    public class TwoSampleNonconformityProportionTest
    {
        public IntegerOption ComboBoxSelectedIndex { get; set; }
        public Option EventText { get; set; }
        public Option EventText2 { get; set; }
        public IsCheckedOption HypothesisTestIsChecked { get; set; }
        public Option HypothesizedDataDifference { get; set; }
        public Option SampleCount { get; set; }
        public Option SampleCount2 { get; set; }
        public Option EventCount { get; set; }
        public Option EventCount2 { get; set; }
        public Option ConfidenceLevel { get; set; }
        public IntegerOption EstimationMode { get; set; }
        public Option CharacteristicItem { get; set; }
        public Option CharacteristicItem2 { get; set; }
    }

    //  TestingAndEstimation::TwoSample
    public class TwoSampleZTTest
    {
        /// <summary>
        /// A test that was never set reads index 0 and mode 0, with null for both nullable flags.
        /// </summary>
        public IntegerOption ComboBoxSelectedIndex { get; set; }
        public IsCheckedOption HypothesisTestIsChecked { get; set; }
        public Option HypothesizedMeanDifference { get; set; }
        public Option SampleCount { get; set; }
        public Option SampleCount2 { get; set; }
        public Option SampleMean { get; set; }
        public Option SampleMean2 { get; set; }
        public Option SampleTTestData { get; set; }
        public Option SampleTTestData2 { get; set; }
        public Option ConfidenceLevel { get; set; }
        public IntegerOption EstimationMode { get; set; }
        public Option CharacteristicItem { get; set; }
        public Option CharacteristicItem2 { get; set; }
        public IsCheckedOption EqualVariance { get; set; }
        public Option KnownStandardDeviation { get; set; }
        public Option KnownStandardDeviation2 { get; set; }
    }

    // App.config
    public class Startup
    {
        /// <summary>
        /// Wraps a single SupportedRuntime entry, whose Version and Sku are plain text with no
        /// parsing here.
        /// </summary>
        public SupportedRuntime SupportedRuntime { get; set; }
    }

    public class SupportedRuntime
    {
        public string Version { get; set; }
        public string Sku { get; set; }
    }

}
