using QIEngineWrapper.Models;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace CommonQILibrary
{
    public partial class AttributeReportHelper
    {
        public static string createAccuracyAlphaErrorBetaErrorResultTable(string defaultTitle, List<string> columnNameList,
           AttributeRNRKnownOutputContents attributeRNRKnownResults = null, AttributeRNRKnownSignalOutputContents attributeRNRKnownSignalResults = null)
        {
            // The two result types share member names but no shown common type, so members are
            // resolved at runtime. Known results win if both are given; if both are null, reading
            // Accuracy throws.
            dynamic results;
            if (attributeRNRKnownResults != null) results = attributeRNRKnownResults;
            else results = attributeRNRKnownSignalResults;
            var summary = results.Accuracy;
            var confusionMatrix = results.AlphaError;
            var scoreSummary = results.BetaError;
            var resultDetails = results.Accuracy.Total.ConfidenceRate;

            IList<string> headerList = new List<string> { "평가자", "유효성(%)", "제1종의 과오 (α-오류) (%)", "제2종의 과오 (β-오류) (%)" };

            IList<string> c1Values = new List<string>();
            IList<string> c2Values = new List<string>();
            // Assumes the AlphaError and BetaError appraiser lists are at least as long as
            // Accuracy's, in the same appraiser order.
            for (var i = 0; i < summary.Appraisers.Count; i++)
            {
                c1Values.Add((string)summary.Appraisers[i].Name);
                // Three values per appraiser, in header order: effectiveness, then α, then β.
                c2Values.Add((string)summary.Appraisers[i].Value);
                c2Values.Add((string)confusionMatrix.Appraisers[i].Value);
                c2Values.Add((string)scoreSummary.Appraisers[i].Value);
            }

            StringBuilder includeTable = QI4A.HTMLManager.CreateIncludeThTfootTableHTML(headerList, c1Values, c2Values, null, null,
                new string[] { "Confidence rate = "+resultDetails });
            // Regex.Replace reads a '$' in a replacement as a substitution token, so it is doubled.
            String result = Regex.Replace(QI4A.HTMLManager.GetHtmlForResultTable(), "@{title}", defaultTitle.Replace("$", "$$"));
            return Regex.Replace(result, "<div id=\"next\"></div>", includeTable.ToString());
        }
    }
}
