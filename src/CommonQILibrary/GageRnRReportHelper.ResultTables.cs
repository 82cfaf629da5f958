/*
 * Turns Gage R&R engine results into HTML tables and splices each one into a report string. Each
 * method reads one result object (crossed ANOVA, nested ANOVA or Xbar-R) and builds a header list,
 * a list of row labels with a flat list of their cells, and a separate total row. It passes these
 * lists to HTMLManager.CreateIncludeThTableHTML. The resulting HTML replaces the `<div
 * id="next"></div>` placeholder in the caller's htmlTXT, which is passed by ref and reassigned.
 * The order in which a caller invokes these methods decides where each table lands, because each
 * call replaces every placeholder present at that moment.
 */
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
        private static void createLowerGageRnRAnovaTable(GageRNRAnovaCrossedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT, GageRnROptions gageRnROptions)
        {
            // Every row reads from results.GageRNR. Only the interaction check also reads
            // results.TableWithInteraction.
            GageRNRAnovaCrossedOutputGageRNR gageRNRAnovaCrossedOutputGageRNR = results.GageRNR;
            // studyVariation multiplies each SD to give the study-variation cell (for example 6
            // turns an SD of 0.2 into 1.2). Its value is also printed inside a header.
            var studyVariation = gageRnROptions.studyVariation;
            // A tolerance of 0 means no tolerance column and no tolerance cells are produced
            // anywhere in this table.
            var tolerance = gageRnROptions.tolerance;

            // The header list holds the label column plus one header per cell. With tolerance set
            // there are five headers and each row adds four cells; with tolerance 0 there are four
            // headers and three cells. A change to either branch must change both the headers and
            // the cells, or the per-row cell count stops matching the header count.
            var headers = new List<string>(tolerance != 0 ? new string[] { "요인", "표준편차 (SD)", $"연구변동 ({studyVariation} x SD)", "%연구변동 대비 (%SV)", "%공차대비 (SV/Toler)" } : new string[] { "요인", "표준편차 (SD)", $"연구변동 ({studyVariation} x SD)", "연구변동 대비 (%SV)" });

            // rowHeaders holds one label per component row, and rowDatas holds that row's cells one
            // after another. sumRowHeaders and sumRowDatas hold the total row in the same way, so it is kept
            // apart from the component rows.
            IList<string> rowHeaders = new List<string>();
            IList<string> rowDatas = new List<string>();
            IList<string> sumRowHeaders = new List<string>();
            IList<string> sumRowDatas = new List<string>();
            
            // The fixed indices 0 to 6 pass through the switch only to emit rows in a set order:
            // total Gage R&R, repeatability, reproducibility, the operator part of
            // reproducibility, the optional interaction, part-to-part, and finally the total.
            for (var i = 0; i < 7; i++)
            {
                switch (i)
                {
                    case 0:
                        rowHeaders.Add("전체 Gage R&R");
                        // The first cell is the engine's SD string as given, and the other cells
                        // are recomputed from it. Example: SD 0.2, studyVariation 6, total SD 0.5
                        // and tolerance 4 give 1.20000, then 40.00, then 30.00000.
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation) * studyVariation).ToString("F5"));
                        // %SV divides by TotalVariation's SD. If that SD is 0, the double division
                        // yields NaN or infinity instead of throwing, and that formatted text goes
                        // into the cell.
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        // The tolerance cell is SV divided by tolerance as a percentage. It is
                        // added only when tolerance is non-zero, so the division never uses zero.
                        // A negative tolerance passes this test and produces a negative
                        // percentage.
                        if (tolerance != 0)
                        {

                            rowDatas.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                        }
                        break;
                    case 1:
                        // Leading spaces set the nesting shown in the label. Two spaces mark
                        // repeatability and reproducibility under total Gage R&R, and four mark
                        // the parts of reproducibility.
                        rowHeaders.Add(new string(' ', 2) + "반복성");
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation) * studyVariation).ToString("F5"));
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {

                            rowDatas.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Repeatability.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                        }
                        break;
                    case 2:
                        rowHeaders.Add(new string(' ', 2) + "재현성");
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation) * studyVariation).ToString("F5"));
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {

                            rowDatas.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                        }
                        break;
                    case 3:
                        // The operator row is labelled with the user's operator column name, so it
                        // follows whatever the input data called that column.
                        rowHeaders.Add(new string(' ', 4) + $"{userInputColumn.operators}");
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.Operators.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Operators.StandardDeviation) * studyVariation).ToString("F5"));
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Operators.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {

                            rowDatas.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.Operators.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                        }
                        break;
                    case 4:
                        if (gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators != null && gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.StandardDeviation != "*" && Convert.ToDouble(results.TableWithInteraction.SamplesCrossOperators.P) < gageRnROptions.removeInteraction)
                        {
                            rowHeaders.Add(new string(' ', 4) + $"{userInputColumn.operators}*{userInputColumn.partNumbers}");
                            rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.StandardDeviation);
                            rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.StandardDeviation) * studyVariation).ToString("F5"));
                            rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                            if (tolerance != 0)
                            {

                                rowDatas.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                            }
                        }
                        break;
                    case 5:
                        // Part-to-part has no indent, which places it at the top level outside the
                        // Gage R&R group.
                        rowHeaders.Add("부품 대 부품");
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation) * studyVariation).ToString("F5"));
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            rowDatas.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.PartToPart.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                        }
                        break;
                    case 6:
                        // The total row goes to sumRowHeaders and sumRowDatas instead of rowHeaders and
                        // rowDatas, so the table builder can render it apart from the component
                        // rows.
                        sumRowHeaders.Add("전체 분산");
                        // The first total cell is again the raw engine SD string, left unparsed.
                        sumRowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation);
                        sumRowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * studyVariation).ToString("F5"));
                        // The total's %SV is its SD divided by itself, so it prints 100.00
                        // whenever the total SD is non-zero.
                        sumRowDatas.Add((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) / Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            sumRowDatas.Add(((Convert.ToDouble(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                        }
                        break;
                }
            }

            // The total row's lists are passed separately from the component lists. No title
            // argument is given here, unlike the crossed variance table.
            StringBuilder gageRnTable = HTMLManager.CreateIncludeThTableHTML(headers, rowHeaders, rowDatas, sumRowHeaders, sumRowDatas);

            // Regex.Replace substitutes every match of the placeholder, so each occurrence in
            // htmlTXT receives this table. '$' is a substitution token in a replacement, so it is
            // doubled to keep column names as they are.
            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Builds the variance-contribution table for a crossed ANOVA study. Unlike the SD table it
        /// does no arithmetic: each row copies the engine's Variance and VariacePercentage strings
        /// into two cells. Numeric formatting is therefore whatever the engine produced, and the
        /// only value parsed is the interaction p-value.
        /// </summary>
        private static void createUpperGageRnRAnovaTable(GageRNRAnovaCrossedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT, GageRnROptions gageRnROptions)
        {
            GageRNRAnovaCrossedOutputGageRNR gageRNRAnovaCrossedOutputGageRNR = results.GageRNR;
            // There are three headers: the label column plus two cells per row, matching the two
            // Add calls in every case.
            IList<string> headers = new List<string>(new string[] { "요인", "분산", "%분산의 기여율" });

            IList<string> rowHeaders = new List<string>();
            IList<string> rowDatas = new List<string>();
            IList<string> sumRowHeaders = new List<string>();
            IList<string> sumRowDatas = new List<string>();
            for (var i = 0; i < 7; i++)
            {
                switch (i)
                {
                    case 0:
                        rowHeaders.Add("전체 Gage R&R");
                        // The Variance strings pass through untouched, so the engine's text
                        // reaches the HTML exactly as produced.
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.Variance);
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.TotalGageRNR.VariacePercentage);
                        break;
                    case 1:
                        rowHeaders.Add(new string(' ', 2) + "반복성");
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.Repeatability.Variance);
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.Repeatability.VariacePercentage);
                        break;
                    case 2:
                        rowHeaders.Add(new string(' ', 2) + "재현성");
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.Variance);
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.Reproducibility.VariacePercentage);
                        break;
                    case 3:
                        rowHeaders.Add(new string(' ', 4) + $"{userInputColumn.operators}");
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.Operators.Variance);
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.Operators.VariacePercentage);
                        break;
                    case 4:
                        // This uses the same gate as the SD table but tests the Variance string
                        // for the "*" marker instead of the SD string. Each table makes its own
                        // decision from its own field. The p-value is parsed only after the null
                        // and "*" tests pass.
                        if (gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators != null && gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.Variance != "*" && Convert.ToDouble(results.TableWithInteraction.SamplesCrossOperators.P) < gageRnROptions.removeInteraction)
                        {
                            rowHeaders.Add(new string(' ', 4) + $"{userInputColumn.operators} * {userInputColumn.partNumbers}");
                            rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.Variance);
                            rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.SamplesCrossOperators.VariacePercentage);
                        }
                        break;
                    case 5:
                        rowHeaders.Add("부품 대 부품");
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.PartToPart.Variance);
                        rowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.PartToPart.VariacePercentage);
                        break;
                    case 6:
                        sumRowHeaders.Add("전체 분산");
                        sumRowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.Variance);
                        // The total row's percentage is copied from the engine instead of being
                        // forced to 100 as in the SD table.
                        sumRowDatas.Add(gageRNRAnovaCrossedOutputGageRNR.TotalVariation.VariacePercentage);
                        break;
                }
            }

            // "Gage R&R" is passed as the extra builder argument, whereas
            // createLowerGageRnRAnovaTable passes none.
            StringBuilder gageRnTable = HTMLManager.CreateIncludeThTableHTML(headers, rowHeaders, rowDatas, sumRowHeaders, sumRowDatas, "Gage R&R");

            // After this call no placeholder remains in htmlTXT unless the inserted HTML itself
            // contains one. A later table method therefore needs a placeholder present in the
            // string to place its own table.
            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Lays out the two-way ANOVA table that includes the parts-by-operators interaction term.
        /// It copies the df, SS, MS, F and p strings from results.TableWithInteraction without
        /// parsing or reformatting them. Every row carries five cells to match the six headers.
        /// </summary>
        private static void createInteractionAnovaWithTable(GageRNRAnovaCrossedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT)
        {
            // These reads dereference results.TableWithInteraction at once, so a result without
            // that section throws here before any row is built.
            GageRNRAnovaCrossedOutputSamples gageRNRAnovaCrossedOutputSamples = results.TableWithInteraction.Samples;
            GageRNRAnovaCrossedOutputOperators2 gageRNRAnovaCrossedOutputOperators2 = results.TableWithInteraction.Operators;
            GageRNRAnovaCrossedOutputSamplesCrossOperators2 gageRNRAnovaCrossedOutputSamplesCrossOperators2 = results.TableWithInteraction.SamplesCrossOperators;
            GageRNRAnovaCrossedOutputRepeatability2 gageRNRAnovaCrossedOutputRepeatability2 = results.TableWithInteraction.Repeatability;
            GageRNRAnovaCrossedOutputTotal gageRNRAnovaCrossedOutputTotal = results.TableWithInteraction.Total;

            IList<string> headers = new List<string>(new string[] { "요인", "자유도(df)", "제곱합(SS)", "제곱 평균(MS)", "등분산비(Fo)", "유의 확률(p-값)" });

            IList<string> rowHeaders = new List<string>();
            IList<string> rowDatas = new List<string>();
            IList<string> sumRowHeaders = new List<string>();
            IList<string> sumRowDatas = new List<string>();

            // Indices 0 to 4 produce the parts, operators, interaction and repeatability rows,
            // then the total.
            for (var i = 0; i < 5; i++)
            {
                switch (i)
                {
                    case 0:
                        rowHeaders.Add(userInputColumn.partNumbers);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamples.DegreeOfFreedom);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamples.SumOfSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamples.MeanSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamples.F);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamples.P);
                        break;
                    case 1:
                        rowHeaders.Add(userInputColumn.operators);
                        rowDatas.Add(gageRNRAnovaCrossedOutputOperators2.DegreeOfFreedom);
                        rowDatas.Add(gageRNRAnovaCrossedOutputOperators2.SumOfSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputOperators2.MeanSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputOperators2.F);
                        rowDatas.Add(gageRNRAnovaCrossedOutputOperators2.P);
                        break;
                    case 2:
                        // This interaction label lists the part column first, the reverse of the
                        // order used in the Gage R&R tables.
                        rowHeaders.Add($"{userInputColumn.partNumbers} * {userInputColumn.operators}");
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamplesCrossOperators2.DegreeOfFreedom);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamplesCrossOperators2.SumOfSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamplesCrossOperators2.MeanSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamplesCrossOperators2.F);
                        // This is the same interaction P string that the crossed Gage R&R tables
                        // parse and compare with removeInteraction to decide whether to show their
                        // interaction row.
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamplesCrossOperators2.P);
                        break;
                    case 3:
                        rowHeaders.Add("Repeatability");
                        rowDatas.Add(gageRNRAnovaCrossedOutputRepeatability2.DegreeOfFreedom);
                        rowDatas.Add(gageRNRAnovaCrossedOutputRepeatability2.SumOfSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputRepeatability2.MeanSquares);
                        // Repeatability has no F or p value, so two nulls keep the row at five
                        // cells. How a null cell renders is decided by the table builder.
                        rowDatas.Add(null);
                        rowDatas.Add(null);
                        break;
                    case 4:
                        sumRowHeaders.Add("Total");
                        sumRowDatas.Add(gageRNRAnovaCrossedOutputTotal.DegreeOfFreedom);
                        sumRowDatas.Add(gageRNRAnovaCrossedOutputTotal.SumOfSquares);
                        // The total row fills only df and SS. Three nulls pad MS, F and p so the
                        // total has the same width as the other rows.
                        sumRowDatas.Add(null);
                        sumRowDatas.Add(null);
                        sumRowDatas.Add(null);
                        break;
                }
            }

            // The title argument labels this as the with-interaction ANOVA table.
            StringBuilder gageRnWithTable = HTMLManager.CreateIncludeThTableHTML(headers, rowHeaders, rowDatas, sumRowHeaders, sumRowDatas, "Two-Way ANOVA Table With Interaction");

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnWithTable.ToString().Replace("$", "$$"));   
        }

        /// <summary>
        /// Uses the same layout as the with-interaction table but reads
        /// results.TableWithoutInteraction. That section has no interaction term, so the table has
        /// three component rows plus the total. Only engine strings are copied here; nothing is
        /// parsed.
        /// </summary>
        private static void createInteractionAnovaWithoutTable(GageRNRAnovaCrossedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT)
        {
            GageRNRAnovaCrossedOutputSamples2 gageRNRAnovaCrossedOutputSamples = results.TableWithoutInteraction.Samples;
            GageRNRAnovaCrossedOutputOperators3 gageRNRAnovaCrossedOutputOperators = results.TableWithoutInteraction.Operators;
            GageRNRAnovaCrossedOutputRepeatability3 gageRNRAnovaCrossedOutputRepeatability3 = results.TableWithoutInteraction.Repeatability;
            GageRNRAnovaCrossedOutputTotal2 gageRNRAnovaCrossedOutputTotal = results.TableWithoutInteraction.Total;

            IList<string> headers = new List<string>(new string[] { "요인", "자유도(df)", "제곱합(SS)", "제곱 평균(MS)", "등분산비(Fo)", "유의 확률(p-값)" });

            
            IList<string> rowHeaders = new List<string>();
            IList<string> rowDatas = new List<string>();
            IList<string> sumRowHeaders = new List<string>();
            IList<string> sumRowDatas = new List<string>();

            // Indices 0 to 3 produce the parts, operators and repeatability rows, then the total.
            for (var i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        rowHeaders.Add(userInputColumn.partNumbers);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamples.DegreeOfFreedom);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamples.SumOfSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamples.MeanSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamples.F);
                        rowDatas.Add(gageRNRAnovaCrossedOutputSamples.P);
                        break;
                    case 1:
                        rowHeaders.Add(userInputColumn.operators);
                        rowDatas.Add(gageRNRAnovaCrossedOutputOperators.DegreeOfFreedom);
                        rowDatas.Add(gageRNRAnovaCrossedOutputOperators.SumOfSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputOperators.MeanSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputOperators.F);
                        rowDatas.Add(gageRNRAnovaCrossedOutputOperators.P);
                        break;
                    case 2:
                        // Nulls pad the F and p columns that repeatability lacks, keeping five
                        // cells per row.
                        rowHeaders.Add("Repeatability");
                        rowDatas.Add(gageRNRAnovaCrossedOutputRepeatability3.DegreeOfFreedom);
                        rowDatas.Add(gageRNRAnovaCrossedOutputRepeatability3.SumOfSquares);
                        rowDatas.Add(gageRNRAnovaCrossedOutputRepeatability3.MeanSquares);
                        rowDatas.Add(null);
                        rowDatas.Add(null);
                        break;
                    case 3:
                        sumRowHeaders.Add("Total");
                        sumRowDatas.Add(gageRNRAnovaCrossedOutputTotal.DegreeOfFreedom);
                        sumRowDatas.Add(gageRNRAnovaCrossedOutputTotal.SumOfSquares);
                        sumRowDatas.Add(null);
                        sumRowDatas.Add(null);
                        sumRowDatas.Add(null);
                        break;
                }
            }


            // The title argument labels this as the without-interaction ANOVA table.
            StringBuilder gageRnWithoutTable = HTMLManager.CreateIncludeThTableHTML(headers, rowHeaders, rowDatas, sumRowHeaders, sumRowDatas, "Two-Way ANOVA Table Without Interaction");

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnWithoutTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Builds the ANOVA table for a nested study from results.Table. The rows are operators,
        /// parts nested within operators, repeatability and the total, each padded to five cells in
        /// the same way as the crossed ANOVA tables.
        /// </summary>
        private static void createInteractionNestedAnovaWithoutTable(GageRNRAnovaNestedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT)
        {
            // The nested result has a single ANOVA section, results.Table, so there is no
            // with/without-interaction split here.
            GageRNRAnovaNestedOutputOperators gageRNRAnovaNestedOutputOperators = results.Table.Operators;
            GageRNRAnovaNestedOutputSamplesOnOperators gageRNRAnovaNestedOutputSamplesOnOperators = results.Table.SamplesOnOperators;
            GageRNRAnovaNestedOutputRepeatability2 gageRNRAnovaNestedOutputRepeatability2 = results.Table.Repeatability;
            GageRNRAnovaNestedOutputTotal gageRNRAnovaNestedOutputTotal = results.Table.Total;

            IList<string> headers = new List<string>(new string[] { "요인", "자유도(df)", "제곱합(SS)", "제곱 평균(MS)", "등분산비(Fo)", "유의 확률(p-값)" });

            IList<string> rowHeaders = new List<string>();
            IList<string> rowDatas = new List<string>();
            IList<string> sumRowHeaders = new List<string>();
            IList<string> sumRowDatas = new List<string>();

            for (var i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        rowHeaders.Add(userInputColumn.operators);
                        rowDatas.Add(gageRNRAnovaNestedOutputOperators.DegreeOfFreedom);
                        rowDatas.Add(gageRNRAnovaNestedOutputOperators.SumOfSquares);
                        rowDatas.Add(gageRNRAnovaNestedOutputOperators.MeanSquares);
                        rowDatas.Add(gageRNRAnovaNestedOutputOperators.F);
                        rowDatas.Add(gageRNRAnovaNestedOutputOperators.P);
                        break;
                    case 1:
                        // The operator column is put in parentheses after the part column to show
                        // that the parts are nested within operators.
                        rowHeaders.Add($"{userInputColumn.partNumbers} ({userInputColumn.operators})");
                        rowDatas.Add(gageRNRAnovaNestedOutputSamplesOnOperators.DegreeOfFreedom);
                        rowDatas.Add(gageRNRAnovaNestedOutputSamplesOnOperators.SumOfSquares);
                        rowDatas.Add(gageRNRAnovaNestedOutputSamplesOnOperators.MeanSquares);
                        rowDatas.Add(gageRNRAnovaNestedOutputSamplesOnOperators.F);
                        rowDatas.Add(gageRNRAnovaNestedOutputSamplesOnOperators.P);
                        break;
                    case 2:
                        rowHeaders.Add("Repeatability");
                        rowDatas.Add(gageRNRAnovaNestedOutputRepeatability2.DegreeOfFreedom);
                        rowDatas.Add(gageRNRAnovaNestedOutputRepeatability2.SumOfSquares);
                        rowDatas.Add(gageRNRAnovaNestedOutputRepeatability2.MeanSquares);
                        rowDatas.Add(null);
                        rowDatas.Add(null);
                        break;
                    case 3:
                        sumRowHeaders.Add("Total");
                        sumRowDatas.Add(gageRNRAnovaNestedOutputTotal.DegreeOfFreedom);
                        sumRowDatas.Add(gageRNRAnovaNestedOutputTotal.SumOfSquares);
                        sumRowDatas.Add(null);
                        sumRowDatas.Add(null);
                        sumRowDatas.Add(null);
                        break;
                }
            }


            // The builder is called without a title argument.
            StringBuilder gageRnWithoutTable = HTMLManager.CreateIncludeThTableHTML(headers, rowHeaders, rowDatas, sumRowHeaders, sumRowDatas);

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnWithoutTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Builds the variance-contribution table for a nested study. There is no separate operator
        /// row and no interaction row; the nested part term comes from the PartToPart block and is
        /// shown under reproducibility.
        /// </summary>
        private static void createUpperGageRnRNestedAnovaTable(GageRNRAnovaNestedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT)
        {
            GageRNRAnovaNestedOutputGageRNR gageRNRAnovaNestedOutputGageRNR = results.GageRNR;
            IList<string> headers = new List<string>(new string[] { "요인", "분산", "%분산의 기여율" });

            IList<string> rowHeaders = new List<string>();
            IList<string> rowDatas = new List<string>();
            IList<string> sumRowHeaders = new List<string>();
            IList<string> sumRowDatas = new List<string>();
            // The loop runs up to index 5, but only cases 0 to 4 exist, so its last pass adds
            // nothing.
            for (var i = 0; i < 6; i++)
            {
                switch (i)
                {
                    case 0:
                        rowHeaders.Add("전체 Gage R&R");
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.TotalGageRNR.Variance);
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.TotalGageRNR.VariacePercentage);
                        break;
                    case 1:
                        rowHeaders.Add(new string(' ', 2) + "반복성");
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.Repeatability.Variance);
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.Repeatability.VariacePercentage);
                        break;
                    case 2:
                        rowHeaders.Add(new string(' ', 2) + "재현성");
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.Reproducibility.Variance);
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.Reproducibility.VariacePercentage);
                        break;
                    case 3:
                        // PartToPart is indented four spaces here, placing it under
                        // reproducibility. In the crossed and Xbar-R tables it is a top-level row
                        // instead.
                        rowHeaders.Add(new string(' ', 4) + $"{userInputColumn.partNumbers} ({userInputColumn.operators})");
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.PartToPart.Variance);
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.PartToPart.VariacePercentage);
                        break;
                    case 4:
                        sumRowHeaders.Add("전체 분산");
                        sumRowDatas.Add(gageRNRAnovaNestedOutputGageRNR.TotalVariation.Variance);
                        sumRowDatas.Add(gageRNRAnovaNestedOutputGageRNR.TotalVariation.VariacePercentage);
                        break;
                }
            }

            // This table is titled "Gage R&R", like the crossed variance table.
            StringBuilder gageRnTable = HTMLManager.CreateIncludeThTableHTML(headers, rowHeaders, rowDatas, sumRowHeaders, sumRowDatas, "Gage R&R");

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Builds the standard-deviation table for a nested study with the same cell formulas as
        /// createLowerGageRnRAnovaTable. The cells are the engine SD, SD times studyVariation (F5),
        /// the percentage of the total SD (F2), and the percentage of tolerance (F5) when tolerance
        /// is non-zero. It has no interaction row, so no p-value is parsed.
        /// </summary>
        private static void createLowerGageRnRNestedAnovaTable(GageRNRAnovaNestedOutputContents results, UserInputColumn userInputColumn, ref string htmlTXT, GageRnROptions gageRnROptions)
        {
            GageRNRAnovaNestedOutputGageRNR gageRNRAnovaNestedOutputGageRNR = results.GageRNR;
            var studyVariation = gageRnROptions.studyVariation;
            var tolerance = gageRnROptions.tolerance;

            // The header count follows tolerance exactly as in the crossed SD table: one header
            // per cell plus the label column.
            var headers = new List<string>(tolerance != 0 ? new string[] { "요인", "표준편차 (SD)", $"연구변동 ({studyVariation} x SD)", "%연구변동 대비 (%SV)", "%공차대비 (SV/Toler)" } : new string[] { "요인", "표준편차 (SD)", $"연구변동 ({studyVariation} x SD)", "%연구변동 대비 (%SV)" });

            IList<string> rowHeaders = new List<string>();
            IList<string> rowDatas = new List<string>();
            IList<string> sumRowHeaders = new List<string>();
            IList<string> sumRowDatas = new List<string>();

            for (var i = 0; i < 5; i++)
            {
                switch (i)
                {
                    case 0:
                        rowHeaders.Add("전체 Gage R&R");
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.TotalGageRNR.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.TotalGageRNR.StandardDeviation) * studyVariation).ToString("F5"));
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.TotalGageRNR.StandardDeviation) / Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            // Example: SD 0.3, studyVariation 5.15 and tolerance 2 give 0.3 × 5.15
                            // = 1.545, then 1.545 / 2 × 100 = 77.25, written as 77.25000.
                            rowDatas.Add(((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.TotalGageRNR.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                        }
                        break;
                    case 1:
                        rowHeaders.Add(new string(' ', 2) + "반복성");
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.Repeatability.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.Repeatability.StandardDeviation) * studyVariation).ToString("F5"));
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.Repeatability.StandardDeviation) / Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            rowDatas.Add(((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.Repeatability.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                        }
                        break;
                    case 2:
                        rowHeaders.Add(new string(' ', 2) + "재현성");
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.Reproducibility.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.Reproducibility.StandardDeviation) * studyVariation).ToString("F5"));
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.Reproducibility.StandardDeviation) / Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            rowDatas.Add(((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.Reproducibility.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                        }
                        break;
                    case 3:
                        // The nested part term again reads PartToPart. It is labelled as parts
                        // within operators and indented under reproducibility.
                        rowHeaders.Add(new string(' ', 4) + $"{userInputColumn.partNumbers} ({userInputColumn.operators})");
                        rowDatas.Add(gageRNRAnovaNestedOutputGageRNR.PartToPart.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.PartToPart.StandardDeviation) * studyVariation).ToString("F5"));
                        rowDatas.Add((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.PartToPart.StandardDeviation) / Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            rowDatas.Add(((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.PartToPart.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                        }
                        break;
                    case 4:
                        sumRowHeaders.Add("전체 분산");
                        sumRowDatas.Add(gageRNRAnovaNestedOutputGageRNR.TotalVariation.StandardDeviation);
                        sumRowDatas.Add((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.TotalVariation.StandardDeviation) * studyVariation).ToString("F5"));
                        // The total's %SV is 100.00 for any non-zero total SD. A zero total SD
                        // turns every percent-of-total cell in this table into NaN or infinity
                        // text.
                        sumRowDatas.Add((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.TotalVariation.StandardDeviation) / Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.TotalVariation.StandardDeviation) * 100).ToString("F2"));
                        if (tolerance != 0)
                        {
                            sumRowDatas.Add(((Convert.ToDouble(gageRNRAnovaNestedOutputGageRNR.TotalVariation.StandardDeviation) * studyVariation) / tolerance * 100).ToString("F5"));
                        }
                        break;
                }
            }

            // The builder is called without a title argument, as in the crossed SD table.
            StringBuilder gageRnTable = HTMLManager.CreateIncludeThTableHTML(headers, rowHeaders, rowDatas, sumRowHeaders, sumRowDatas);

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnTable.ToString().Replace("$", "$$"));
        }

        /// <summary>
        /// Builds the variance-contribution table for an Xbar-R study. It takes no column names
        /// because every row label is fixed: total Gage R&amp;R, repeatability, reproducibility,
        /// part-to-part and the total. All values are the engine's strings passed through
        /// unchanged.
        /// </summary>
        private static void createUpperGageRnRXbarRTable(GageRNRXbarROutputContents results, ref string htmlTXT)
        {
            GageRNRXbarROutputGageRNR gageRNRXbarROutputGageRNR = results.GageRNR;
            IList<string> headers = new List<string>(new string[] { "요인", "분산", "%분산의 기여율" });
            IList<string> rowHeaders = new List<string>();
            IList<string> rowDatas = new List<string>();
            IList<string> sumRowHeaders = new List<string>();
            IList<string> sumRowDatas = new List<string>();
            // Indices 0 to 4 emit the rows in that fixed order. This study type has no operator
            // row and no interaction row.
            for(int i = 0; i < 5; i++)
            {
                switch(i)
                {
                    case 0:
                        rowHeaders.Add("전체 Gage R&R");
                        rowDatas.Add(gageRNRXbarROutputGageRNR.TotalGageRNR.Variance);
                        rowDatas.Add(gageRNRXbarROutputGageRNR.TotalGageRNR.VariacePercentage);
                        break;
                    case 1:
                        rowHeaders.Add(new string(' ', 2) + "반복성");
                        rowDatas.Add(gageRNRXbarROutputGageRNR.Repeatability.Variance);
                        rowDatas.Add(gageRNRXbarROutputGageRNR.Repeatability.VariacePercentage);
                        break;
                    case 2:
                        rowHeaders.Add(new string(' ', 2) + "재현성");
                        rowDatas.Add(gageRNRXbarROutputGageRNR.Reproducibility.Variance);
                        rowDatas.Add(gageRNRXbarROutputGageRNR.Reproducibility.VariacePercentage);
                        break;
                    case 3:
                        rowHeaders.Add("부품 대 부품");
                        rowDatas.Add(gageRNRXbarROutputGageRNR.PartToPart.Variance);
                        rowDatas.Add(gageRNRXbarROutputGageRNR.PartToPart.VariacePercentage);
                        break;
                    case 4:
                        // The total row goes into the separate total lists, as in every table
                        // built here.
                        sumRowHeaders.Add("전체 분산");
                        sumRowDatas.Add(gageRNRXbarROutputGageRNR.TotalVariation.Variance);
                        sumRowDatas.Add(gageRNRXbarROutputGageRNR.TotalVariation.VariacePercentage);
                        break;
                }
            }

            // The builder receives "Gage R&R" as its title argument, like the other variance
            // tables.
            StringBuilder gageRnTable = HTMLManager.CreateIncludeThTableHTML(headers, rowHeaders, rowDatas, sumRowHeaders, sumRowDatas, "Gage R&R");

            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", gageRnTable.ToString());
        }
    }
}
