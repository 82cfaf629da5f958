/*
 * Plain settings classes that a configuration is read into: ConfigModel is the root, holding
 * per-analysis settings under Qda, startup settings under Startup and a raw AppSettings string.
 * The value/default classes pair a current value with a default value, in string, double, int and
 * nullable bool forms. The classes hold data only, with no logic or validation, so every
 * reference-typed property is null until something assigns it.
 */
namespace CommonQILibrary.Models
{
    public class ConfigModel
    {
        public Qda Qda { get; set; }
        public Startup Startup { get; set; }
        public string AppSettings { get; set; }
    }

    #region Startup
    public class Options
    {
        /// <summary>
        /// Language starts as the culture name "ko-KR" and keeps it unless a reader or caller
        /// assigns another value; DebugMode starts false.
        /// </summary>
        public string Language { get; set; } = "ko-KR";
        public bool DebugMode { get; set; }
    }

    public class DebugMode
    {
        public OptionDefaultValue Mode { get; set; }
    }

    public class OptionDefaultValue
    {
        public string Value { get; set; }
        public string DefaultValue { get; set; }
    }
    public class DoubleOptionDefaultValue
    {
        public double Value { get; set; }
        public double DefaultValue { get; set; }
    }

    public class IntegerOptionDefaultValue
    {
        public int Value { get; set; }
        public int DefaultValue { get; set; }
    }

    /// <summary>
    /// Both flags are nullable, so an unset check state stays distinct from an explicit false.
    /// </summary>
    public class OptionIsCheckedDefaultValue
    {
        public bool? IsChecked { get; set; }
        public bool? DefaultIsChecked { get; set; }
    }    

    public class Language
    {
        public OptionDefaultValue LanguageCode { get; set; }
    }
    #endregion Startup
    
    /// <summary>
    /// One settings object per analysis kind; each is null unless assigned, so code that reads a
    /// section must handle its absence.
    /// </summary>
    public class Qda
    {
        public BasicStatistics BasicStatistics { get; set; }
        public AttributeMsaEffectiveness AttributeMsaEffectiveness{get;set;}
        public BoxCoxTransformation BoxCoxTransformation { get; set; }
        public ControlChart ControlChart { get; set; }
        public CapabilityAnalysis CapabilityAnalysis { get; set; }
        public SpcWizard SpcWizard { get; set; } 
        public GageStudy GageStudy { get; set; }
        public GageLinearityAndBias GageLinearityAndBias { get; set; }
        public GageBias GageBias { get; set; }
        public GageRange GageRange { get; set; }
        public LinearRegression LinearRegression { get; set; }
        public CauseAndEffect CauseAndEffect { get; set; }
        public Pareto Pareto { get; set; }
        public QbtChart QbtChart { get; set; }
        public GraphSummary GraphSummary { get; set; }
        public TestingAndEstimation TestingAndEstimation { get; set; }
        public Reliability Reliability { get; set; }
        public SampleSize SampleSize { get; set; }
    }

    public class BoxCoxTransformation
    {
        public Option InputDataColumn { get; set; }
        public Option SubgroupSize { get; set; }
        public IsCheckedOption UseRoundedValue { get; set; }
    }

    public class AttributeMsaEffectiveness
    {
        public Option NumberOfAppraisers{ get; set; }
        public Option NumberOfTrials{ get; set; }
        public Option KnownStandardAttribute{ get; set; }
        public Option KnownStandardVariable{ get; set; }
        public Option Tolerance{ get; set; }
        public Option SuccessValue{ get; set; }
        public Option ConfidenceLevel{ get; set; }
    }
}
