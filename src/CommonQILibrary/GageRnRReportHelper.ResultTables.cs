using QI4A;
using NLog;
using Newtonsoft.Json;
using QIEngineWrapper.Models;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

namespace CommonQILibrary
{
    public partial class GageRnRReportHelper
    {
        /// <summary>
        /// Fills the standard-deviation table for a crossed study and inserts it into htmlTXT. Each
        /// component row shows its SD, the study variation (SD × studyVariation) and its share of
        /// the total SD. When tolerance is non-zero, a share of the tolerance is added. For
        /// example, with SD 0.5, studyVariation 6, total SD 2 and tolerance 10, the row reads 0.5,
        /// 3.00000, 25.00, 30.00000.
        /// </summary>
        private static void createLowerGageRnRAnovaTable(GageRNRAnovaCrossedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT, GageRnROptions gageRnROptions)
        {
            GageRNRAnovaCrossedOutputGageRNR gageRNRAnovaCrossedOutputGageRNR = results.GageRNR;
            var studyVariation = gageRnROptions.studyVariation;
            var tolerance = gageRnROptions.tolerance;

            // The tolerance column appears only when tolerance is non-zero. Every row below adds
            // its tolerance cell under the same test, so each row's cell count stays equal to the
            // header count minus the label column.
            var headers = new List<string>(tolerance != 0 ? new string[] { "요인", "표준편차 (SD)", $"연구변동 ({studyVariation} x SD)", "%연구변동 대비 (%SV)", "%공차대비 (SV/Toler)" } : new string[] { "요인", "표준편차 (SD)", $"연구변동 ({studyVariation} x SD)", "연구변동 대비 (%SV)" });

            // bodies1 holds one label per component row, and bodies2 holds that row's cells one
            // after another. bodies3 and bodies4 hold the total row in the same way, so it is kept
            // apart from the component rows.
            IList<string> bodies1 = new List<string>();
            IList<string> bodies2 = new List<string>();
            IList<string> bodies3 = new List<string>();
            IList<string> bodies4 = new List<string>();
            
            // The loop index only fixes the row order. The switch cases are the real row list, and
            // a case with no entries yields no row.
            for (var i = 0; i < 7; i++)
            {
                switch (i)
                {
                    case 0:
                        bodies1.Add("전체 Gage R&R");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation);
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation) * studyVariation).ToString("F5"));
                        // A total SD of zero does not throw here. Double division gives NaN or
                        // Infinity, which is then printed as text.
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0 || tolerance != 0)
                        {

                            bodies2.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                        }
                        break;
                    case 1:
                        // The leading spaces indent the label to show nesting. Two spaces mark
                        // parts of the total Gage R&R, and four spaces mark parts of
                        // reproducibility.
                        bodies1.Add(new string(' ', 2) + "반복성");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation);
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation) * studyVariation).ToString("F5"));
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {

                            bodies2.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                        }
                        break;
                    case 2:
                        bodies1.Add(new string(' ', 2) + "재현성");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation);
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation) * studyVariation).ToString("F5"));
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {

                            bodies2.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                        }
                        break;
                    case 3:
                        bodies1.Add(new string(' ', 4) + $"{userInputColumn.operators}");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Operators.StandardDeviation);
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Operators.StandardDeviation) * studyVariation).ToString("F5"));
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Operators.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {

                            bodies2.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Operators.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                        }
                        break;
                    case 4:
                        if (gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators != null && gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.StandardDeviation != "*" && Convert.ToDouble(results.TableWithInteraction.SamplesCrossOperators.P) < gageRnROptions.removeInteraction)
                        {
                            bodies1.Add(new string(' ', 4) + $"{userInputColumn.operators}*{userInputColumn.partNumbers}");
                            bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.StandardDeviation);
                            bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.StandardDeviation) * studyVariation).ToString("F5"));
                            bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                            if (tolerance != 0)
                            {

                                bodies2.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                            }
                        }
                        break;
                    case 5:
                        bodies1.Add("부품 대 부품");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation);
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation) * studyVariation).ToString("F5"));
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            bodies2.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                        }
                        break;
                    case 6:
                        // The total row goes to bodies3 and bodies4 instead of bodies1 and
                        // bodies2, so the table builder can render it apart from the component
                        // rows.
                        bodies3.Add("전체 분산");
                        bodies4.Add(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation);
                        bodies4.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * studyVariation).ToString("F5"));
                        // The total's own share is always its SD divided by itself, which is
                        // 100.00 whenever the total SD is non-zero.
                        bodies4.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            bodies4.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                        }
                        break;
                }
            }

            // No caption is passed here, unlike the variance table, which passes "Gage R&R".
            StringBuilder gageRnTable = HTMLManager.CreateIncludeThTableHTML(headers, bodies1, bodies2, bodies3, bodies4);

            // Regex.Replace substitutes every match of the placeholder, so each occurrence in
            // htmlTXT receives this table. '$' is a substitution token in a replacement, so it is
            // doubled to keep column names as they are.
            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Fills the variance-component table for a crossed study. Variances and contribution
        /// percentages are copied as strings from the engine without parsing, so no conversion can
        /// fail here.
        /// </summary>
        private static void createUpperGageRnRAnovaTable(GageRNRAnovaCrossedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT, GageRnROptions gageRnROptions)
        {
            GageRNRAnovaCrossedOutputGageRNR gageRNRAnovaCrossedOutputGageRNR = results.GageRNR;
            IList<string> headers = new List<string>(new string[] { "요인", "분산", "%분산의 기여율" });

            IList<string> bodies1 = new List<string>();
            IList<string> bodies2 = new List<string>();
            IList<string> bodies3 = new List<string>();
            IList<string> bodies4 = new List<string>();
            for (var i = 0; i < 7; i++)
            {
                switch (i)
                {
                    case 0:
                        bodies1.Add("전체 Gage R&R");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.Variance);
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.VariacePercentage);
                        break;
                    case 1:
                        bodies1.Add(new string(' ', 2) + "반복성");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Repeatability.Variance);
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Repeatability.VariacePercentage);
                        break;
                    case 2:
                        bodies1.Add(new string(' ', 2) + "재현성");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.Variance);
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.VariacePercentage);
                        break;
                    case 3:
                        bodies1.Add(new string(' ', 4) + $"{userInputColumn.operators}");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Operators.Variance);
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Operators.VariacePercentage);
                        break;
                    case 4:
                        // This uses the same inclusion test as the SD table, except that it checks
                        // Variance for "*". The two tables therefore list the interaction row
                        // under the same conditions as long as the engine marks SD and variance
                        // alike.
                        if (gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators != null && gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.Variance != "*" && Convert.ToDouble(results.TableWithInteraction.SamplesCrossOperators.P) < gageRnROptions.removeInteraction)
                        {
                            bodies1.Add(new string(' ', 4) + $"{userInputColumn.operators} * {userInputColumn.partNumbers}");
                            bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.Variance);
                            bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.VariacePercentage);
                        }
                        break;
                    case 5:
                        bodies1.Add("부품 대 부품");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.PartToPart.Variance);
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.PartToPart.VariacePercentage);
                        break;
                    case 6:
                        bodies3.Add("전체 분산");
                        bodies4.Add(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.Variance);
                        bodies4.Add(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.VariacePercentage);
                        break;
                }
            }

            // The "Gage R&R" caption is passed here, so this table appears as the titled one.
            StringBuilder gageRnTable = HTMLManager.CreateIncludeThTableHTML(headers, bodies1, bodies2, bodies3, bodies4, "Gage R&R");

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Builds the two-way ANOVA table with the part-by-operator interaction term. The order is
        /// parts, operators, interaction, repeatability, then total.
        /// </summary>
        private static void createInteractionAnovaWithTable(GageRNRAnovaCrossedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT)
        {
            GageRNRAnovaCrossedOutputSamples gageRNRAnovaCrossedOutputSamples = results.TableWithInteraction.Samples;
            GageRNRAnovaCrossedOutputOperators2 gageRNRAnovaCrossedOutputOperators2 = results.TableWithInteraction.Operators;
            GageRNRAnovaCrossedOutputSamplesCrossOperators2 gageRNRAnovaCrossedOutputSamplesCrossOperators2 = results.TableWithInteraction.SamplesCrossOperators;
            GageRNRAnovaCrossedOutputRepeatability2 gageRNRAnovaCrossedOutputRepeatability2 = results.TableWithInteraction.Repeatability;
            GageRNRAnovaCrossedOutputTotal gageRNRAnovaCrossedOutputTotal = results.TableWithInteraction.Total;

            IList<string> headers = new List<string>(new string[] { "요인", "자유도(df)", "제곱합(SS)", "제곱 평균(MS)", "등분산비(Fo)", "유의 확률(p-값)" });

            IList<string> bodies1 = new List<string>();
            IList<string> bodies2 = new List<string>();
            IList<string> bodies3 = new List<string>();
            IList<string> bodies4 = new List<string>();

            for (var i = 0; i < 5; i++)
            {
                switch (i)
                {
                    case 0:
                        bodies1.Add(userInputColumn.partNumbers);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamples.DegreeOfFreedom);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamples.SumOfSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamples.MeanSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamples.F);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamples.P);
                        break;
                    case 1:
                        bodies1.Add(userInputColumn.operators);
                        bodies2.Add(gageRNRAnovaCrossedOutputOperators2.DegreeOfFreedom);
                        bodies2.Add(gageRNRAnovaCrossedOutputOperators2.SumOfSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputOperators2.MeanSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputOperators2.F);
                        bodies2.Add(gageRNRAnovaCrossedOutputOperators2.P);
                        break;
                    case 2:
                        bodies1.Add($"{userInputColumn.partNumbers} * {userInputColumn.operators}");
                        bodies2.Add(gageRNRAnovaCrossedOutputSamplesCrossOperators2.DegreeOfFreedom);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamplesCrossOperators2.SumOfSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamplesCrossOperators2.MeanSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamplesCrossOperators2.F);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamplesCrossOperators2.P);
                        break;
                    case 3:
                        bodies1.Add("Repeatability");
                        bodies2.Add(gageRNRAnovaCrossedOutputRepeatability2.DegreeOfFreedom);
                        bodies2.Add(gageRNRAnovaCrossedOutputRepeatability2.SumOfSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputRepeatability2.MeanSquares);
                        // Repeatability has no F or p-value, so nulls fill those cells and keep
                        // the row at five cells.
                        bodies2.Add(null);
                        bodies2.Add(null);
                        break;
                    case 4:
                        bodies3.Add("Total");
                        bodies4.Add(gageRNRAnovaCrossedOutputTotal.DegreeOfFreedom);
                        bodies4.Add(gageRNRAnovaCrossedOutputTotal.SumOfSquares);
                        // The total row carries only df and SS. Three nulls keep it as wide as the
                        // header.
                        bodies4.Add(null);
                        bodies4.Add(null);
                        bodies4.Add(null);
                        break;
                }
            }

            StringBuilder gageRnWithTable = HTMLManager.CreateIncludeThTableHTML(headers, bodies1, bodies2, bodies3, bodies4, "Two-Way ANOVA Table With Interaction");

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnWithTable.ToString().Replace("$", "$$"));   
        }

        /// <summary>
        /// Builds the two-way ANOVA table with the interaction term pooled away. It has the same
        /// layout as the table with interaction, minus the interaction row.
        /// </summary>
        private static void createInteractionAnovaWithoutTable(GageRNRAnovaCrossedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT)
        {
            GageRNRAnovaCrossedOutputSamples2 gageRNRAnovaCrossedOutputSamples = results.TableWithoutInteraction.Samples;
            GageRNRAnovaCrossedOutputOperators3 gageRNRAnovaCrossedOutputOperators = results.TableWithoutInteraction.Operators;
            GageRNRAnovaCrossedOutputRepeatability3 gageRNRAnovaCrossedOutputRepeatability3 = results.TableWithoutInteraction.Repeatability;
            GageRNRAnovaCrossedOutputTotal2 gageRNRAnovaCrossedOutputTotal = results.TableWithoutInteraction.Total;

            IList<string> headers = new List<string>(new string[] { "요인", "자유도(df)", "제곱합(SS)", "제곱 평균(MS)", "등분산비(Fo)", "유의 확률(p-값)" });

            
            IList<string> bodies1 = new List<string>();
            IList<string> bodies2 = new List<string>();
            IList<string> bodies3 = new List<string>();
            IList<string> bodies4 = new List<string>();

            for (var i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        bodies1.Add(userInputColumn.partNumbers);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamples.DegreeOfFreedom);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamples.SumOfSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamples.MeanSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamples.F);
                        bodies2.Add(gageRNRAnovaCrossedOutputSamples.P);
                        break;
                    case 1:
                        bodies1.Add(userInputColumn.operators);
                        bodies2.Add(gageRNRAnovaCrossedOutputOperators.DegreeOfFreedom);
                        bodies2.Add(gageRNRAnovaCrossedOutputOperators.SumOfSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputOperators.MeanSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputOperators.F);
                        bodies2.Add(gageRNRAnovaCrossedOutputOperators.P);
                        break;
                    case 2:
                        bodies1.Add("Repeatability");
                        bodies2.Add(gageRNRAnovaCrossedOutputRepeatability3.DegreeOfFreedom);
                        bodies2.Add(gageRNRAnovaCrossedOutputRepeatability3.SumOfSquares);
                        bodies2.Add(gageRNRAnovaCrossedOutputRepeatability3.MeanSquares);
                        bodies2.Add(null);
                        bodies2.Add(null);
                        break;
                    case 3:
                        bodies3.Add("Total");
                        bodies4.Add(gageRNRAnovaCrossedOutputTotal.DegreeOfFreedom);
                        bodies4.Add(gageRNRAnovaCrossedOutputTotal.SumOfSquares);
                        bodies4.Add(null);
                        bodies4.Add(null);
                        bodies4.Add(null);
                        break;
                }
            }


            StringBuilder gageRnWithoutTable = HTMLManager.CreateIncludeThTableHTML(headers, bodies1, bodies2, bodies3, bodies4, "Two-Way ANOVA Table Without Interaction");

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnWithoutTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Builds the nested ANOVA table, in which parts are nested within operators. The operators
        /// row comes first, then parts within operators labelled as "part (operator)".
        /// </summary>
        private static void createInteractionNestedAnovaWithoutTable(GageRNRAnovaNestedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT)
        {
            GageRNRAnovaNestedOutputOperators gageRNRAnovaNestedOutputOperators = results.Table.Operators;
            GageRNRAnovaNestedOutputSamplesOnOperators gageRNRAnovaNestedOutputSamplesOnOperators = results.Table.SamplesOnOperators;
            GageRNRAnovaNestedOutputRepeatability2 gageRNRAnovaNestedOutputRepeatability2 = results.Table.Repeatability;
            GageRNRAnovaNestedOutputTotal gageRNRAnovaNestedOutputTotal = results.Table.Total;

            IList<string> headers = new List<string>(new string[] { "요인", "자유도(df)", "제곱합(SS)", "제곱 평균(MS)", "등분산비(Fo)", "유의 확률(p-값)" });

            IList<string> bodies1 = new List<string>();
            IList<string> bodies2 = new List<string>();
            IList<string> bodies3 = new List<string>();
            IList<string> bodies4 = new List<string>();

            for (var i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        bodies1.Add(userInputColumn.operators);
                        bodies2.Add(gageRNRAnovaNestedOutputOperators.DegreeOfFreedom);
                        bodies2.Add(gageRNRAnovaNestedOutputOperators.SumOfSquares);
                        bodies2.Add(gageRNRAnovaNestedOutputOperators.MeanSquares);
                        bodies2.Add(gageRNRAnovaNestedOutputOperators.F);
                        bodies2.Add(gageRNRAnovaNestedOutputOperators.P);
                        break;
                    case 1:
                        // The label "part (operator)" is the usual notation for a factor nested
                        // within another.
                        bodies1.Add($"{userInputColumn.partNumbers} ({userInputColumn.operators})");
                        bodies2.Add(gageRNRAnovaNestedOutputSamplesOnOperators.DegreeOfFreedom);
                        bodies2.Add(gageRNRAnovaNestedOutputSamplesOnOperators.SumOfSquares);
                        bodies2.Add(gageRNRAnovaNestedOutputSamplesOnOperators.MeanSquares);
                        bodies2.Add(gageRNRAnovaNestedOutputSamplesOnOperators.F);
                        bodies2.Add(gageRNRAnovaNestedOutputSamplesOnOperators.P);
                        break;
                    case 2:
                        bodies1.Add("Repeatability");
                        bodies2.Add(gageRNRAnovaNestedOutputRepeatability2.DegreeOfFreedom);
                        bodies2.Add(gageRNRAnovaNestedOutputRepeatability2.SumOfSquares);
                        bodies2.Add(gageRNRAnovaNestedOutputRepeatability2.MeanSquares);
                        bodies2.Add(null);
                        bodies2.Add(null);
                        break;
                    case 3:
                        bodies3.Add("Total");
                        bodies4.Add(gageRNRAnovaNestedOutputTotal.DegreeOfFreedom);
                        bodies4.Add(gageRNRAnovaNestedOutputTotal.SumOfSquares);
                        bodies4.Add(null);
                        bodies4.Add(null);
                        bodies4.Add(null);
                        break;
                }
            }


            StringBuilder gageRnWithoutTable = HTMLManager.CreateIncludeThTableHTML(headers, bodies1, bodies2, bodies3, bodies4);

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnWithoutTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Fills the variance table for a nested study. There is no separate operator or
        /// interaction row, and the part-within-operator component is shown indented under
        /// reproducibility.
        /// </summary>
        private static void createUpperGageRnRNestedAnovaTable(GageRNRAnovaNestedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT)
        {
            GageRNRAnovaNestedOutputGageRNR gageRNRAnovaCrossedOutputGageRNR = results.GageRNR;
            IList<string> headers = new List<string>(new string[] { "요인", "분산", "%분산의 기여율" });

            IList<string> bodies1 = new List<string>();
            IList<string> bodies2 = new List<string>();
            IList<string> bodies3 = new List<string>();
            IList<string> bodies4 = new List<string>();
            for (var i = 0; i < 6; i++)
            {
                switch (i)
                {
                    case 0:
                        bodies1.Add("전체 Gage R&R");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.Variance);
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.VariacePercentage);
                        break;
                    case 1:
                        bodies1.Add(new string(' ', 2) + "반복성");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Repeatability.Variance);
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Repeatability.VariacePercentage);
                        break;
                    case 2:
                        bodies1.Add(new string(' ', 2) + "재현성");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.Variance);
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.VariacePercentage);
                        break;
                    case 3:
                        bodies1.Add(new string(' ', 4) + $"{userInputColumn.partNumbers} ({userInputColumn.operators})");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.PartToPart.Variance);
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.PartToPart.VariacePercentage);
                        break;
                    case 4:
                        bodies3.Add("전체 분산");
                        bodies4.Add(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.Variance);
                        bodies4.Add(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.VariacePercentage);
                        break;
                }
            }

            StringBuilder gageRnTable = HTMLManager.CreateIncludeThTableHTML(headers, bodies1, bodies2, bodies3, bodies4, "Gage R&R");

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Fills the SD table for a nested study with the same formulas and tolerance rule as the
        /// crossed version. The rows are total Gage R&amp;R, repeatability, reproducibility, part
        /// within operator, then the total.
        /// </summary>
        private static void createLowerGageRnRNestedAnovaTable(GageRNRAnovaNestedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT, GageRnROptions gageRnROptions)
        {
            GageRNRAnovaNestedOutputGageRNR gageRNRAnovaCrossedOutputGageRNR = results.GageRNR;
            var studyVariation = gageRnROptions.studyVariation;
            var tolerance = gageRnROptions.tolerance;

            var headers = new List<string>(tolerance != 0 ? new string[] { "요인", "표준편차 (SD)", $"연구변동 ({studyVariation} x SD)", "%연구변동 대비 (%SV)", "%공차대비 (SV/Toler)" } : new string[] { "요인", "표준편차 (SD)", $"연구변동 ({studyVariation} x SD)", "%연구변동 대비 (%SV)" });

            IList<string> bodies1 = new List<string>();
            IList<string> bodies2 = new List<string>();
            IList<string> bodies3 = new List<string>();
            IList<string> bodies4 = new List<string>();

            for (var i = 0; i < 5; i++)
            {
                switch (i)
                {
                    case 0:
                        bodies1.Add("전체 Gage R&R");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation);
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation) * studyVariation).ToString("F5"));
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            bodies2.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                        }
                        break;
                    case 1:
                        bodies1.Add(new string(' ', 2) + "반복성");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation);
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation) * studyVariation).ToString("F5"));
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            bodies2.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                        }
                        break;
                    case 2:
                        bodies1.Add(new string(' ', 2) + "재현성");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation);
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation) * studyVariation).ToString("F5"));
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            bodies2.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                        }
                        break;
                    case 3:
                        // This row shows the PartToPart SD under the nested label and indented as
                        // part of reproducibility, matching the nested variance table.
                        bodies1.Add(new string(' ', 4) + $"{userInputColumn.partNumbers} ({userInputColumn.operators})");
                        bodies2.Add(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation);
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation) * studyVariation).ToString("F5"));
                        bodies2.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            bodies2.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                        }
                        break;
                    case 4:
                        bodies3.Add("전체 분산");
                        bodies4.Add(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation);
                        bodies4.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * studyVariation).ToString("F5"));
                        bodies4.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            bodies4.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * studyVariation) / Convert.ToDouble(tolerance) * 100).ToString("F5"));
                        }
                        break;
                }
            }

            StringBuilder gageRnTable = HTMLManager.CreateIncludeThTableHTML(headers, bodies1, bodies2, bodies3, bodies4);

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Fills the variance table for an average-and-range study. No options or column names are
        /// needed because the labels are fixed text.
        /// </summary>
        private static void createUpperGageRnRXbarRTable(GageRNRXbarROutputContents results, ref string htmlTXT)
        {
            GageRNRXbarROutputGageRNR gageRNRXbarROutputGageRNR = results.GageRNR;
            IList<string> headers = new List<string>(new string[] { "요인", "분산", "%분산의 기여율" });
            IList<string> bodies1 = new List<string>();
            IList<string> bodies2 = new List<string>();
            IList<string> bodies3 = new List<string>();
            IList<string> bodies4 = new List<string>();
            for(int i = 0; i < 5; i++)
            {
                switch(i)
                {
                    case 0:
                        bodies1.Add("전체 Gage R&R");
                        bodies2.Add(gageRNRXbarROutputGageRNR.TotalGageRNR.Variance);
                        bodies2.Add(gageRNRXbarROutputGageRNR.TotalGageRNR.VariacePercentage);
                        break;
                    case 1:
                        bodies1.Add(new string(' ', 2) + "반복성");
                        bodies2.Add(gageRNRXbarROutputGageRNR.Repeatability.Variance);
                        bodies2.Add(gageRNRXbarROutputGageRNR.Repeatability.VariacePercentage);
                        break;
                    case 2:
                        bodies1.Add(new string(' ', 2) + "재현성");
                        bodies2.Add(gageRNRXbarROutputGageRNR.Reproducibility.Variance);
                        bodies2.Add(gageRNRXbarROutputGageRNR.Reproducibility.VariacePercentage);
                        break;
                    case 3:
                        bodies1.Add("부품 대 부품");
                        bodies2.Add(gageRNRXbarROutputGageRNR.PartToPart.Variance);
                        bodies2.Add(gageRNRXbarROutputGageRNR.PartToPart.VariacePercentage);
                        break;
                    case 4:
                        bodies3.Add("전체 분산");
                        bodies4.Add(gageRNRXbarROutputGageRNR.TotalVariation.Variance);
                        bodies4.Add(gageRNRXbarROutputGageRNR.TotalVariation.VariacePercentage);
                        break;
                }
            }

            StringBuilder gageRnTable = HTMLManager.CreateIncludeThTableHTML(headers, bodies1, bodies2, bodies3, bodies4, "Gage R&R");

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnTable.ToString());
        }
    }
}
