/*
 * Builds HTML result pages for gage repeatability and reproducibility studies by loading a
 * template file and substituting its @{...} placeholders with computed values. The Xbar-R and
 * nested ANOVA builders each read a fresh template and compute one gage R&R value that drives both
 * the judgment table and the conclusion text. They then fill in standard deviations, variance
 * percentages, ratios against total variation and tolerance, and the ndc figures.
 * GenerateReportResult turns the string study options into a GageRnROptions, with an empty
 * tolerance becoming zero, and passes the dynamic results to GetReport in the argument slot that
 * matches the study type.
 */
using Newtonsoft.Json;
using NLog;
using QI4A;
using QIEngineWrapper.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace CommonQILibrary
{
    public partial class GageRnRReportHelper
    {
        /// <summary>
        /// One static logger shared by every part of this partial class; in the code here it is
        /// written to only by GenerateReportResult's fallback branch.
        /// </summary>
        private static readonly Logger log = LogManager.GetCurrentClassLogger();


        public static string createGageRnRResultXbarRHTML(int numberOfOperators, int numberOfTrials, double tolerance, double confidenceLevel, 
            double removeInteraction, GageRNRXbarROutputContents results)
        {
            // The template is read from disk on every call, so each report starts from unfilled
            // placeholders; a missing file makes ReadAllText throw before anything is computed.
            string reportFile = System.IO.Path.Combine(HTMLManager.SourceReportPath, "report_measurement_xbarR.html");
            string html = System.IO.File.ReadAllText(reportFile);

            // Computed once and reused in two places, the judgment table and the conclusion, so
            // both always reflect the same value.
            double gageRnRValue = getGageRnRValue(results, confidenceLevel); 
            // setJudgmentTable edits the html string through ref, so its changes persist in the
            // text that the placeholder replacements below then work on.
            setJudgmentTable(gageRnRValue, ref html);

            html = Regex.Replace(html, "@{gageMethod}", "평균범위법");
            // The info.* header fields are replaced with empty strings so that the raw placeholder
            // text never appears in the finished page.
            html = Regex.Replace(html, "@{info.sampleName}", "");
            html = Regex.Replace(html, "@{info.mName}", "");
            // In a custom format string '/' is the date separator of the current culture, so the
            // printed separator can differ from a slash.
            html = Regex.Replace(html, "@{date}", DateTime.Now.ToString("yyyy/MM/dd"));
            html = Regex.Replace(html, "@{info.attribute}", "");
            html = Regex.Replace(html, "@{info.mNumber}", "");
            html = Regex.Replace(html, "@{info.estimatorName}", "");
            
            // A zero tolerance means none was given. Dividing a double by zero in the toler*
            // ratios below gives Infinity or NaN rather than throwing, and the template's
            // tolerance sections are hidden with an inline display:none.
            if(tolerance == 0)
            {
                html = Regex.Replace(html, @"name=""includeToler""", @"name=""includeToler"" style = ""display: none;""");
                html = Regex.Replace(html, "@{info.spec}", "");
            }
            else
            {
                // The spec is shown as half the tolerance, rounded to two places: a tolerance of
                // 1.234 gives 0.617, which prints as "±0.62".
                var spec = "±" + Math.Round(tolerance / 2, 2).ToString();
                html = Regex.Replace(html, "@{info.spec}", spec);
            }
            
            html = Regex.Replace(html, "@{info.mUnit}", "");
            // Only an exact value of 6 gives the 99.73% label, and any other value, such as 5.15,
            // gives 99%. The same number is also used as the multiplier in every toler* ratio
            // below.
            html = Regex.Replace(html, "@{info.confidenceLevel}", (confidenceLevel == 6) ? "99.73%" : "99%");
            html = Regex.Replace(html, "@{results.variable.rbarMean}", results.Variables.RbarMean);
            html = Regex.Replace(html, "@{results.variable.xbarDiff}", results.Variables.XbarDiff);
            html = Regex.Replace(html, "@{results.variable.rp}",  results.Variables.Rp);
            html = Regex.Replace(html, "@{results.stdDev.repeatability}", results.GageRNR.Repeatability.StandardDeviation);
            html = Regex.Replace(html, "@{results.stdDev.reproductibility}", results.GageRNR.Reproducibility.StandardDeviation);
            html = Regex.Replace(html, "@{results.stdDev.totalGageRnR}", results.GageRNR.TotalGageRNR.StandardDeviation);
            html = Regex.Replace(html, "@{results.stdDev.totalVariation}", results.GageRNR.TotalVariation.StandardDeviation);
            html = Regex.Replace(html, "@{svGageRnR}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            html = Regex.Replace(html, "@{confidenceLevel}", confidenceLevel.ToString());
            html = Regex.Replace(html, "@{info.tolerance}", tolerance.ToString());
            // Percent of tolerance is 100 × confidenceLevel × the standard deviation / tolerance.
            // With confidenceLevel 6, a standard deviation of 0.05 and a tolerance of 1.5, the
            // result is 20.
            html = Regex.Replace(html, "@{tolerGageRnR}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation) / tolerance), 2).ToString());
            html = Regex.Replace(html, "@{results.TotalGageRNR.VariacePercentage}", results.GageRNR.TotalGageRNR.VariacePercentage);
            // Only the last entry of the K1 collection is shown; Enumerable.Last throws
            // InvalidOperationException if the collection is empty.
            html = Regex.Replace(html, "@{results.variable.k1}", results.Variables.K1.Last().Value);
            html = Regex.Replace(html, "@{svEV}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.Repeatability.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            html = Regex.Replace(html, "@{tolerEV}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.Repeatability.StandardDeviation) / tolerance), 2).ToString());
            html = Regex.Replace(html, "@{results.Repeatability.VariacePercentage}", results.GageRNR.Repeatability.VariacePercentage);
            html = Regex.Replace(html, "@{results.variable.k2}", results.Variables.K2.Last().Value);
            html = Regex.Replace(html, "@{prevPageData.partNumbers.Count}", numberOfOperators.ToString());
            html = Regex.Replace(html, "@{prevPageData.repeat}", numberOfTrials.ToString());
            html = Regex.Replace(html, "@{svAV}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.Reproducibility.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            html = Regex.Replace(html, "@{tolerAV}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.Reproducibility.StandardDeviation) / tolerance), 2).ToString());
            html = Regex.Replace(html, "@{results.Reproducibility.VariacePercentage}", results.GageRNR.Reproducibility.VariacePercentage);
            html = Regex.Replace(html, "@{results.variable.k3}", results.Variables.K3.Last().Value);
            html = Regex.Replace(html, "@{results.stdDev.partToPart}", results.GageRNR.PartToPart.StandardDeviation);
            html = Regex.Replace(html, "@{svPV}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            html = Regex.Replace(html, "@{tolerPV}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / tolerance), 2).ToString());
            html = Regex.Replace(html, "@{results.PartToPart.VariacePercentage}", results.GageRNR.PartToPart.VariacePercentage);
            html = Regex.Replace(html, "@{results.TotalVariation.VariacePercentage}", results.GageRNR.TotalVariation.VariacePercentage);
            // @{ndcVal} shows 1.41 × PV / GRR rounded to three places: PV 2.0 and GRR 0.5 give
            // 5.64. @{ndc} gets whatever CalculateNdcValue returns for the same unrounded ratio.
            html = Regex.Replace(html, "@{ndcVal}", Math.Round(1.41 * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation)), 3).ToString());
            html = Regex.Replace(html, "@{ndc}", QdaFormulas.CalculateNdcValue(1.41 * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation))).ToString());
            // The Xbar-R results are passed in the last argument slot and the two other result
            // slots are null. The nested builder passes its results in the fourth slot instead.
            html = Regex.Replace(html, "@{conclusion}", getConclusionString(removeInteraction, gageRnRValue, null, null, results));

            return html;

        }

        /// <summary>
        /// Follows the same placeholder flow as the Xbar-R builder. It adds ANOVA table sums of
        /// squares, degrees of freedom, mean squares and variance components, and it derives the
        /// part count from the table instead of taking it as a parameter.
        /// </summary>
        public static string createGageRnRNestedANOVAResultHTML(int numberOfOperators, int numberOfTrials, double tolerance, double confidenceLevel, double removeInteraction, 
            GageRNRAnovaNestedOutputContents results)
        {
            string reportFile = Path.Combine(HTMLManager.SourceReportPath, HTMLManager.REPORT_FILE_MEASUREMENT_NESTED_ANOVA);
            string html = System.IO.File.ReadAllText(reportFile);

            var gageRNRValue = getGageRnRValue(results, confidenceLevel);

            // The tolerance sections are hidden here before the judgment table is written.
            // @{info.spec} is still filled below, so a zero tolerance prints "±0".
            if (tolerance == 0)
            {
                html = Regex.Replace(html, @"name=""includeToler""", @"name=""includeToler"" style = ""display: none;""");
            }

            setJudgmentTable(gageRNRValue, ref html);

            // The method label differs from the Xbar-R page; everything else in the header is
            // filled in the same way.
            html = Regex.Replace(html, "@{gageMethod}", "분산분석법-Nested");
            html = Regex.Replace(html, "@{info.sampleName}", "");
            html = Regex.Replace(html, "@{info.mName}", "");
            html = Regex.Replace(html, "@{date}", DateTime.Now.ToString("yyyy/MM/dd"));
            html = Regex.Replace(html, "@{info.attribute}", "");
            html = Regex.Replace(html, "@{info.mNumber}", "");
            html = Regex.Replace(html, "@{info.estimatorName}", "");
            html = Regex.Replace(html, "@{info.spec}", "±" + Math.Round(tolerance / 2, 2).ToString());
            html = Regex.Replace(html, "@{info.mUnit}", "");
            html = Regex.Replace(html, "@{info.confidenceLevel}", (confidenceLevel == 6) ? "99.73%" : "99%");
            html = Regex.Replace(html, "@{results.stdDev.repeatability}", results.GageRNR.Repeatability.StandardDeviation);
            html = Regex.Replace(html, "@{results.stdDev.reproductibility}", results.GageRNR.Reproducibility.StandardDeviation);
            html = Regex.Replace(html, "@{results.stdDev.totalGageRnR}", results.GageRNR.TotalGageRNR.StandardDeviation);
            html = Regex.Replace(html, "@{results.stdDev.totalVariation}", results.GageRNR.TotalVariation.StandardDeviation);
            html = Regex.Replace(html, "@{svGageRnR}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            html = Regex.Replace(html, "@{confidenceLevel}", confidenceLevel.ToString());
            html = Regex.Replace(html, "@{info.tolerance}", tolerance.ToString());
            html = Regex.Replace(html, "@{tolerGageRnR}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation) / tolerance), 2).ToString());
            html = Regex.Replace(html, "@{results.TotalGageRNR.VariacePercentage}", results.GageRNR.TotalGageRNR.VariacePercentage);
            // The repeatability and operator rows come from results.Table, the ANOVA table, while
            // the standard deviations and percentages come from results.GageRNR.
            html = Regex.Replace(html, "@{results.repeatabilityWithoutInteraction.ss}", results.Table.Repeatability.SumOfSquares);
            html = Regex.Replace(html, "@{results.repeatabilityWithoutInteraction.df}", results.Table.Repeatability.DegreeOfFreedom);
            html = Regex.Replace(html, "@{svEV}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.Repeatability.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            html = Regex.Replace(html, "@{tolerEV}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.Repeatability.StandardDeviation) / tolerance), 2).ToString());
            html = Regex.Replace(html, "@{results.Repeatability.VariacePercentage}", results.GageRNR.Repeatability.VariacePercentage);
            html = Regex.Replace(html, "@{results.aWithoutInteraction.ms}", results.Table.Operators.MeanSquares);
            html = Regex.Replace(html, "@{results.paWithoutInteraction.ms}", results.Table.SamplesOnOperators.MeanSquares);
            // Parts per operator: the parts' degrees of freedom, k × (n − 1), over the k operators,
            // plus one.
            html = Regex.Replace(html, "@{prevPageData.partNumbers.Count}", (Convert.ToInt32(results.Table.SamplesOnOperators.DegreeOfFreedom) / numberOfOperators + 1).ToString());
            html = Regex.Replace(html, "@{prevPageData.repeat}", numberOfTrials.ToString());
            // Variance components are written as the raw strings from the results, with no
            // rounding or parsing.
            html = Regex.Replace(html, "@{results.varComp.reproductibility}", results.GageRNR.Reproducibility.Variance);
            html = Regex.Replace(html, "@{svAV}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.Reproducibility.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            html = Regex.Replace(html, "@{tolerAV}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.Reproducibility.StandardDeviation) / tolerance), 2).ToString());
            html = Regex.Replace(html, "@{results.Reproducibility.VariacePercentage}", results.GageRNR.Reproducibility.VariacePercentage);
            html = Regex.Replace(html, "@{results.varComp.repeatability}", results.GageRNR.Repeatability.Variance);
            html = Regex.Replace(html, "@{results.stdDev.partToPart}", results.GageRNR.PartToPart.StandardDeviation);
            html = Regex.Replace(html, "@{svPV}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            html = Regex.Replace(html, "@{tolerPV}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / tolerance), 2).ToString());
            html = Regex.Replace(html, "@{results.PartToPart.VariacePercentage}", results.GageRNR.PartToPart.VariacePercentage);
            html = Regex.Replace(html, "@{results.TotalVariation.VariacePercentage}", results.GageRNR.TotalVariation.VariacePercentage);
            html = Regex.Replace(html, "@{ndcVal}", Math.Round(1.41 * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation)), 3).ToString());
            html = Regex.Replace(html, "@{ndc}", QdaFormulas.CalculateNdcValue(1.41 * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation))).ToString());
            // The nested results are passed in the fourth argument slot, and the Xbar-R slot is
            // null.
            html = Regex.Replace(html, "@{conclusion}", getConclusionString(removeInteraction, gageRNRValue, null, results, null));

            return html;
        }

        /// <summary>
        /// Maps each of the three known study types to a fixed Korean title. Any other value leaves
        /// title as null, and null is returned.
        /// </summary>
        public static string GetReportTitle(GageStudyType type)
        {
            string title = null;
            switch (type)
            {
                case GageStudyType.nonDestructiveANOVA:
                    title = "게이지 반복성 및 재현성 (비파괴 분산 분석) 보고서";
                    break;
                case GageStudyType.nonDestructiveXbarAndR:
                    title = "게이지 반복성 및 재현성 (평균/범위법) 보고서";
                    break;
                case GageStudyType.destructiveANOVA:
                    title = "게이지 반복성 및 재현성 (파괴 분산 분석) 보고서";
                    break;
            }

            return title;

        }

        public static string GenerateReportResult(GageStudyType GageStudyType, dynamic results, IList<IList<OperatorInfo>> inputs, UserInputColumn userInputColumn, CommonQILibrary.Models.GageRnRStudyOption options)
        {
            var gageRnROptions = new GageRnROptions();
            gageRnROptions.tolerance = (String.IsNullOrEmpty(options.Tolerance.Value)) ? 0 : Convert.ToDouble(options.Tolerance.Value);
            gageRnROptions.studyVariation = Convert.ToDouble(options.StudyVariation.Value);
            gageRnROptions.removeInteraction = Convert.ToDouble(options.RemoveInteraction.Value);

            var reportResult = string.Empty;
            // The same dynamic results object is passed in the fifth, sixth or seventh argument of
            // GetReport depending on the study type, with null in any earlier result slots.
            switch (GageStudyType)
            {
                case QI4A.GageStudyType.nonDestructiveANOVA:
                    reportResult = GetReport(GageStudyType, userInputColumn, inputs, gageRnROptions, results);
                    break;
                case QI4A.GageStudyType.nonDestructiveXbarAndR:
                    reportResult = GetReport(GageStudyType, userInputColumn, inputs, gageRnROptions, null, results);
                    break;
                case QI4A.GageStudyType.destructiveANOVA:
                    reportResult = GetReport(GageStudyType, userInputColumn, inputs, gageRnROptions, null, null, results);
                    break;
                default:
                    // An unrecognised study type is only logged and does not throw, so the caller
                    // receives string.Empty. The logged message holds no placeholder, so the
                    // actual enum value is not recorded.
                    log.Fatal($"invalid enum type : GageStudyType");
                    break;
            }

            return reportResult;
        }
    }
}
