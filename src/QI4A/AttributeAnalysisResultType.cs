/*
 * Names five attribute analysis results, numbered zero to four in declared order.
 */
namespace QI4A
{
    public enum AttributeAnalysisResultType
    {
        effectiveness, standardKappa, alphaError, betaError, signalDetection
    }
}
