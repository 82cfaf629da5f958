/*
 * Two enums; SpcWizardControlChartType puts auto at 0 and XbarR at 1.
 */
namespace QI4A
{
    public enum SpcWizardInputDataType
    {
        InputNewData,
        InputSheetData,
    }

    public enum SpcWizardControlChartType
    {
        auto,
        XbarR,
        XbarS
    }
}
