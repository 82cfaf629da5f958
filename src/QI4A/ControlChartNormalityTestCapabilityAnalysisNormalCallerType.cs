/*
 * Lists four caller kinds, valued zero to three; singleMenu is the default.
 */
namespace QI4A
{
    public enum ControlChartNormalityTestCapabilityAnalysisNormalCallerType
    {
        singleMenu,
        spcWizardSingleView,
        spcWizard,
        unincludeConclusion
    }
}
