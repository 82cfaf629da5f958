/*
 * Checks the Gage R&R reports for the crossed ANOVA, Xbar-R and nested ANOVA studies built by
 * GageRnRReportHelper, on fixtures from EngineResults. Whole-report tests fill an HTML template
 * from the engine results plus the report arguments and look for the judgement, formulas,
 * conclusion and tolerance rows. Smaller tests call the judgement, conclusion and
 * operator-grouping steps directly. The GenerateReportResult tests take their study options from
 * the shipped configuration or build them by hand.
 */
using CommonQILibrary.Models;
using QI4A;

namespace CommonQILibrary.Tests;

public class GageRnRReportTests
{
    /// <summary>
    /// This marker appears on each tolerance-related row when the tolerance is zero. The tests
    /// count its occurrences.
    /// </summary>
    const string Hidden = "name=\"includeToler\" style = \"display: none;\"";

    [Fact]
    public void AnovaReportFillsTheTemplateWithJudgementConclusionAndNdc()
    {
        // The third argument 6 is the tolerance (shown as ±3), the fourth 6 is the study-variation
        // multiplier, and 0.05 is the interaction threshold.
        var html = GageRnRReportHelper.createGageRnRResultANOVAHTML(3, 2, 6, 6, 0.05, EngineResults.Crossed());

        Assert.DoesNotContain("@{", html);
        Assert.Contains("(분산분석법)", html);
        // GRR 0.3 / 1.2 = 25% falls between 10 and 30, which is the conditional band.
        Assert.Contains("<td class=\"greens_background\"><span class=\"trigel\"></span>조건부적합</td>", html);
        Assert.Contains("<td>±3</td>", html);
        Assert.Contains("1.41 × σ<sub>PV</sub> / σ<sub>GRR</sub> = 5.461 → 5", html);
        // 6 × 0.3 = 1.8 study variation over tolerance 6 is 30%.
        Assert.Contains("6 × 0.3 / 6 × 100 = 30%", html);
        // The interaction p of 0.4 is above 0.05, so the mean squares come from the table without
        // interaction: operators 1.455 minus repeatability 0.0535.
        Assert.Contains("(1.455 − 0.0535) / (10 × 2)", html);
        Assert.Contains("(12.14 − 0.0535) / (3 × 2)", html);
        // Repeatability 20% and reproducibility 15% both exceed 10, so both are named for
        // improvement.
        Assert.Contains("측정 항목의 R&R((반복성/재현성))은 총 변동대비 25% 으로 조건부 합격.<br><br>반복성((20\\%)), 재현성((15\\%))의 개선이 필요함.", html);
        Assert.Contains("부품과 측정자간 교호작용은 차이가 없음.((p값 = 0.4))", html);
        Assert.DoesNotContain("APV", html);
        Assert.DoesNotContain("display: none", html);
    }

    [Fact]
    public void AnovaReportShowsTheInteractionOnlyWhenItsPValueIsBelowTheThreshold()
    {
        var html = GageRnRReportHelper.createGageRnRResultANOVAHTML(3, 2, 6, 6, 0.05, EngineResults.Crossed(interactionP: "0.01"));

        Assert.DoesNotContain("@{", html);
        // With p 0.01 under 0.05 the interaction row appears, and sd 0.05 / 1.2 gives 4.17%.
        Assert.Contains("σ<sub>APV</sub> = 0.05</td><td>4.17%</td>", html);
        Assert.Contains("교호작용은 차이가 있음.((p값 = 0.01))", html);
    }

    [Fact]
    public void ZeroToleranceHidesTheToleranceRowsOfEveryGageReport()
    {
        // A zero tolerance hides 5 rows in the ANOVA report and 4 in each of the others.
        var anova = GageRnRReportHelper.createGageRnRResultANOVAHTML(3, 2, 0, 6, 0.05, EngineResults.Crossed(interactionP: "0.01"));
        var xbarR = GageRnRReportHelper.createGageRnRResultXbarRHTML(3, 2, 0, 6, 0.05, EngineResults.XbarR());
        var nested = GageRnRReportHelper.createGageRnRNestedANOVAResultHTML(3, 2, 0, 6, 0.05, EngineResults.Nested());

        Assert.Equal(5, anova.Split(Hidden).Length - 1);
        Assert.Equal(4, xbarR.Split(Hidden).Length - 1);
        Assert.Equal(4, nested.Split(Hidden).Length - 1);
        Assert.DoesNotContain("name=\"includeToler\">", anova + xbarR + nested);
        // Only the Xbar-R report blanks the spec; the others show half the tolerance.
        Assert.Contains("<th>규격</th><td></td>", xbarR);
        Assert.Contains("<th>규격</th><td>±0</td>", nested);
    }

    [Fact]
    public void XbarRReportUsesTheLastConstantOfEachList()
    {
        // The right-hand values in the formulas are the engine's ev and pv as given, shown beside
        // the last K1, K2 and K3 constants.
        var html = GageRnRReportHelper.createGageRnRResultXbarRHTML(3, 2, 6, 6, 0.05, EngineResults.XbarR(grr: "0.06", ev: "0.05", av: "0.03", pv: "1.19"));

        Assert.DoesNotContain("@{", html);
        Assert.Contains("(평균범위법)", html);
        Assert.Contains("0.271 × 0.5908 = 0.05", html);
        Assert.Contains("0.343 × 0.5231", html);
        Assert.Contains("3.72 × 0.3146 = 1.19", html);
        // GRR 0.06 / 1.2 = 5% is below 10, so the top judgement applies.
        Assert.Contains("<span class=\"checkmark\"></span>적합", html);
        // A multiplier of 6 spans ±3 standard deviations of a normal distribution, which covers
        // 99.73%.
        Assert.Contains("<td>99.73%</td>", html);
        // Both shares are 10% or less, so only the larger one, repeatability, is named.
        Assert.Contains("총 변동대비 5% 으로 적합.<br><br>반복성((4.17\\%))의 개선이 필요함.", html);
        // The Xbar-R report carries no ANOVA conclusion sentence.
        Assert.DoesNotContain("분산분석 결과", html);
    }

    [Fact]
    public void NestedReportJudgesUnacceptableAndFlagsLowNdc()
    {
        // GRR 0.6 / 1 = 60% is at least 30, so the judgement is unsuitable, and 5.15 corresponds
        // to 99% coverage.
        var html = GageRnRReportHelper.createGageRnRNestedANOVAResultHTML(3, 2, 6, 5.15, 0.05, EngineResults.Nested(grr: "0.6", ev: "0.5", av: "0.3", pv: "0.8", tv: "1"));

        Assert.DoesNotContain("@{", html);
        Assert.Contains("(분산분석법-Nested)", html);
        Assert.Contains("<td class=\"reds_background\"><span class=\"cross\"></span>부적합</td>", html);
        Assert.Contains("<td>99%</td>", html);
        // In the nested study the operators mean square is reduced by the samples-within-operators
        // mean square 4.68, not by repeatability.
        Assert.Contains("(1.455 − 4.68) / (10 × 2)", html);
        // 1.41 × 0.8 / 0.6 = 1.88 truncates to ndc 1, which is named for improvement, while ndc 5
        // in the crossed test was not.
        Assert.Contains("= 1.88 → 1", html);
        Assert.Contains("총 변동대비 60% 으로 부적합.<br><br>변별력((1)), 반복성((50\\%)), 재현성((30\\%))의 개선이 필요함.", html);
        Assert.DoesNotContain("분산분석 결과", html);
    }

    [Theory]
    [InlineData(9.99, "적합", "blues_background", "checkmark")]
    [InlineData(10, "조건부적합", "greens_background", "trigel")]
    [InlineData(30, "부적합", "reds_background", "cross")]
    public void JudgementBandsSplitAtTenAndThirtyPercent(double grr, string judgement, string background, string mark)
    {
        // The template holds only the three placeholders that setJudgmentTable replaces.
        var html = "<td @{judgement_table_bg}><span @{judgement_table_mark}></span>@{judgement}</td>";

        GageRnRReportHelper.setJudgmentTable(grr, ref html);

        Assert.Equal($"<td class=\"{background}\"><span class=\"{mark}\"></span>{judgement}</td>", html);
    }

    [Fact]
    public void ConclusionNamesNeitherShareWhenBothAreEqualAndAtMostTen()
    {
        // ev and av are both 0.05, or 4.17% each, so they are equal and neither is over 10.
        // Nothing is named before the improvement phrase.
        var conclusion = GageRnRReportHelper.getConclusionString(0.05, 5, gageRNRXbarRResults: EngineResults.XbarR(ev: "0.05", av: "0.05", pv: "1.19"));

        Assert.Equal("측정 항목의 R&R((반복성/재현성))은 총 변동대비 5% 으로 적합.<br><br>의 개선이 필요함.", conclusion);
    }

    [Fact]
    public void GenerateReportResultBuildsTheAnovaTablesWithTheShippedOptions()
    {
        // The ANOVA options come from the shipped configuration, not from test values.
        var options = ConfigManager.GetOriginConfigModelInfo().Qda.GageStudy.GageRnRStudy.GageRnRStudyAnovaOption;
        var columns = new UserInputColumn { partNumbers = "Part", operators = "Op", measurementData = "Value" };

        var html = GageRnRReportHelper.GenerateReportResult(GageStudyType.nonDestructiveANOVA, EngineResults.Crossed(), null, columns, options);

        Assert.DoesNotContain("@{", html);
        Assert.Contains("<h1>Gage R&R Study - ANOVA Method</h1>", html);
        var with = html.IndexOf("Two-Way ANOVA Table With Interaction");
        var without = html.IndexOf("Two-Way ANOVA Table Without Interaction");
        var variance = html.IndexOf("<h2>Gage R&R</h2>");
        var tolerance = html.IndexOf("<th>%공차대비 (SV/Toler)</th>");
        // Both ANOVA tables must come before the variance table, which in turn comes before the
        // tolerance column.
        Assert.True(0 < with && with < without && without < variance && variance < tolerance);
        Assert.Contains("<th>Part * Op</th>", html);
        // The operator row name is indented by four spaces.
        Assert.Contains("<th>    Op</th>", html);
        // Repeatability variance 0.24² is printed with five decimals.
        Assert.Contains("<td class=\"tar5\">0.05760</td>", html);
        Assert.Contains("<td class=\"tar5\">1.80000</td>", html);
        // 25.00 is the sd ratio 0.3 / 1.2, not the 6.25 variance share in the fixture.
        Assert.Contains("<td class=\"tar5\">25.00</td>", html);
        // The interaction is not significant, so neither component table lists it.
        Assert.DoesNotContain("Op * Part", html);
        Assert.DoesNotContain("Op*Part", html);
        Assert.Equal(2, html.Split("<div id=\"next\"></div>").Length);
    }

    [Fact]
    public void GenerateReportResultListsASignificantInteractionAndDropsAnEmptyToleranceColumn()
    {
        // An empty tolerance value drops the tolerance column, and 5.15 appears in the
        // study-variation label.
        var options = new GageRnRStudyOption
        {
            StudyVariation = new OptionDefaultValue { Value = "5.15" },
            RemoveInteraction = new OptionDefaultValue { Value = "0.05" },
            Tolerance = new OptionDefaultValue { Value = "" },
        };
        var columns = new UserInputColumn { partNumbers = "Part", operators = "Op" };

        // Setting the operators degrees of freedom to "0" in the table without interaction makes
        // the report omit that table.
        var html = GageRnRReportHelper.GenerateReportResult(GageStudyType.nonDestructiveANOVA, EngineResults.Crossed(interactionP: "0.01", withoutOperatorsDf: "0"), null, columns, options);

        Assert.Contains("<th>    Op * Part</th>", html);
        Assert.Contains("<th>    Op*Part</th>", html);
        Assert.Contains("연구변동 (5.15 x SD)", html);
        Assert.DoesNotContain("공차대비", html);
        Assert.DoesNotContain("Without Interaction", html);
    }

    [Theory]
    [InlineData(GageStudyType.nonDestructiveXbarAndR, "Gage R&R Study - Xbar/R Method", "부품 대 부품")]
    [InlineData(GageStudyType.destructiveANOVA, "Gage R&R Study - Nested ANOVA", "    Part (Op)")]
    public void GenerateReportResultBuildsTheTablesOfTheOtherStudies(GageStudyType type, string title, string partRow)
    {
        // The nested-ANOVA options are used for both study types here.
        var options = ConfigManager.GetOriginConfigModelInfo().Qda.GageStudy.GageRnRStudy.GageRnRStudyNestedAnovaOption;
        object results = type == GageStudyType.destructiveANOVA ? EngineResults.Nested() : EngineResults.XbarR();

        var html = GageRnRReportHelper.GenerateReportResult(type, results, null, new UserInputColumn { partNumbers = "Part", operators = "Op" }, options);

        Assert.DoesNotContain("@{", html);
        Assert.Contains($"<h1>{title}</h1>", html);
        Assert.Contains("<h2>Gage R&R</h2>", html);
        Assert.Contains("<th>%공차대비 (SV/Toler)</th>", html);
        Assert.Contains($"<th>{partRow}</th>", html);
        Assert.Contains("<th>전체 분산</th>", html);
    }

    [Fact]
    public void OperatorInfoGroupsByOperatorWithPartsInNumericOrder()
    {
        var infos = GageRnRReportHelper.createOperatorInfo(
            ["10", "2", "10", "2", "1", "1", "10"],
            ["B", "A", "A", "B", "A", "B", "B"],
            ["1.5", "2.5", "3.5", "4.5", "5.5", "6.5", "7.5"]);

        // Operators are grouped in order, and parts are sorted as numbers, so 10 comes after 2.
        Assert.Equal(["A/1", "A/2", "A/10", "B/1", "B/2", "B/10"], infos.Select(x => $"{x.op}/{x.partNumber}"));
        // B's part 10 keeps its measurements in input order: 1.5 and then 7.5.
        Assert.Equal([1.5, 7.5], infos.Last().measurements);
        // A measurement that cannot be parsed as a number throws FormatException.
        Assert.Throws<FormatException>(() => GageRnRReportHelper.createOperatorInfo(["1"], ["A"], ["n/a"]));
    }
}
