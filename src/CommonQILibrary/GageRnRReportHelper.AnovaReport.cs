/*
 * Fills an HTML report template with the results of a crossed ANOVA gage R&R study.
 * createGageRnRResultANOVAHTML compares the part-by-operator interaction p-value with
 * removeInteraction to choose one of two template files. It reads that file into a single string
 * and rewrites its @{...} placeholders in a fixed sequence. setJudgmentTable edits the same string
 * by ref to set the judgement markers, and getConclusionString and QdaFormulas supply the closing
 * text and the ndc figure. getANOVAConclusionString builds a separate sentence from three
 * p-values.
 */
using NLog;
using QI4A;
using System;
using System.Text.RegularExpressions;

namespace CommonQILibrary
{
    public partial class GageRnRReportHelper
    {/// <summary>
     /// 측정시스템분석 결과에 대한 보고서를 html문서로 작성합니다.
     /// </summary>
     /// <param name="numberOfOperators">측정자의 수</param>
     /// <param name="numberOfTrials">반복측정 횟수</param>
     /// <param name="tolerance">공차</param>
     /// <param name="confidenceLevel">신뢰수준</param>
     /// <param name="removeInteraction">교호작용 유무 임계치</param>
     /// <param name="results">Anova로 계산된 값</param>
        public static string createGageRnRResultANOVAHTML(int numberOfOperators, int numberOfTrials, double tolerance, double confidenceLevel, double removeInteraction, QIEngineWrapper.Models.GageRNRAnovaCrossedOutputContents results)
        {
            //html path file
            string htmlSourcePath = HTMLManager.SourceReportPath;

            //read html template
            string html_url = string.Empty;

            // The p-value is parsed once and reused both to pick the template and to gate the
            // interaction-only block, so the two decisions always agree. With removeInteraction
            // 0.05, a p of 0.01 selects the interaction template and a p of 0.2 selects the plain
            // one.
            double pValue = Convert.ToDouble(results.TableWithInteraction.SamplesCrossOperators.P);

            // The interaction template is used only when the part-by-operator interaction p-value
            // falls below the threshold; the check further down must use the same test so that
            // placeholders exist in the chosen template.
            if (pValue < removeInteraction)
                html_url = @"report_measurement_anova_interaction.html";
            else
                html_url = @"report_measurement_anova.html";
            // ReadAllText throws if the chosen template file is not under SourceReportPath, and
            // the rest of the method does not run in that case.
            string reportTXT = System.IO.File.ReadAllText(System.IO.Path.Combine(htmlSourcePath, html_url));

            //report value calc
            double GRR_SV = getGageRnRValue(results, confidenceLevel);

            //공차 0인 경우 공차 관련 항목 숨김.
            if (tolerance == 0)
            {
                // Every element with name="includeToler" gets an inline display:none. The
                // tolerance-based values are still filled in below, but they are not shown.
                reportTXT = Regex.Replace(reportTXT, @"name=""includeToler""", @"name=""includeToler"" style = ""display: none;""");
            }

            //분석결과 판단 적용
            setJudgmentTable(GRR_SV, ref reportTXT);

            //replace value
            reportTXT = Regex.Replace(reportTXT, @"@{gageMethod}", "분산분석법");
            // These header fields have no source in this method, so they are blanked to keep raw
            // placeholders out of the output.
            reportTXT = Regex.Replace(reportTXT, @"@{info.sampleName}", "");
            reportTXT = Regex.Replace(reportTXT, @"@{info.mName}", "");
            // In a custom format string '/' is the culture's date separator, so the printed
            // separator can differ from a slash.
            reportTXT = Regex.Replace(reportTXT, @"@{date}", DateTime.Now.ToString("yyyy/MM/dd"));
            reportTXT = Regex.Replace(reportTXT, @"@{info.attribute}", "");
            reportTXT = Regex.Replace(reportTXT, @"@{info.mNumber}", "");
            reportTXT = Regex.Replace(reportTXT, @"@{info.estimatorName}", "");
            // The spec is shown as half the tolerance either side of nominal. For example, a
            // tolerance of 0.5 gives "±0.25".
            reportTXT = Regex.Replace(reportTXT, @"@{info.spec}", "±" + Math.Round(tolerance / 2, 2).ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{info.mUnit}", "");
            // Only a confidenceLevel of exactly 6 is labelled 99.73%. Any other value, whatever it
            // is, is labelled 99%.
            reportTXT = Regex.Replace(reportTXT, @"@{info.confidenceLevel}", confidenceLevel == 6 ? "99.73%" : "99%");
            // Standard deviations and variance percentages are inserted as the model's own text,
            // unformatted. The sv and toler percentages are recomputed here and rounded to two
            // places.
            reportTXT = Regex.Replace(reportTXT, @"@{results.stdDev.repeatability}", results.GageRNR.Repeatability.StandardDeviation);
            reportTXT = Regex.Replace(reportTXT, @"@{results.stdDev.reproductibility}", results.GageRNR.Reproducibility.StandardDeviation);
            reportTXT = Regex.Replace(reportTXT, @"@{results.stdDev.totalGageRnR}", results.GageRNR.TotalGageRNR.StandardDeviation);
            reportTXT = Regex.Replace(reportTXT, @"@{results.stdDev.totalVariation}", results.GageRNR.TotalVariation.StandardDeviation);
            // This is the percent of total variation. For example, a total gage SD of 0.2 over a
            // total variation SD of 1.0 gives 20.
            reportTXT = Regex.Replace(reportTXT, @"@{svGageRnR}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{confidenceLevel}", confidenceLevel.ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{info.tolerance}", tolerance.ToString());
            // The percent of tolerance scales the SD by confidenceLevel: with level 6, SD 0.2 and
            // tolerance 12, 100*6*0.2/12 = 10. With tolerance 0 the double division yields
            // Infinity or NaN rather than throwing, and the rows were hidden above.
            reportTXT = Regex.Replace(reportTXT, @"@{tolerGageRnR}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation) / tolerance), 2).ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{results.TotalGageRNR.VariacePercentage}", results.GageRNR.TotalGageRNR.VariacePercentage);
            reportTXT = Regex.Replace(reportTXT, @"@{results.repeatabilityWithInteraction.ss}", results.TableWithInteraction.Repeatability.SumOfSquares);
            reportTXT = Regex.Replace(reportTXT, @"@{results.paWithInteraction.ss}", results.TableWithInteraction.SamplesCrossOperators.SumOfSquares);
            reportTXT = Regex.Replace(reportTXT, @"@{results.repeatabilityWithInteraction.df}", results.TableWithInteraction.Repeatability.DegreeOfFreedom);
            reportTXT = Regex.Replace(reportTXT, @"@{results.paWithInteraction.df}", results.TableWithInteraction.SamplesCrossOperators.DegreeOfFreedom);
            reportTXT = Regex.Replace(reportTXT, @"@{svEV}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.Repeatability.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{tolerEV}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.Repeatability.StandardDeviation) / tolerance), 2).ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{results.Repeatability.VariacePercentage}", results.GageRNR.Repeatability.VariacePercentage);
            reportTXT = Regex.Replace(reportTXT, @"@{results.aWithInteraction.ms}", results.TableWithInteraction.Operators.MeanSquares);
            reportTXT = Regex.Replace(reportTXT, @"@{results.paWithInteraction.ms}", results.TableWithInteraction.SamplesCrossOperators.MeanSquares);
            // This repeatability mean square comes from the table without interaction. The
            // interaction-only block below fills a different placeholder from the table with
            // interaction.
            reportTXT = Regex.Replace(reportTXT, @"@{results.repeatabilityWithoutInteraction.ms}", results.TableWithoutInteraction.Repeatability.MeanSquares);
            // The part count is one more than the parts' degrees of freedom.
            reportTXT = Regex.Replace(reportTXT, @"@{prevPageData.partNumbers.Count}", (Convert.ToInt32(results.TableWithInteraction.Samples.DegreeOfFreedom) + 1).ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{prevPageData.repeat}", numberOfTrials.ToString());
            // The pattern for varComp.a cannot match inside varComp.ap, because its closing brace
            // must directly follow the 'a'. The two replacements therefore work in either order.
            reportTXT = Regex.Replace(reportTXT, @"@{results.varComp.ap}", results.GageRNR.PartToPart.Variance);
            reportTXT = Regex.Replace(reportTXT, @"@{results.varComp.a}", results.GageRNR.Operators.Variance);
            reportTXT = Regex.Replace(reportTXT, @"@{svAV}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.Reproducibility.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{tolerAV}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.Reproducibility.StandardDeviation) / tolerance), 2).ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{results.Reproducibility.VariacePercentage}", results.GageRNR.Reproducibility.VariacePercentage);

            // These placeholders exist only in the interaction template, so they are filled only
            // under the same condition that selected it above.
            if (pValue < removeInteraction)
            {
                // This block runs only when the interaction template was loaded. It fills the
                // interaction row's SD, percentages and mean square, which the plain template
                // lacks.
                reportTXT = Regex.Replace(reportTXT, @"@{results.repeatabilityWithInteraction.ms}", results.TableWithInteraction.Repeatability.MeanSquares);
                reportTXT = Regex.Replace(reportTXT, @"@{results.stdDev.ap}", results.GageRNR.SamplesCrossOperators.StandardDeviation);
                reportTXT = Regex.Replace(reportTXT, @"@{svAPV}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.SamplesCrossOperators.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
                reportTXT = Regex.Replace(reportTXT, @"@{tolerAPV}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.SamplesCrossOperators.StandardDeviation) / tolerance), 2).ToString());
                reportTXT = Regex.Replace(reportTXT, @"@{results.SamplesCrossOperators.VariacePercentage}", results.GageRNR.SamplesCrossOperators.VariacePercentage);
            }

            reportTXT = Regex.Replace(reportTXT, @"@{results.pWithInteraction.ms}", results.TableWithInteraction.Samples.MeanSquares);
            reportTXT = Regex.Replace(reportTXT, @"@{prevPageData.operators.Count}", numberOfOperators.ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{results.stdDev.partToPart}", results.GageRNR.PartToPart.StandardDeviation);
            reportTXT = Regex.Replace(reportTXT, @"@{svPV}", Math.Round(100 * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2).ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{tolerPV}", Math.Round(100 * confidenceLevel * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / tolerance), 2).ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{results.PartToPart.VariacePercentage}", results.GageRNR.PartToPart.VariacePercentage);
            reportTXT = Regex.Replace(reportTXT, @"@{results.TotalVariation.VariacePercentage}", results.GageRNR.TotalVariation.VariacePercentage);
            // ndcVal shows 1.41 times part SD over gage SD, rounded to three places; for example,
            // 1.41*1.0/0.2 = 7.05. The next replacement passes the same unrounded product to
            // QdaFormulas.CalculateNdcValue.
            reportTXT = Regex.Replace(reportTXT, @"@{ndcVal}", Math.Round(1.41 * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation)), 3).ToString());
            reportTXT = Regex.Replace(reportTXT, @"@{ndc}", QdaFormulas.CalculateNdcValue(1.41 * (Convert.ToDouble(results.GageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation))).ToString());
            // GRR_SV is the same value that drove the judgement table, so the conclusion text and
            // the judgement markers rest on one figure.
            reportTXT = Regex.Replace(reportTXT, @"@{conclusion}", getConclusionString(removeInteraction, GRR_SV, results, null, null));

            // The filled HTML is returned as text and is not written to disk here.
            return reportTXT;
        }

        /// <summary>
        /// 분산분석법 리포트에서 판단 결과 표시용 테이블 html 수정
        /// </summary>
        /// <param name="grr"></param>
        /// <param name="reportTXT"></param>
        public static void setJudgmentTable(double grr, ref string reportTXT)
        {
            // Each branch below sets all three locals, which the definite-assignment rules require
            // before the replacements.
            string judgement;
            string judgement_table_bg;
            string judgement_table_mark;
            // The GRR value falls into one of three bands: below 10, from 10 up to but not
            // including 30, and 30 or more. NaN fails both comparisons and lands in the last band.
            // For example, 25 takes the middle band with the green background and the trigel mark.
            if (grr < 10)
            {
                judgement = "적합";
                judgement_table_bg = "class=\"blues_background\"";
                judgement_table_mark = "class=\"checkmark\"";
            }
            else if (grr >= 10 && grr < 30)
            {
                judgement = "조건부적합";
                judgement_table_bg = "class=\"greens_background\"";
                judgement_table_mark = "class=\"trigel\"";
            }
            else
            {
                judgement = "부적합";
                judgement_table_bg = "class=\"reds_background\"";
                judgement_table_mark = "class=\"cross\"";
            }

            // The background and mark values are full class="..." attribute text. Their
            // placeholders have to sit where the template allows an attribute.
            reportTXT = Regex.Replace(reportTXT, @"@{judgement}", judgement);
            reportTXT = Regex.Replace(reportTXT, @"@{judgement_table_bg}", judgement_table_bg);
            reportTXT = Regex.Replace(reportTXT, @"@{judgement_table_mark}", judgement_table_mark);
        }
        /// <summary>
        /// Builds one clause each for parts, operators and interaction. A p-value at or above
        /// removeInteraction gets the no-difference wording, and one below it gets the difference
        /// wording. For example, with a threshold of 0.05, a part p of 0.001 reports a difference
        /// between parts.
        /// </summary>
        public static string getANOVAConclusionString(double removeInteraction, QIEngineWrapper.Models.GageRNRAnovaCrossedOutputContents results)
        {
            string str =
              "<br><br>또한, 분산분석 결과 " +
              "부품간 " + ((Convert.ToDouble(results.TableWithInteraction.Samples.P) >= removeInteraction) ? "차이가 없고((p값 = " + results.TableWithInteraction.Samples.P + ")), " : "차이가 있고((p값 = " + results.TableWithInteraction.Samples.P + ")), ") +
              "측정자간 " + ((Convert.ToDouble(results.TableWithInteraction.Operators.P) >= removeInteraction) ? "차이가 없으며((p값 = " + results.TableWithInteraction.Operators.P + ")), " : "차이가 있으며((p값 = " + results.TableWithInteraction.Operators.P + ")), ") +
              "부품과 측정자간 교호작용은 " + ((Convert.ToDouble(results.TableWithInteraction.SamplesCrossOperators.P) >= removeInteraction) ? "차이가 없음.((p값 = " + results.TableWithInteraction.SamplesCrossOperators.P + ")) " : "차이가 있음.((p값 = " + results.TableWithInteraction.SamplesCrossOperators.P + ")) ");

            return str;
        }
    }
}
