/*
 * Declares two enums whose repeated names differ in value: lowerSpec is 1 in the first and 4 in
 * the second, and subgroupSize and subGroupSize differ by case.
 */
namespace QI4A
{
    /// <summary>
    /// CapabilityAnalysisNormal QI4A景貫꿨흙
    /// </summary>
    public enum CapabilityAnalysisNormalUserInputType
    {
        subgroupSize, lowerSpec, upperSpec, display
    }

    public enum CapabilityAnalysisNormalElementType
    {
        inputTypeIndex, subGroupSize, singleColumnDatas,
        multiColumnDatas, lowerSpec, upperSpec, target,
        tolerance, display, characteristicItem,
        title, standardDeviationMode, UBCForOverall, UBCForWithin
    }
}
