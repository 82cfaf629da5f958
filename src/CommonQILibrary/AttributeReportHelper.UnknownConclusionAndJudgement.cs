/*
 * Builds the Korean text for an attribute R&R report: a conclusion paragraph for studies with
 * unknown reference values, and a pass, conditional or fail judgement with CSS class names put
 * into report placeholders. getConclusionString totals response counts per appraiser and overall,
 * splitting them by a caller-supplied list of success values, and returns the text. The two
 * setJudgementTable overloads rewrite the caller's report string in place through ref. Each method
 * logs any exception and swallows it, so the caller gets null, partial text or the report as it
 * was, never an error.
 */
using CommonLibrary;
using NLog;
using QIEngineWrapper.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CommonQILibrary
{
    public partial class AttributeReportHelper
    {
        /// <summary>
        /// Both parameters default to null but both are required. A null argument throws inside the
        /// try, is logged, and the method returns null.
        /// </summary>
        public static string getConclusionString(AttributeRNRUnknownOutputContents results = null, IList<string> successValueList = null)
        {
            string conclusion = null;
            try
            {
                // Starts above 100 so that a first appraiser whose success total is at most 100
                // sets the minimum.
                double minPercent = 101;
                string repeatabilityName = null;
                double successSum;
                double failSum;
                string reproducibilityName;
                string reproducibilityValue;
                string repeatabilityValue;

                foreach (AttributeRNRUnknownOutputAppraiser appraiser in results.Repeatability.Appraisers)
                {
                    double successCount = 0;
                    double failCount = 0;
                    foreach (AttributeRNRUnknownOutputResponse2 responseData in appraiser.Response)
                    {
                        if (successValueList.Contains(responseData.ResponseValue))
                        {
                            successCount = successCount + Convert.ToDouble(responseData.Value);
                        }
                        else
                        {
                            failCount = failCount + Convert.ToDouble(responseData.Value);
                        }
                    }

                    // The fail total is checked only when the success total is above the current
                    // minimum. Example: with a minimum of 80, an appraiser with success 85 and
                    // fail 15 sets the minimum to 15 and replaces the name with the 불량품 label.
                    if (minPercent > successCount)
                    {
                        minPercent = successCount;
                        repeatabilityName = appraiser.Name + " 양품";
                    }
                    else if (minPercent == successCount)
                    {
                        // An equal total appends this appraiser to the names already held, so ties
                        // list every appraiser that shares the lowest value.
                        repeatabilityName = repeatabilityName + ", " + appraiser.Name + " 양품";
                    }
                    else if (minPercent > failCount)
                    {
                        minPercent = failCount;
                        repeatabilityName = appraiser.Name + " 불량품";
                    }
                    else if (minPercent == failCount)
                    {
                        repeatabilityName = repeatabilityName + ", " + appraiser.Name + " 불량품";
                    }
                }
                successSum = 0;
                failSum = 0;
                reproducibilityName = null;
                // Sums the overall reproducibility responses with the same success-list split used
                // per appraiser.
                foreach (AttributeRNRUnknownOutputResponse3 responseData in results.Reproducibility.Response)
                {
                    if (successValueList.Contains(responseData.ResponseValue))
                    {
                        successSum = successSum + Convert.ToDouble(responseData.Value);
                    }
                    else
                    {
                        failSum = failSum + Convert.ToDouble(responseData.Value);
                    }
                }


                // Picks the label whose sum is smaller. Equal sums name both labels.
                if (successSum < failSum)
                {
                    reproducibilityName = "양품";
                }
                else if (successSum > failSum)
                {
                    reproducibilityName = "불량품";
                }
                else
                {
                    reproducibilityName = "양품, 불량품";
                }


                reproducibilityValue = results.Reproducibility.Total;
                repeatabilityValue = results.Repeatability.Total;

                conclusion = conclusion + "전체적으로 반복성은 " + repeatabilityValue + "%로 ";
                // Above 95 is 적합, 90 to 95 inclusive is 조건부 적합, and anything lower is 부적합.
                // Example: 92.5 gives the conditional wording.
                if (Convert.ToDouble(repeatabilityValue) > 95)
                {
                    conclusion = conclusion + "적합하며, ";
                }
                else if (Convert.ToDouble(repeatabilityValue) >= 90)
                {
                    conclusion = conclusion + "조건부 적합하며, ";
                }
                else
                {
                    conclusion = conclusion + "부적합하며, ";
                }
                conclusion = conclusion + "반복성이 가장 낮은 것은 " + repeatabilityName + "이다. <br>";

                conclusion = conclusion + "전체적으로 재현성은 " + reproducibilityValue + "%로 ";
                if (Convert.ToDouble(reproducibilityValue) > 95)
                {
                    conclusion = conclusion + "적합하며, ";
                }
                else if (Convert.ToDouble(reproducibilityValue) >= 90)
                {
                    conclusion = conclusion + "조건부 적합하며, ";
                }
                else
                {
                    conclusion = conclusion + "부적합하며, ";
                }
                conclusion = conclusion + "재현성이 가장 낮은 것은 " + reproducibilityName + "이다. ";
            }
            catch (Exception e)
            {
                log.Error(e);
            }

            return conclusion;
        }

        public static void setJudgementTable(ref string reportTXT, AttributeRNRKnownOutputContents attributeRNRKnownResults = null, AttributeRNRKnownSignalOutputContents attributeRNRKnownSignalResults = null)
        {
            string judgement;
            string judgement_table_bg;
            string judgement_table_mark;


            // dynamic lets either result type be read through the same Accuracy.Total.Value path.
            // When both are given, the Known result wins. When both are null, the member access
            // throws a binder exception, which is caught and logged, and the report stays
            // unchanged.
            dynamic result;

            if (attributeRNRKnownResults != null)
            {
                result = attributeRNRKnownResults;
            }
            else
            {
                result = attributeRNRKnownSignalResults;
            }


            try
            {
                // Math.Round uses banker's rounding by default. So 89.5 rounds to 90 and passes,
                // while 88.5 rounds to 88 and falls to the 80 band.
                if (Math.Round(Convert.ToDouble((string)result.Accuracy.Total.Value)) >= 90)
                {
                    judgement = "적합";
                    judgement_table_bg = "class=\"blues_background\"";
                    judgement_table_mark = "class=\"checkmark\"";

                }

                else if (Math.Round(Convert.ToDouble((string)result.Accuracy.Total.Value)) >= 80)
                {
                    judgement = "조건부 적합";
                    judgement_table_bg = "class=\"greens_background\"";
                    judgement_table_mark = "class=\"trigel\"";
                }
                else
                {
                    judgement = "부적합";
                    judgement_table_bg = "class=\"reds_background\"";
                    judgement_table_mark = "class=\"cross\"";
                }

                // These patterns have no valid quantifier, so they match the placeholder
                // literally. Because of the closing brace, "@{judgement}" does not match the
                // longer "@{judgement_table_bg}" names, so the order of the three replacements
                // does not matter.
                reportTXT = Regex.Replace(reportTXT, "@{judgement}", judgement);
                reportTXT = Regex.Replace(reportTXT, "@{judgement_table_bg}", judgement_table_bg);
                reportTXT = Regex.Replace(reportTXT, "@{judgement_table_mark}", judgement_table_mark);

            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }

        public static void setJudgementTable(ref string reportTXT, AttributeRNRUnknownOutputContents results = null)
        {
            string judgement;
            string judgement_table_bg;
            string judgement_table_mark;

            try
            {
                // Both totals must pass each band together. Example: repeatability 97 with
                // reproducibility 91 fails the first test and is judged conditional.
                if (Convert.ToDouble(results.Repeatability.Total) > 95 && Convert.ToDouble(results.Reproducibility.Total) > 95)
                {
                    judgement = " 적합";
                    judgement_table_bg = "class=\"blues_background\"";
                    judgement_table_mark = "class=\"checkmark\"";
                }

                else if (Convert.ToDouble(results.Repeatability.Total) >= 90 && Convert.ToDouble(results.Reproducibility.Total) >= 90)
                {
                    judgement = "조건부 적합";
                    judgement_table_bg = "class=\"greens_background\"";
                    judgement_table_mark = "class=\"trigel\"";
                }
                else
                {
                    judgement = "부적합";
                    judgement_table_bg = "class=\"reds_background\"";
                    judgement_table_mark = "class=\"cross\"";
                }

                // Uses the same placeholder replacement as the Known overload, so one report
                // template serves both study types.
                reportTXT = Regex.Replace(reportTXT, "@{judgement}", judgement);
                reportTXT = Regex.Replace(reportTXT, "@{judgement_table_bg}", judgement_table_bg);
                reportTXT = Regex.Replace(reportTXT, "@{judgement_table_mark}", judgement_table_mark);
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
    }
}
