/*
 * Builds the conclusion text for a gage R&R report as a Korean string with `<br>` breaks. It works
 * from the overall R&R percentage and one of three result objects. The text holds a verdict for
 * the R&R percentage, then lists the measures judged to need improvement: the distinct-category
 * count and the repeatability or reproducibility share. Crossed ANOVA results also get the text
 * from getANOVAConclusionString appended.
 */
using System;

namespace CommonQILibrary
{
    public partial class GageRnRReportHelper
    {
        public static string getConclusionString(double removeInteraction, double gageRnR, QIEngineWrapper.Models.GageRNRAnovaCrossedOutputContents gageRNRAnovaCrossedResults = null, QIEngineWrapper.Models.GageRNRAnovaNestedOutputContents gageRNRAnovaNestedResults = null, QIEngineWrapper.Models.GageRNRXbarROutputContents gageRNRXbarRResults = null)
        {
            var conclusion = "";
            // Typed as dynamic so all three result types can be read through the same GageRNR
            // member path. Crossed results win over nested, and nested over XbarR; if all three
            // are null, the later member access fails at runtime.
            dynamic gageRNRResults;
            if (gageRNRAnovaCrossedResults != null)
            {
                gageRNRResults = gageRNRAnovaCrossedResults;
            }
            else if (gageRNRAnovaNestedResults != null)
            {
                gageRNRResults = gageRNRAnovaNestedResults;
            }
            else
            {
                gageRNRResults = gageRNRXbarRResults;
            }
            // Tracks whether any measure is already listed, so each later one gets a leading
            // comma.
            bool appended = false;

            conclusion += $"측정 항목의 R&R((반복성/재현성))은 총 변동대비 ";
            conclusion += $"{gageRnR}% 으로";

            // Bands: below 10, from 10 to under 30, and 30 or above. For example, 25 gets the
            // middle phrase. NaN matches no band and gets no verdict.
            if (gageRnR < 10)
            {
                conclusion += " 적합.<br><br>";
            }
            else if (gageRnR >= 10 && gageRnR < 30)
            {
                conclusion += " 조건부 합격.<br><br>";
            }
            else if (gageRnR >= 30)
            {
                conclusion += " 부적합.<br><br>";
            }

            // For example, a part-to-part SD of 4 and a total gage SD of 1 pass 5.64 to
            // CalculateNdcValue.
            var ndcValue = QdaFormulas.CalculateNdcValue(1.41 * (Convert.ToDouble(gageRNRResults.GageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(gageRNRResults.GageRNR.TotalGageRNR.StandardDeviation)));
            if (ndcValue < 5)
            {
                conclusion += "변별력((" + ndcValue + "))";
                appended = true;
            }

            // Percent of total-variation SD, rounded to two places: an SD of 0.5 against 2 gives
            // 25.
            var repeatability = Math.Round(100 * (Convert.ToDouble(gageRNRResults.GageRNR.Repeatability.StandardDeviation) / Convert.ToDouble(gageRNRResults.GageRNR.TotalVariation.StandardDeviation)), 2);
            var reproducibility = Math.Round(100 * (Convert.ToDouble(gageRNRResults.GageRNR.Reproducibility.StandardDeviation) / Convert.ToDouble(gageRNRResults.GageRNR.TotalVariation.StandardDeviation)), 2);

            // If either share is over 10, each one over 10 is listed. Otherwise only the larger
            // one is listed, and equal values list neither.
            if (repeatability > 10 || reproducibility > 10)
            {
                if (repeatability > 10)
                {
                    // The escaped backslash stays in the output before the percent sign.
                    conclusion += (appended ? ", 반복성((" : "반복성((") + repeatability + "\\%))";
                    appended = true;
                }
                if (reproducibility > 10)
                {
                    conclusion += (appended ? ", 재현성((" : "재현성((") + reproducibility + "\\%))";
                    appended = true;
                }
            }
            else
            {
                // Compares the raw SDs; scaling both by 100 does not change which is larger.
                if (100 * Convert.ToDouble(gageRNRResults.GageRNR.Repeatability.StandardDeviation) > 100 * Convert.ToDouble(gageRNRResults.GageRNR.Reproducibility.StandardDeviation))
                {
                    conclusion += (appended ? ", 반복성((" : "반복성((") + repeatability + "\\%))";
                    appended = true;
                }
                else if (100 * Convert.ToDouble(gageRNRResults.GageRNR.Repeatability.StandardDeviation) < 100 * Convert.ToDouble(gageRNRResults.GageRNR.Reproducibility.StandardDeviation))
                {
                    conclusion += (appended ? ", 재현성((" : "재현성((") + reproducibility + "\\%))";
                    appended = true;
                }
            }
            conclusion += $"의 개선이 필요함.";

            if (gageRNRResults.Equals(gageRNRAnovaCrossedResults))
            {
                conclusion += getANOVAConclusionString(removeInteraction, gageRNRResults);
            }

            return conclusion;
        }
    }
}
