/*
 * Fills placeholders in a report HTML string with LaTeX text for a test's hypotheses, test
 * statistic, reject region and confidence interval. Each method takes the HTML by ref and rewrites
 * every occurrence of its @{...} token with Regex.Replace. The methods can therefore run in any
 * order on the same string, and a token absent from the template leaves the string unchanged.
 * Formulas are built only for the one-sample Z test and estimation modes 1 to 3; other cases
 * produce empty or null text.
 */
using QIEngineWrapper.Models;
using System.Text;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using NLog;

namespace CommonQILibrary
{
    public class TestEstimationReportHelper
    {
        static readonly Logger log = LogManager.GetCurrentClassLogger();

        public static void SetHypothesis(QI4A.TestEstimationTestType type, string hypothesizedMean, int estimationMode, ref string reportHtmlString)
        {
            string variable = null;
            string criteria = null;
            string symbolNull = null;
            string symbolAlternative = null;

            // Only the one-sample Z test sets the symbols. For any other type, variable and
            // criteria stay null, and concatenation turns them into empty text, leaving just the
            // relation signs and the mean.
            switch (type)
            {
                case QI4A.TestEstimationTestType.OneSampleZTest:
                    variable = "\\mu";
                    criteria = "\\mu_{0}";
                    break;
            }

            switch (estimationMode)
            {
                case 1:                     // 양쪽검정
                    symbolNull = "=";
                    symbolAlternative = "\\neq";
                    break;
                case 2:                     // 우측단측검정 
                    symbolNull = "\\geq";
                    symbolAlternative = "<";
                    break;                                
                case 3:                     // 좌측단측검정
                    symbolNull = "\\leq";
                    symbolAlternative = ">";
                    break;
            }
            // A brace that does not form a quantifier matches itself, so the pattern is literal.
            // With mode 1 and mean 10 the tokens become "\mu = \mu_{0} (10)" and "\mu \neq \mu_{0}
            // (10)".
            reportHtmlString = Regex.Replace(reportHtmlString, "@{nullHypothesis}", variable + " " + symbolNull + " " + criteria + " (" + hypothesizedMean + ")");
            reportHtmlString = Regex.Replace(reportHtmlString, "@{alternativeHypothesis}", variable + " " + symbolAlternative + " " + criteria + " (" + hypothesizedMean + ")");
        }

        public static void SetTestStatistic(QI4A.TestEstimationTestType type, TestEstimation1POPMEANInput inputContents, TestEstimation1POPMEANOutputContents outputContents, ref string reportHtmlString)
        {
            string testStatisticEquation = null;

            if (type == QI4A.TestEstimationTestType.OneSampleZTest)
            {
                // Doubled braces are literal LaTeX braces and single-braced numbers are the format
                // arguments. Mean 10.2, hypothesized mean 10, sigma 1 and n 25 render as
                // \frac{10.2 - 10}{1 / \sqrt{25}} followed by the computed Z, which would be 1
                // here.
                testStatisticEquation = string.Format(@"$$ {{Z}}_{{0}}  = \frac{{\overline {{x}} - \mu}}{{\sigma / \sqrt{{n}}}} = \frac{{{0} - {1}}}{{{2} / \sqrt{{{3}}}}} = {4} $$", outputContents.Mean, inputContents.HypothesizedMean, inputContents.KnownStandardDeviation, outputContents.N, outputContents.Z);

            }

            // '$' is a substitution token in a replacement, so it is doubled to keep the $$
            // delimiters.
            reportHtmlString = Regex.Replace(reportHtmlString, "@{testStatisticEquation}", testStatisticEquation?.Replace("$", "$$"));
        }

        public static void SetRejectRegion(QI4A.TestEstimationTestType type, TestEstimation1POPMEANInput inputContents, TestEstimation1POPMEANOutputContents outputContents, ref string reportHtmlString)
        {
            string rejectRegionEquation = null;
            // A confidence level of 0.95 gives an alpha of about 0.05. The two-sided case labels
            // its bounds with alpha/2 and 1 - alpha/2, about 0.025 and 0.975.
            double significanceLevel = 1 - System.Convert.ToDouble(inputContents.ConfidenceLevel);

            if (type == QI4A.TestEstimationTestType.OneSampleZTest)
            {
                // Mode 2 shows only the lower bound, as Z at alpha, and mode 3 only the upper
                // bound, as Z at 1 - alpha. Any other mode leaves the equation null.
                switch (inputContents.EstimationMode)
                {
                    case 1:             // 양쪽검정
                        rejectRegionEquation = string.Format(@"양쪽 검정  \begin{{align}} {{Z}}_{{\frac{{\alpha}}{{2}}}}  = {{Z}}_{{{0}}} = {1}  \\{{Z}}_{{ 1 - \frac{{\alpha}} {{2}} }}  = {{Z}}_{{{2}}} = {3} \end{{align}}", significanceLevel/2, outputContents.RejectRegion.LowerBound, 1 - (significanceLevel / 2), outputContents.RejectRegion.UpperBound);
                        break;
                    case 2:             // 한쪽검정(우측)
                        rejectRegionEquation = string.Format(@"한쪽 검정  $$ {{Z}}_{{\alpha}}  = {{Z}}_{{{0}}} = {1} $$", significanceLevel, outputContents.RejectRegion.LowerBound);
                        break;
                    case 3:             // 한쪽검정(좌측)
                        rejectRegionEquation = string.Format(@"한쪽 검정  $$ {{Z}}_{{1 - \alpha}}  = {{Z}}_{{{0}}} = {1} $$", (1 - significanceLevel), outputContents.RejectRegion.UpperBound);
                        break;
                }
            }

            reportHtmlString = Regex.Replace(reportHtmlString, "@{rejectRegionEquation}", rejectRegionEquation?.Replace("$", "$$"));
        }

        public static void SetConfidenceInterval(QI4A.TestEstimationTestType type, TestEstimation1POPMEANInput inputContents, TestEstimation1POPMEANOutputContents outputContents, ref string reportHtmlString)
        {
            // AppendLine puts the two-sided lower and upper formulas on separate lines. With no
            // matching type or mode the builder stays empty, and the token is replaced by empty
            // text.
            StringBuilder confidenceIntervalEquation = new StringBuilder();

            if (type == QI4A.TestEstimationTestType.OneSampleZTest)
            {
                switch (inputContents.EstimationMode)
                {
                    case 1:             // 양쪽검정
                        // In the two-sided case the upper reject bound serves as Z at 1 - alpha/2
                        // for both the lower and the upper interval end.
                        confidenceIntervalEquation.AppendLine("$$ {\\mu}_{L}  = \\overline {x} - {Z}_{1-\\frac{\\alpha}{2}}\\frac{\\sigma}{\\sqrt{n}} = " + outputContents.Mean + " - " + outputContents.RejectRegion.UpperBound + " \\times \\frac{" + outputContents.StandardDeviation + "}{\\sqrt{" + outputContents.N + "}} = " + outputContents.ConfidenceInterval.LowerBound + "$$");    
                        confidenceIntervalEquation.AppendLine("$$ {\\mu}_{U}  = \\overline {x} + {Z}_{1-\\frac{\\alpha}{2}}\\frac{\\sigma}{\\sqrt{n}} = " + outputContents.Mean + " + " + outputContents.RejectRegion.UpperBound + " \\times \\frac{" + outputContents.StandardDeviation + "}{\\sqrt{" + outputContents.N + "}} = " + outputContents.ConfidenceInterval.UpperBound + "$$");
                        break;
                    case 2:             // 한쪽검정(우측)
                        // The lower reject bound is Z at alpha, so Z at 1 - alpha is its negation.
                        confidenceIntervalEquation.AppendLine("$$ {\\mu}_{U}  = \\overline {x} + {Z}_{1-\\alpha}\\frac{\\sigma}{\\sqrt{n}} = " + outputContents.Mean + " + " + (-System.Convert.ToDouble(outputContents.RejectRegion.LowerBound)) + " \\times \\frac{" + outputContents.StandardDeviation + "}{\\sqrt{" + outputContents.N + "}} = " + outputContents.ConfidenceInterval.UpperBound + "$$");
                        break;
                    case 3:             // 한쪽검정(좌측)
                        // Mode 3 uses the upper reject bound directly as Z at 1 - alpha, the same
                        // bound SetRejectRegion shows for that mode.
                        confidenceIntervalEquation.AppendLine("$$ {\\mu}_{L}  = \\overline {x} - {Z}_{1-\\alpha}\\frac{\\sigma}{\\sqrt{n}} = " + outputContents.Mean + " - " + outputContents.RejectRegion.UpperBound + " \\times \\frac{" + outputContents.StandardDeviation + "}{\\sqrt{" + outputContents.N + "}} = " + outputContents.ConfidenceInterval.LowerBound + "$$");
                        break;
                }
            }

            reportHtmlString = Regex.Replace(reportHtmlString, "@{confidenceIntervalEquation}", confidenceIntervalEquation.ToString().Replace("$", "$$"));
        }
    }
}
