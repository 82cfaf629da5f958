/*
 * Builds per-result-kind keys by appending a fixed suffix to a caller-supplied base key, so one
 * base key yields separate entries for GageRnR, its report and the two agreement analysis results.
 */
using QIEngineWrapper.Models;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace CommonQILibrary
{
    public static class CacheKeys
    {
        /// <summary>
        /// For example, "abc" gives "abc-GageRnR"; a null key gives just the suffix, since C#
        /// concatenation treats null as empty.
        /// </summary>
        public static string GetCacheKeyByGageRnR(string key)
        {
            return key + "-GageRnR";
        }

        public static string GetCacheKeyByGageRnRReport(string key)
        {
            return key + "-GageRnRReport";
        }
        public static string GetCacheKeyByAttributeAgreementAnalysisKnownResult(string key)
        {
            return key + "-AgreementAnalysisKnownResult";
        }
        public static string GetCacheKeyByAttributeAgreementAnalysisResult(string key)
        {
            return key + "-AgreementAnalysisResult";
        }
    }
}
