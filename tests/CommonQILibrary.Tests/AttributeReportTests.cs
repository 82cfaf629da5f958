/*
 * Checks the HTML and conclusion text that AttributeReportHelper builds for attribute agreement
 * studies, with and without a known standard. Each test feeds it engine results from
 * EngineResults, so every expected number below can be traced back to those fixtures. The
 * whole-report tests first assert that no "@{" placeholder is left in the template. The narrower
 * tests then call the table, judgement and conclusion builders one at a time to pin down banding
 * thresholds, rounding and the null returns.
 */
using QI4A;

namespace CommonQILibrary.Tests;

public class AttributeReportTests
{
    [Fact]
    public void KnownStandardReportFillsRowsJudgementAndConclusion()
    {
        var html = AttributeReportHelper.createAttributeAgreementAnalysisResultHTML(2, 0, 6, out var fileName, null, AttributAnalysisMSAType.AttributeStandardKnown, EngineResults.Known());

        Assert.Equal(HTMLManager.REPORT_FILE_MEASUREMENT_ATTRIBUTE, fileName);
        Assert.DoesNotContain("@{", html);
        Assert.Contains("<th rowspan=\"2\">", html);
        // The first four response counts are 7, 1, 0 and 12, which sum to 20. Matches are 7 + 12,
        // and the expected-agreement terms use the pair sums 7+1=8, 0+12=12, 7+0=7 and 1+12=13.
        Assert.Contains(@"\frac {\frac{7 + 12}{20} - \left (\frac{7}{20}\frac{8}{20} + \frac{13}{20} \frac{12}{20} \right)}", html);
        // A matched 19 of N=10 parts judged r=2 times, and 19/20 is 95%.
        Assert.Contains(@"\frac{19}{10 \times 2} \times 100 = 95(\%)", html);
        // The right-hand 6 is B's alpha rate from the engine as given, shown next to B's count 2
        // and Np=6. It is not the quotient 2/12.
        Assert.Contains(@"\frac{2}{6 \times 2} \times 100 = 6(\%)", html);
        // Likewise 2.5 is B's beta rate from the engine, beside B's count 1 and Nq=4.
        Assert.Contains(@"\frac{1}{4 \times 2} \times 100 = 2.5(\%)", html);
        Assert.Contains("<th class=\"thbg3\"><span class=\"fs16\">1</span></th>", html);
        // No signal-detection results are passed, so the signal-detection row keeps an empty cell.
        Assert.Contains("신호탐지법</span>\n </th>\n <td>\n </td>", html.ReplaceLineEndings("\n"));
        // Effectiveness total 90 falls in the top band, which gets the blue background and
        // checkmark.
        Assert.Contains("<td class=\"blues_background\"><span class=\"checkmark\"></span>적합</td>", html);
        Assert.Contains("<td colspan=\"3\">6</td>", html);
        // Both kappas (85 and 78) are at least 75, so the text names only the lowest, B.
        // Effectiveness 90 names B's 85, and B's alpha 6 and beta 2.5 both land in the conditional
        // band.
        Assert.Contains("기준 대비 Kappa((K)) 계수의 경우 모두 75%이상으로 적합하고 측정자 B 의 Kappa((K)) 계수가 78% 로 낮다.<br>"
            + "기준 대비 측정자별 효과성의 경우  평균 90% 이상으로 적합하고 측정자 B의 효과성이 85%로 가장 낮다.<br>"
            + "측정자 B의 경우 α 오류가 6%로 조건부 적합, β 오류가 2.5%로 조건부 적합하다. <br>", html);
    }

    [Fact]
    public void SignalDetectionReportShowsPtrOnlyWhenItsPercentageIsNumeric()
    {
        // The second argument 3 becomes the USL-LSL denominator in the PTR formula, and the third,
        // 6, multiplies StDev 0.5 in the R&R formula.
        var html = AttributeReportHelper.createAttributeAgreementAnalysisResultHTML(2, 3, 6, out var fileName, null, AttributAnalysisMSAType.AttributeStandardKnown, null, EngineResults.KnownSignal());
        // A PTR percentage of "*" is not numeric, and the next asserts expect the whole PTR line
        // to vanish while %R&R stays.
        var withoutPtr = AttributeReportHelper.createAttributeAgreementAnalysisResultHTML(2, 3, 6, out _, null, AttributAnalysisMSAType.AttributeStandardKnown, null, EngineResults.KnownSignal("*"));

        Assert.Equal(HTMLManager.REPORT_FILE_MEASUREMENT_ATTRIBUTE, fileName);
        Assert.DoesNotContain("@{", html);
        // (0.2 + 0.4)/2 = 0.3 and 6 × 0.5 = 3, so the quotient gives 10%, matching the engine's
        // RnRPercentage.
        Assert.Contains(@"\frac{\frac{0.2 + 0.4}{2}}{6 \times 0.5} \times 100 = 10(\%)", html);
        // The trailing 5 is the engine's PTRPercentage, printed beside the formula as given.
        Assert.Contains(@"\%PTR & = \frac{d}{USL-LSL} = \frac{\frac{{d}_{LBL} + {d}_{UBL}}{2}}{USL-LSL} = \frac{\frac{0.2 + 0.4}{2}}{3} \times 100 = 5(\%)", html);
        Assert.Contains(@"\%R\&R", withoutPtr);
        Assert.DoesNotContain("PTR", withoutPtr);
    }

    [Fact]
    public void UnknownStandardReportFillsRowsJudgementAndConclusion()
    {
        // Responses ["OK"] and the unknown-standard type select the other template file and fill
        // the repeatability and reproducibility rows.
        var html = AttributeReportHelper.createAttributeAgreementAnalysisResultHTML(2, 0, 6, out var fileName, ["OK"], AttributAnalysisMSAType.AttributeStandardUnKnown, null, null, EngineResults.Unknown());

        Assert.Equal(HTMLManager.REPORT_FILE_MEASUREMENT_ATTRIBUTE_UNKNOWN, fileName);
        Assert.DoesNotContain("@{", html);
        // Repeatability total 96 sits in a cell spanning both appraiser rows, after A's OK 60% and
        // NG 30% shares.
        Assert.Contains("<th class=\"thbg\"><span class=\"fs16\">A</span></th>\n  <td>60%</td>\n  <td>30%</td>\n  <td class=\"tbb1\" rowspan=\"2\">96%</td>", html.ReplaceLineEndings("\n"));
        Assert.Contains("<th class=\"thbg3\"><span class=\"fs16\">B</span></th>\n  <td class=\"tbb1\">70%</td>\n  <td class=\"tbb1\">30%</td>", html.ReplaceLineEndings("\n"));
        Assert.Contains("<td class=\"tbb1\">55%</td>\n  <td class=\"tbb1\">25%</td>\n  <td class=\"tbb1\">92%</td>", html.ReplaceLineEndings("\n"));
        // Repeatability 96 and reproducibility 92 give a conditional judgement.
        Assert.Contains("<td class=\"greens_background\"><span class=\"trigel\"></span>조건부 적합</td>", html);
        Assert.Contains("전체적으로 반복성은 96%로 적합하며, 반복성이 가장 낮은 것은 B 불량품이다. <br>"
            + "전체적으로 재현성은 92%로 조건부 적합하며, 재현성이 가장 낮은 것은 불량품이다. ", html);
    }

    /// <summary>
    /// At 60 and 50 both kappas exceed 40, and only the lowest appraiser is named. At 30 and 20
    /// both are at or below 40, and every appraiser in that band is listed with its value.
    /// </summary>
    [Theory]
    [InlineData("60", "50", "모두 40%초과로 조건부 적합하고 측정자 B 의 Kappa((K)) 계수가 50% 로 낮다.")]
    [InlineData("30", "20", "40%이하로 부적합하고 측정자 A, 측정자 B 의 Kappa((K)) 계수가 30%, 20%로 가장 낮다.")]
    public void KappaConclusionListsEveryLowAppraiserOnlyAtOrBelowForty(string kappaA, string kappaB, string expected)
    {
        var conclusion = AttributeReportHelper.getConclusionString(EngineResults.Known(kappaA: kappaA, kappaB: kappaB));

        Assert.StartsWith("기준 대비 Kappa((K)) 계수의 경우 " + expected + "<br>", conclusion);
    }

    /// <summary>
    /// 89.5 must reach the top band and 80.5 must stay in the middle band, so the total is rounded
    /// before it is compared. The leading spaces in the expected parts are part of the produced
    /// text.
    /// </summary>
    [Theory]
    [InlineData("89.5", " 평균 90% 이상으로 적합하고", "적합")]
    [InlineData("80.5", "평균 80% 이상으로 조건부 적합하고", "조건부 적합")]
    [InlineData("79.4", " 평균 80% 미만으로 부적합하고", "부적합")]
    public void EffectivenessIsRoundedBeforeItIsBanded(string total, string conclusionPart, string judgement)
    {
        var known = EngineResults.Known(total: total);
        // A template holding only the placeholder lets Assert.Equal check the exact replacement
        // text.
        var html = "@{judgement}";

        AttributeReportHelper.setJudgementTable(ref html, known);

        Assert.Contains("효과성의 경우 " + conclusionPart + " 측정자 B의", AttributeReportHelper.getConclusionString(known));
        Assert.Equal(judgement, html);
    }

    [Fact]
    public void ErrorRatesAboveTheUpperLimitsAreReportedAsUnsuitable()
    {
        // A's alpha 12 and B's beta 6 each exceed their limits, so each is named as unsuitable
        // along with its own error kind.
        var conclusion = AttributeReportHelper.getConclusionString(EngineResults.Known(alpha: ["12", "3"], beta: ["1", "6"]));

        Assert.EndsWith("측정자 A의 경우 α 오류가 12%로 부적합, 측정자 B의 경우 β 오류가 6%로 부적합하다. <br>", conclusion);
    }

    /// <summary>
    /// With all rates at 1 or 2, nothing is high enough to report. A single "*" rate also drops the
    /// whole error section, so the conclusion ends after the effectiveness sentence.
    /// </summary>
    [Theory]
    [InlineData("1", "2")]
    [InlineData("*", "2")]
    public void ErrorSectionIsLeftOutWhenNoRateIsHighOrARateIsNotNumeric(string alphaOfA, string betaOfB)
    {
        var conclusion = AttributeReportHelper.getConclusionString(EngineResults.Known(alpha: [alphaOfA, "2"], beta: ["1", betaOfB]));

        Assert.EndsWith("의 효과성이 85%로 가장 낮다.<br>", conclusion);
    }

    /// <summary>
    /// 96 with 97 gives the top judgement, but 96 with 85 gives unsuitable, so the lower of the two
    /// values decides.
    /// </summary>
    [Theory]
    [InlineData("96", "97", " 적합")]
    [InlineData("96", "85", "부적합")]
    public void UnknownStandardJudgementTakesTheWeakerOfRepeatabilityAndReproducibility(string repeatability, string reproducibility, string judgement)
    {
        var html = "@{judgement}";

        AttributeReportHelper.setJudgementTable(ref html, EngineResults.Unknown(repeatability, reproducibility));

        Assert.Equal(judgement, html);
    }

    [Fact]
    public void UnknownStandardConclusionNamesEveryAppraiserTiedAtTheLowestShare()
    {
        // Raising B's OK share to 60 ties it with A's 60, and both appraisers are then named.
        var conclusion = AttributeReportHelper.getConclusionString(EngineResults.Unknown(okOfB: "60"), ["OK"]);

        Assert.Contains("반복성이 가장 낮은 것은 A 양품, B 양품이다.", conclusion);
    }

    [Fact]
    public void RowBuildersReturnNullWhenTheResultsDoNotFit()
    {
        // An appraiser count of 3 does not match the two appraisers in the fixture, and the row
        // builder returns null rather than a partial row.
        Assert.Null(AttributeReportHelper.createKnownStandardResultReportTrHTML(AttributeAnalysisResultType.standardKappa, 3, 0, EngineResults.Known()));
        // Without a response list the unknown-standard row builder and the conclusion builder both
        // return null.
        Assert.Null(AttributeReportHelper.createUnknownStandardResultReportTrHTML(2, EngineResults.Unknown(), null));
        Assert.Null(AttributeReportHelper.getConclusionString(EngineResults.Unknown(), null));
    }

    [Fact]
    public void UnknownResultTableListsAgreementAndFleissTablesUnderTheColumnTitle()
    {
        var html = AttributeReportHelper.createAttributeAgreementAnalysisUnknownResultTable(2, ["Judge1", "Judge2"], EngineResults.Unknown());

        // The column titles are joined with a comma into the heading.
        Assert.Contains("<h1>Judge1,Judge2열에 대한 계수형 측정시스템 분석</h1>", html);
        var within = html.IndexOf("<h2>평가자 별</h2>");
        var withinFleiss = html.IndexOf("<h3>Fleiss κ 통계량</h3>");
        var between = html.IndexOf("<h2>평가자 간</h2>");
        var betweenFleiss = html.LastIndexOf("<h3>Fleiss κ 통계량</h3>");
        // The within-appraiser section and its Fleiss table must both come before the
        // between-appraiser section and its Fleiss table.
        Assert.True(0 < within && within < withinFleiss && withinFleiss < between && between < betweenFleiss);
        // The confidence interval is formatted as "(CILB, CIUB)" in one cell.
        Assert.Contains("<th>A</th>\n<td class=\"tar5\">10</td>\n<td class=\"tar5\">9</td>\n<td class=\"tar5\">90</td>\n<td class=\"tar5\">(55.5, 99.7)</td>", html.ReplaceLineEndings("\n"));
        Assert.Equal(3, html.Split("<th>A</th>").Length - 1);
        Assert.Contains("<td class=\"tar5\">(44.4, 97.5)</td>", html);
        Assert.Contains("<th>NG</th>\n<td class=\"tar5\">0.81</td>", html.ReplaceLineEndings("\n"));
        // Exactly one page-break div gives two pieces when split.
        Assert.Equal(2, html.Split("<div id=\"next\"></div>").Length);
        // Null column titles fall back to the heading without a column list.
        Assert.Contains("<h1>계수형 측정시스템 분석</h1>", AttributeReportHelper.createAttributeAgreementAnalysisUnknownResultTable(2, null, EngineResults.Unknown()));
    }

    [Fact]
    public void AccuracyErrorTablePutsTheLastAppraiserInTheFooter()
    {
        // The title argument becomes the heading, and a null second argument still yields the
        // table.
        var html = AttributeReportHelper.createAccuracyAlphaErrorBetaErrorResultTable("Effectiveness", null, EngineResults.Known()).ReplaceLineEndings("\n");

        Assert.Contains("<h1>Effectiveness</h1>", html);
        // A is the only body row. B, the last appraiser, is moved to the footer with its accuracy,
        // alpha and beta values.
        Assert.Contains("<tbody>\n<tr>\n<th>A</th>\n<td class=\"tar5\">95</td>\n<td class=\"tar5\">3</td>\n<td class=\"tar5\">1</td>\n</tr>\n</tbody>", html);
        Assert.Contains("<tfoot>\n<tr>\n<th>B</th>\n<td class=\"tar5\">85</td>\n<td class=\"tar5\">6</td>\n<td class=\"tar5\">2.5</td>", html);
        Assert.Contains("<p>Confidence rate = 95%</p>", html);
    }

    /// <summary>
    /// An existing entry in the list is kept, and new names are appended after it.
    /// </summary>
    [Fact]
    public void AppraisersStringRepeatsEachAppraiserForWholeShares()
    {
        var appraisers = new List<string> { "X" };

        // 10 shared among 3 appraisers gives 3 copies each, and the remainder of 1 is dropped.
        AttributeReportHelper.getAppraisersString(10, ["A", "B", "C"], ref appraisers);

        Assert.Equal(["X", "A", "A", "A", "B", "B", "B", "C", "C", "C"], appraisers);
    }
}
