/*
 * Builds an HTML table of per-appraiser accuracy, alpha error and beta error from attribute R&R
 * known-standard results, then places it in a result page template. Either of two result types is
 * accepted and read through dynamic binding. Values are flattened row by row, and the template's
 * title placeholder and "next" div are replaced.
 */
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
            dynamic results;
            // Known results take precedence when both arguments are given.
            if (attributeRNRKnownResults != null) results = attributeRNRKnownResults;
            else results = attributeRNRKnownSignalResults;
            var accuracy = results.Accuracy;
            var alphaError = results.AlphaError;
            var betaError = results.BetaError;
            var confidenceRate = results.Accuracy.Total.ConfidenceRate;

            IList<string> headerList = new List<string> { "평가자", "유효성(%)", "제1종의 과오 (α-오류) (%)", "제2종의 과오 (β-오류) (%)" };

            IList<string> appraiserNames = new List<string>();
            IList<string> appraiserValues = new List<string>();
            // Alpha and beta lists are indexed by the accuracy appraiser count, so they need at
            // least as many entries.
            for (var i = 0; i < accuracy.Appraisers.Count; i++)
            {
                appraiserNames.Add((string)accuracy.Appraisers[i].Name);
                // Three values are appended per appraiser in header column order; two appraisers
                // give six values.
                appraiserValues.Add((string)accuracy.Appraisers[i].Value);
                appraiserValues.Add((string)alphaError.Appraisers[i].Value);
                appraiserValues.Add((string)betaError.Appraisers[i].Value);
            }

            StringBuilder includeTable = QI4A.HTMLManager.CreateIncludeThTfootTableHTML(headerList, appraiserNames, appraiserValues, null, null,
                new string[] { "Confidence rate = "+confidenceRate });
            // Regex.Replace reads a '$' in a replacement as a substitution token, so it is doubled.
            String result = Regex.Replace(QI4A.HTMLManager.GetHtmlForResultTable(), "@{title}", defaultTitle.Replace("$", "$$"));
            // The finished table replaces the empty "next" div.
            return Regex.Replace(result, "<div id=\"next\"></div>", includeTable.ToString());
        }
    }
}
