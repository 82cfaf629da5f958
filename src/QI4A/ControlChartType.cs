/*
 * Lists fifteen chart types valued 0 to 14 in declared order, from XbarR through S.
 */
namespace QI4A
{
    /// <summary>
    /// 왠齡暠잚謹
    /// </summary>
    public enum ControlChartType
    {
        XbarR = 0,
        XbarS,
        XbarRange,
        XbarStDev,
        Xrm,
        XrmMR,
        LaneyP,
        P,
        NP,
        U,
        LaneyU,
        C,
        Xbar,
        R,
        S,
    }
}
