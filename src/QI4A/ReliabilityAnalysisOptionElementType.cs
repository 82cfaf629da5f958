/*
 * Nine option elements valued 0 to 8; the default is sampleName, not comboBoxSelectedIndex.
 */
namespace QI4A
{
    public enum ReliabilityAnalysisOptionElementType
    {
        sampleName,
        comboBoxSelectedIndex,
        confidenceLevel,
        estimatedMethod,
        time,
        timeUnit,
        bearingLifeTime,
        type1CensoredTime,
        type2CensoredCount
    }
}
