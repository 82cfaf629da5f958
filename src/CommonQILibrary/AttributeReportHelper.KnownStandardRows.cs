/*
 * Builds the HTML table rows of the known-standard section of an attribute agreement report, each
 * cell holding a LaTeX formula with the numbers filled in. The method first picks a header cell
 * for the requested result type. For kappa, effectiveness and the α and β errors it writes one row
 * per appraiser, with the header cell placed only in the first row and spanning the rest. For
 * signal detection it writes a single row with the %R&R formula and, when the percentage parses,
 * the %PTR formula. Values are read through dynamic binding from whichever result object is
 * supplied, and any exception is logged and turns into a null return.
 */
using System;
using System.Linq;
using System.Text;

using QIEngineWrapper.Models;
using QI4A;

namespace CommonQILibrary
{
    public partial class AttributeReportHelper
    {
        // 기준값 정답 일치율 표 tr td 
        public static StringBuilder createKnownStandardResultReportTrHTML(AttributeAnalysisResultType type, int numberOfAppraisers, double tolerance, AttributeRNRKnownOutputContents attributeRNRKnownResults = null, AttributeRNRKnownSignalOutputContents attributeRNRKnownSignalResults = null)
        {
            // sHeader holds the header cell, sText one appraiser's formula and sResult the finished
            // rows. The method returns sResult, or null after logging when anything throws.
            var result = 0.0;
            StringBuilder sHeader = new StringBuilder();
            StringBuilder sText = new StringBuilder();
            StringBuilder sResult = new StringBuilder();
            try
            {
                // The plain results win when both are given; the cast to object lets the
                // conditional join two unrelated types. If both are null, the first member access
                // on the dynamic throws a binding exception, which the catch turns into a null
                // return.
                dynamic attributeAnalysisResult = attributeRNRKnownResults != null ? (object)attributeRNRKnownResults : attributeRNRKnownSignalResults;
                // Result types without a case leave sHeader empty.
                switch (type)
                {
                    case AttributeAnalysisResultType.standardKappa:
                        {
                            // The rowspan equals the appraiser count because this cell is emitted
                            // only in the first appraiser row and must cover every row below it.
                            sHeader.AppendLine(@" <th rowspan=""" + numberOfAppraisers + @""">")
                                    .AppendLine(@"      <span class=""mea_titl3"">기준 대비 Kappa</span>")
                                    .AppendLine(@"      <span class=""mea_titl4"">P<span class=""fs9"">o</span>= 실제 관측이 일치한 확률</span>")
                                    .AppendLine(@"      <span class=""mea_titl4"">P<span class=""fs9"">e</span>= 값이 우연히 일치할 확률</span>")
                                    .AppendLine("  </th>");
                        }
                        break;
                    case AttributeAnalysisResultType.effectiveness:
                        {
                            sHeader.AppendLine(@" <th rowspan=""" + numberOfAppraisers + @""">")
                                    .AppendLine(@"      <span class=""mea_titl3"">효과성</span>")
                                    .AppendLine(@"      <span class=""mea_titl4"">n:평가 부품수</span>")
                                    .AppendLine(@"      <span class=""mea_titl4"">r:반복 횟수</span>")
                                    .AppendLine("  </th>");
                        }
                        break;
                    case AttributeAnalysisResultType.alphaError:
                        {
                            sHeader.AppendLine(@" <th rowspan=""" + numberOfAppraisers + @""">")
                                    .AppendLine(@"      <span class=""mea_titl3"">α 오류</span>")
                                    .AppendLine(@"      <span class=""mea_titl4"">(P<span class=""fs9"">(FR)</span> 양품을 불량품으로)</span>")
                                    .AppendLine(@"      <span class=""mea_titl4"">nq : 양품수</span>")
                                    .AppendLine(@"      <span class=""mea_titl4"">r : 반복 횟수</span>")
                                    .AppendLine("  </th>");
                        }
                        break;
                    case AttributeAnalysisResultType.betaError:
                        {
                            sHeader.AppendLine(@" <th rowspan=""" + numberOfAppraisers + @""">")
                                    .AppendLine(@"      <span class=""mea_titl3"">β 오류</span>")
                                    .AppendLine(@"      <span class=""mea_titl4"">(P<span class=""fs9"">(FA)</span> 불량품을 양품으로)</span>")
                                    .AppendLine(@"      <span class=""mea_titl4"">np : 불량품수</span>")
                                    .AppendLine(@"      <span class=""mea_titl4"">r : 반복 횟수</span>")
                                    .AppendLine("  </th>");
                        }
                        break;
                }

                // These are the same four types that got a header above; they all share the
                // per-appraiser loop.
                if (type == AttributeAnalysisResultType.standardKappa || type == AttributeAnalysisResultType.effectiveness ||
                    type == AttributeAnalysisResultType.alphaError || type == AttributeAnalysisResultType.betaError)
                {
                    // totalCount is the number of parts times the number of repeats, for example
                    // N=10 and r=3 give 30. Convert.ToInt32 copes with either a numeric or a
                    // string value coming back from the dynamic lookup.
                    dynamic totalCount = Convert.ToInt32(attributeAnalysisResult.Accuracy.Total.N) * Convert.ToInt32(attributeAnalysisResult.Accuracy.Total.r);
                    // The combinations list is flat, with four consecutive entries per appraiser,
                    // so appraiser i uses entries 4i to 4i+3.
                    dynamic combinations = attributeAnalysisResult.EachAppraiserVsStandard.KappaStatistics.Cohen.AppraiserResponseCombinations;

                    for (int i = 0; i < numberOfAppraisers; i++)
                    {
                        switch (type)
                        {
                            // 효과성
                            case AttributeAnalysisResultType.effectiveness:
                                {
                                    // Name, count, N, r and the percentage all come from the
                                    // engine result. The percentage is shown as given and is not
                                    // recomputed from the other numbers.
                                    sText.Append(string.Format(@"  \begin{{align}} \frac{{측정자{0}이\ 개개의\ 평가에서\ 정답을\ 맞춘\ 수}}{{ n \times r}} & = \frac{{{1}}}{{{2} \times {3}}} \times 100 = {4}(\%) \end{{align}}",
                                                                    attributeAnalysisResult.Accuracy.Appraisers[i].Name,
                                                                    attributeAnalysisResult.Accuracy.Appraisers[i].Count,
                                                                    attributeAnalysisResult.Accuracy.Total.N,
                                                                    attributeAnalysisResult.Accuracy.Total.r,
                                                                    attributeAnalysisResult.Accuracy.Appraisers[i].Value));
                                }
                                break;
                            // 기준 대비 Kappa
                            case AttributeAnalysisResultType.standardKappa:
                                {
                                    // In the formula, entries 0 and 3 of the block are summed as
                                    // agreements for Po, and Pe is built from the products of two
                                    // margin sums, (0+2)(0+1) and (1+3)(2+3), each over
                                    // totalCount. These margins are listed twice, once for the
                                    // numerator and once for the denominator. Example with counts
                                    // 12,3,2,13 and total 30: Po=25/30,
                                    // Pe=(14/30)(15/30)+(16/30)(15/30)=0.5,
                                    // kappa=(0.833-0.5)/0.5≈0.67. The last slot shows the engine's
                                    // Kappa, not this arithmetic.
                                    object[] param = { combinations[4 * i].ObservationCount, combinations[4 * i + 3].ObservationCount, totalCount,
                                                        Convert.ToDouble(combinations[4 * i].ObservationCount) + Convert.ToDouble(combinations[4 * i + 2].ObservationCount), totalCount,
                                                        Convert.ToDouble(combinations[4 * i].ObservationCount) + Convert.ToDouble(combinations[4 * i + 1].ObservationCount), totalCount,
                                                        Convert.ToDouble(combinations[4 * i + 1].ObservationCount) + Convert.ToDouble(combinations[4 * i + 3].ObservationCount), totalCount,
                                                        Convert.ToDouble(combinations[4 * i + 2].ObservationCount) + Convert.ToDouble(combinations[4 * i + 3].ObservationCount), totalCount,
                                                        Convert.ToDouble(combinations[4 * i].ObservationCount) + Convert.ToDouble(combinations[4 * i + 2].ObservationCount), totalCount,
                                                        Convert.ToDouble(combinations[4 * i].ObservationCount) + Convert.ToDouble(combinations[4 * i + 1].ObservationCount), totalCount,
                                                        Convert.ToDouble(combinations[4 * i + 1].ObservationCount) + Convert.ToDouble(combinations[4 * i + 3].ObservationCount), totalCount,
                                                        Convert.ToDouble(combinations[4 * i + 2].ObservationCount) + Convert.ToDouble(combinations[4 * i + 3].ObservationCount), totalCount,
                                                        attributeAnalysisResult.EachAppraiserVsStandard.KappaStatistics.Cohen.AppraiserCombinations[i].Kappa };
                                    // Doubled braces are literal LaTeX braces for string.Format,
                                    // so {{{0}}} puts the value inside one pair of braces.
                                    sText.Append(string.Format(@"  \begin{{align}} \frac{{{{P}}_{{0}} - {{P}}_{{e}}}}{{1 - {{P}}_{{e}}}} & = \frac {{\frac{{{0} + {1}}}{{{2}}} - \left (\frac{{{3}}}{{{4}}}\frac{{{5}}}{{{6}}} + \frac{{{7}}}{{{8}}} \frac{{{9}}}{{{10}}} \right)}} {{1 - \left(\frac{{{11}}}{{{12}}} \frac{{{13}}}{{{14}}} + \frac{{{15}}}{{{16}}}\frac{{{17}}}{{{18}}} \right)}} \times 100 = {19}(\%) \end{{align}}", param));
                                }
                                break;
                            // α 오류
                            case AttributeAnalysisResultType.alphaError:
                                {
                                    // The denominator takes its count from AlphaError.Total.Np and
                                    // its repeat count from Accuracy.Total.r; the repeat count is
                                    // shared by all sections.
                                    sText.Append(string.Format(@"  \begin{{align}} \frac{{측정자{0}이\ 양품을\ 불량품으로\ 측정한\ 수}}{{nq \times r}} & = \frac{{{1}}}{{{2} \times {3}}} \times 100 = {4}(\%) \end{{align}}",
                                                                    attributeAnalysisResult.AlphaError.Appraisers[i].Name,
                                                                    attributeAnalysisResult.AlphaError.Appraisers[i].Count,
                                                                    attributeAnalysisResult.AlphaError.Total.Np,
                                                                    attributeAnalysisResult.Accuracy.Total.r,
                                                                    attributeAnalysisResult.AlphaError.Appraisers[i].Value));

                                }
                                break;
                            // β 오류
                            case AttributeAnalysisResultType.betaError:
                                {
                                    // The denominator takes its count from BetaError.Total.Nq,
                                    // again with Accuracy's r.
                                    sText.Append(string.Format(@"  \begin{{align}} \frac{{측정자{0}이\ 불량품을\ 양품으로\ 측정한\ 수}}{{np \times r}} & = \frac{{{1}}}{{{2} \times {3}}} \times 100 = {4}(\%) \end{{align}}",
                                                                    attributeAnalysisResult.BetaError.Appraisers[i].Name,
                                                                    attributeAnalysisResult.BetaError.Appraisers[i].Count,
                                                                    attributeAnalysisResult.BetaError.Total.Nq,
                                                                    attributeAnalysisResult.Accuracy.Total.r,
                                                                    attributeAnalysisResult.BetaError.Appraisers[i].Value));
                                }
                                break;
                        }
                        // The row label is the zero-based index i, not the appraiser name. With a
                        // single appraiser this first branch wins, so that row gets the header and
                        // the plain styling. Otherwise the last row gets the thbg3 and tbb1
                        // classes.
                        if (i == 0)
                        {
                            sResult.AppendLine(@"<tr>").AppendLine(sHeader.ToString()).AppendLine("  " + String.Format(@"<th class=""thbg""><span class=""fs16"">{0}</span></th>", i)).AppendLine("  <td>").AppendLine(sText.ToString()).AppendLine("  </td>").AppendLine("</tr>");
                        }
                        else if (i == numberOfAppraisers - 1)
                        {
                            sResult.AppendLine(@"<tr>").AppendLine("  " + String.Format(@"<th class=""thbg3""><span class=""fs16"">{0}</span></th>", i)).AppendLine(@"  <td class=""tbb1"">").AppendLine(sText.ToString()).AppendLine("  </td>").AppendLine("</tr>");
                        }
                        else
                        {
                            sResult.AppendLine(@"<tr>").AppendLine("  " + String.Format(@"<th class=""thbg""><span class=""fs16"">{0}</span></th>", i)).AppendLine("  <td>").AppendLine(sText.ToString()).AppendLine("  </td>").AppendLine("</tr>");
                        }
                        // Without the clear, each row would also carry the formulas of every
                        // earlier appraiser.
                        sText.Clear();

                    }
                }
                
                //신호탐지법
                if(type == AttributeAnalysisResultType.signalDetection)
                {
                    // The signal detection header spans both leading columns, because this section
                    // has no per-appraiser index column.
                    sResult.AppendLine(@"<tr>").AppendLine(" <th colspan=\"2\">").AppendLine(@"      <span class=""mea_titl3"">신호탐지법</span>").AppendLine(" </th>").AppendLine(" <td>");

                    // Equals is true only when the dynamic refers to the signal object, that is,
                    // when no plain results were passed. Otherwise the cell stays empty but is
                    // still closed below.
                    if (attributeAnalysisResult.Equals(attributeRNRKnownSignalResults) &&
                        attributeAnalysisResult.SignalDetection != null)
                    {
                        // d is the mean of dLBL and dUBL divided by six standard deviations. For
                        // example, 0.2 and 0.4 with StDev 0.5 give 0.3/3 = 10%. The shown
                        // percentage is the engine's RnRPercentage.
                        sResult.Append(string.Format(@"  \begin{{align}} \%R\&R & = \frac{{d}}{{6{{\sigma}}_{{total}}}} = \frac{{\frac{{{{d}}_{{LBL}} + {{d}}_{{UBL}}}}{{2}}}}{{6{{\sigma}}_{{total}}}} = \frac{{\frac{{{0} + {1}}}{{2}}}}{{6 \times {2}}} \times 100 = {3}(\%) \end{{align}}", attributeAnalysisResult.SignalDetection.dLBL, attributeAnalysisResult.SignalDetection.dUBL, attributeAnalysisResult.SignalDetection.StDev, attributeAnalysisResult.SignalDetection.RnRPercentage)); 

                        // The parsed number in result is not used; the parse only decides whether
                        // the %PTR line appears, so a non-numeric percentage drops that line.
                        if (double.TryParse(attributeAnalysisResult.SignalDetection.PTRPercentage, out result))
                        {
                            // The caller's tolerance stands in for USL−LSL. For example, 0.2 and
                            // 0.4 with tolerance 3 give 0.3/3 = 10%.
                            sResult.Append(string.Format(@"  \begin{{align}} \%PTR & = \frac{{d}}{{USL-LSL}} = \frac{{\frac{{{{d}}_{{LBL}} + {{d}}_{{UBL}}}}{{2}}}}{{USL-LSL}} = \frac{{\frac{{{0} + {1}}}{{2}}}}{{{2}}} \times 100 = {3}(\%) \end{{align}}", attributeAnalysisResult.SignalDetection.dLBL, attributeAnalysisResult.SignalDetection.dUBL, tolerance, attributeAnalysisResult.SignalDetection.PTRPercentage));
                        }

                    }

                    // The cell and row are closed whether or not any formula was written.
                    sResult.AppendLine(@" </td>").AppendLine("</tr>");
                }

                // For types handled by neither branch, this is an empty builder rather than null.
                return sResult;
            }
            catch (Exception ex)
            {
                // Returning null instead of rethrowing leaves the caller to handle a missing
                // section.
                log.Error(ex);
                return null;
            }
        }

    }
}
