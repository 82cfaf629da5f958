/*
 * Declares nine option element enums, each starting with comboBoxSelectedIndex at zero, so an
 * unset value of any of them selects that member. Members ending in 2 directly follow their
 * unsuffixed twins. A shared name does not share a value across enums: hypothesisTestIsChecked is
 * 1 in five of them, 2 in the one-sample attribute and Z-and-T enums, and 3 in the two-sample
 * attribute and defects-and-rate enums.
 */
namespace QI4A
{
    /// <summary>
    /// 족token2뇹겅덜
    /// </summary>
    public enum PairedTTestOptionElementType
    {
        comboBoxSelectedIndex,
        hypothesisTestIsChecked,
        hypothesizedMeanDifference,
        sampleCount,
        sampleMean,
        sampleStandardDeviation,
    }

    /// <summary>
    /// 1町쨌떨랙
    /// </summary>
    public enum OneSampleAttributeOptionElementType
    {
        comboBoxSelectedIndex,
        eventText,
        hypothesisTestIsChecked,
        hypothesizedData,
        sampleCount,
        eventCount
    }

    /// <summary>
    /// knownStandardDeviation is 1 here but 3 in the two-sample version, where
    /// hypothesisTestIsChecked and hypothesizedMeanDifference come first.
    /// </summary>
    public enum OneSampleZandTTestOptionElementType
    {
        comboBoxSelectedIndex,
        knownStandardDeviation,
        hypothesisTestIsChecked,
        hypothesizedMean,
        sampleCount,
        sampleMean,
        sampleTTestData
    }

    public enum OneSampleDefectsAndRateOptionElementType
    {
        comboBoxSelectedIndex,
        hypothesisTestIsChecked,
        hypothesizedData,
        sampleCount,
        eventCount,
    }

    public enum OneVarianceOptionElementType
    {
        comboBoxSelectedIndex,
        hypothesisTestIsChecked,
        hypothesisTestComboBoxSelectedIndex,
        hypothesizedData,
        sampleCount,
        sampleData,
    }

    /// <summary>
    /// 2町쨌떨랙
    /// </summary>
    public enum TwoSampleAttributeOptionElementType
    {
        comboBoxSelectedIndex,
        eventText,
        eventText2,
        hypothesisTestIsChecked,
        hypothesizedDataDifference,
        sampleCount,
        sampleCount2,
        eventCount,
        eventCount2
    }

    /// <summary>
    /// equalVariance is last at 11, after sampleTTestData and sampleTTestData2 at 9 and 10.
    /// </summary>
    public enum TwoSampleZandTTestOptionElementType
    {
        comboBoxSelectedIndex,
        hypothesisTestIsChecked,
        hypothesizedMeanDifference,
        knownStandardDeviation,
        knownStandardDeviation2,
        sampleCount,
        sampleCount2,
        sampleMean,
        sampleMean2,
        sampleTTestData,
        sampleTTestData2,
        equalVariance
    }

    public enum TwoSampleDefectsAndRateOptionElementType
    {
        comboBoxSelectedIndex,
        frequencies1,
        frequencies2,
        hypothesisTestIsChecked,
        hypothesizedDataDifference,
        sampleCount,
        sampleCount2,
        eventCount,
        eventCount2
    }

    /// <summary>
    /// Compared with OneVarianceOptionElementType, the extra sampleCount2 pushes sampleData from 5
    /// to 6.
    /// </summary>
    public enum TwoVarianceOptionElementType
    {
        comboBoxSelectedIndex,
        hypothesisTestIsChecked,
        hypothesisTestComboBoxSelectedIndex,
        hypothesizedData,
        sampleCount,
        sampleCount2,
        sampleData,
        sampleData2,
    }
}
