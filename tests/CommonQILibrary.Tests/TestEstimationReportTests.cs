/*
 * Drives the test-estimation report helpers over an HTML template and checks the LaTeX and labels
 * they write for a one-sample Z test. Fill parses fixed input and output values, takes the
 * result-table template, then passes one string by ref through the hypothesis, test-statistic,
 * reject-region and confidence-interval steps in that order, so each step edits the text the
 * previous one left.
 */
using QI4A;
using QIEngineWrapper.Models;

namespace CommonQILibrary.Tests;

public class TestEstimationReportTests
{
    /// <summary>
    /// The estimation mode is the only varying input: 1 is checked as two-sided, 2 and 3 as
    /// one-sided.
    /// </summary>
    static string Fill(TestEstimationTestType type, int estimationMode)
    {
        // Values are given as strings in anonymous objects shaped like the engine's results.
        var input = EngineResults.Parse<TestEstimation1POPMEANInput>(new { HypothesizedMean = "10", KnownStandardDeviation = "2", ConfidenceLevel = "0.95", EstimationMode = estimationMode });
        var output = EngineResults.Parse<TestEstimation1POPMEANOutputContents>(new
        {
            N = "25", Mean = "10.5", StandardDeviation = "2", Z = "1.25",
            RejectRegion = new { LowerBound = "-1.96", UpperBound = "1.96" },
            ConfidenceInterval = new { LowerBound = "9.716", UpperBound = "11.284" },
        });
        var html = HTMLManager.GetHtmlForTestEstimationResultTable();

        TestEstimationReportHelper.SetHypothesis(type, input.HypothesizedMean, input.EstimationMode, ref html);
        TestEstimationReportHelper.SetTestStatistic(type, input, output, ref html);
        TestEstimationReportHelper.SetRejectRegion(type, input, output, ref html);
        TestEstimationReportHelper.SetConfidenceInterval(type, input, output, ref html);
        return html;
    }

    [Fact]
    public void TwoSidedZTestFillsAllFourSteps()
    {
        var html = Fill(TestEstimationTestType.OneSampleZTest, 1);

        // No "@{" marker may remain once all four steps have run.
        Assert.DoesNotContain("@{", html);
        Assert.Contains(@"\( \mu = \mu_{0} (10) \)", html);
        Assert.Contains(@"\( \mu \neq \mu_{0} (10) \)", html);
        Assert.Contains(@"<td>$$ {Z}_{0}  = \frac{\overline {x} - \mu}{\sigma / \sqrt{n}} = \frac{10.5 - 10}{2 / \sqrt{25}} = 1.25 $$</td>", html);
        // The Korean label reads "two-sided test".
        Assert.Contains("양쪽 검정", html);
        Assert.Contains("} = -1.96", html);
        Assert.Contains("} = 1.96", html);
        Assert.Contains(@"= 10.5 - 1.96 \times \frac{2}{\sqrt{25}} = 9.716", html);
        Assert.Contains(@"= 10.5 + 1.96 \times \frac{2}{\sqrt{25}} = 11.284", html);
    }

    /// <summary>
    /// Mode 2 is lower-tailed with bound −1.96 and an upper confidence bound; mode 3 mirrors it
    /// with 1.96 and a lower bound.
    /// </summary>
    [Theory]
    [InlineData(2, @"\mu \geq \mu_{0}", @"\mu < \mu_{0}", "{Z}_{0.05", "-1.96", @"{\mu}_{U}  = \overline {x} + {Z}_{1-\alpha}\frac{\sigma}{\sqrt{n}} = 10.5 + 1.96 \times \frac{2}{\sqrt{25}} = 11.284")]
    [InlineData(3, @"\mu \leq \mu_{0}", @"\mu > \mu_{0}", "{Z}_{0.95", "1.96", @"{\mu}_{L}  = \overline {x} - {Z}_{1-\alpha}\frac{\sigma}{\sqrt{n}} = 10.5 - 1.96 \times \frac{2}{\sqrt{25}} = 9.716")]
    public void OneSidedZTestsUseTheBoundOfTheirSide(int mode, string nullHypothesis, string alternative, string quantile, string bound, string interval)
    {
        var html = Fill(TestEstimationTestType.OneSampleZTest, mode);

        Assert.DoesNotContain("@{", html);
        // This label reads "one-sided test".
        Assert.Contains("한쪽 검정", html);
        Assert.Contains(nullHypothesis, html);
        Assert.Contains(alternative, html);
        Assert.Contains(quantile, html);
        // The doubled braces in the interpolated string produce a literal "} = " before the bound.
        Assert.Contains($"}} = {bound} $$", html);
        Assert.Contains(interval, html);
    }
}
