/*
 * Builds a Korean, HTML-formatted verdict for one attribute measurement-system study by reading
 * three parts of the result object in order: Cohen Kappa of each appraiser against the standard,
 * each appraiser's effectiveness against the standard, and alpha/beta error rates. Either the Bool
 * or the Real result type is accepted, and both are read through the same member paths by dynamic
 * binding. Each section appends to one string, and `<br>` separates the sections. Any exception is
 * logged, and the text built up to that point is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QIEngineWrapper.Models;
using NLog;
using Newtonsoft.Json;

namespace CommonQILibrary
{
    public partial class AttributeReportHelper
    {
        // 한가지 속성에 대한 평가 결과 판정 문자열 생성
        public static string getConclusionString(AttributeRNRKnownOutputContents attributeRNRKnownResults = null, AttributeRNRKnownSignalOutputContents attributeRNRKnownSignalResults = null)
        {
            // 기준 대비 Kappa 계수 일치율을 저장하는 리스트
            IList<double> KappaPercentValues = new List<double>();
            // 최소 일치율을 가지는 평가자를 저장 하는 리스트 
            IList<string> MinKappaPercentAppraisers = new List<string>();
            // 기준 대비 평가자별 효과성 값을 저장하는 리스트
            IList<double> appraisersVSStandardsEffectivenessValues = new List<double>();

            // Bool 평가 방법(attributeRNRKnownResults), Real 평가 방법(attributeRNRKnownSignalResults)
            //결론값
            string returnStr = null;
            // The whole body sits in one try, so any failure cuts the text off where it happened.
            // If both arguments are null, the first member access on the null dynamic throws, and
            // the method returns null.
            try
            {
                // Declared as dynamic so that both result types bind to the same property names at
                // run time.
                dynamic attributeResults;

                if (attributeRNRKnownResults != null)
                {
                    attributeResults = attributeRNRKnownResults;
                }
                else
                {
                    attributeResults = attributeRNRKnownSignalResults;
                }

                // 기준(std) 대비 평가자Kappa 계수 검토
                foreach (dynamic KappaPercent in attributeResults.EachAppraiserVsStandard.KappaStatistics.Cohen.AppraiserCombinations)
                {
                    // 첫번째
                    if (KappaPercentValues.Count == 0)
                    {
                        // Kappa values are compared against 75 and 40 below, so they are read as
                        // percentages given as strings.
                        KappaPercentValues.Add(Convert.ToDouble((string)KappaPercent.Kappa));
                        // Strips "- *" from the combination label to leave the appraiser's name,
                        // then prefixes it with "측정자".
                        MinKappaPercentAppraisers.Add(string.Format("측정자 {0}", KappaPercent.Combination.Replace("- *", "")));
                    }
                    else if (KappaPercentValues.First() > Convert.ToDouble((string)KappaPercent.Kappa))
                    {
                        // A lower Kappa is added to the list only while the first stored value is
                        // already at or below 40. Above that, the list is replaced. Trace for 50,
                        // 30, 20: the list becomes [50], then [30], then [30, 20].
                        if(KappaPercentValues.First() <= 40)
                        {
                            KappaPercentValues.Add(Convert.ToDouble((string)KappaPercent.Kappa));
                            MinKappaPercentAppraisers.Add(string.Format("측정자 {0}", KappaPercent.Combination.Replace("- *", "")));
                        }
                        else
                        {
                            // The two lists are cleared together so that the value at each index
                            // still matches the appraiser at the same index.
                            KappaPercentValues.Clear();
                            MinKappaPercentAppraisers.Clear();

                            KappaPercentValues.Add(Convert.ToDouble((string)KappaPercent.Kappa));
                            MinKappaPercentAppraisers.Add(string.Format("측정자 {0}", KappaPercent.Combination.Replace("- *", "")));
                        }
                    }
                }

                // If there were no combinations, First() on the next line throws. The caught
                // result then ends with this phrase.
                returnStr += "기준 대비 Kappa((K)) 계수의 경우 ";
                // The verdict uses only the first stored value. For example, 80 means suitable, 60
                // means conditionally suitable, and 40 or less means unsuitable.
                if (KappaPercentValues.First() >= 75) {
                    returnStr += "모두 75%이상으로 적합하고 " + MinKappaPercentAppraisers.First() + " 의 Kappa((K)) 계수가 " + KappaPercentValues.First()+ "% 로 낮다.";
                }
                else if(KappaPercentValues.First() > 40)
                {
                    returnStr += "모두 40%초과로 조건부 적합하고 " + MinKappaPercentAppraisers.First() + " 의 Kappa((K)) 계수가 " + KappaPercentValues.First() + "% 로 낮다.";
                }
                else
                {
                    // Only in the unsuitable case are all collected appraisers and values joined
                    // with commas.
                    returnStr += "40%이하로 부적합하고 ";
                    for (int i = 0; i < MinKappaPercentAppraisers.Count; i++)
                    {
                        returnStr += (i == MinKappaPercentAppraisers.Count - 1) ? MinKappaPercentAppraisers[i] : MinKappaPercentAppraisers[i] + ", ";
                    }
                    returnStr += " 의 Kappa((K)) 계수가 ";
                    for (int j = 0; j < KappaPercentValues.Count; j++)
                    {
                        returnStr += (j != KappaPercentValues.Count - 1) ? KappaPercentValues[j] + "%, " : KappaPercentValues[j] + "%";
                    }
                    returnStr += "로 가장 낮다.";
                    }
                returnStr += "<br>";

            // 기준(std) 대비 평가자별 효과성 검토
            returnStr += "기준 대비 측정자별 효과성의 경우 ";
                // Each appraiser's effectiveness is collected first, so that Min() can be taken
                // before the names are listed.
                foreach (dynamic Accuracy in attributeResults.Accuracy.Appraisers)
                {
                    appraisersVSStandardsEffectivenessValues.Add((Convert.ToDouble((string)Accuracy.Value)));
                }
                // The total is rounded to whole percent before the 90/80 thresholds are applied. A
                // total of 89.6 rounds to 90 and counts as suitable.
                if ((Math.Round(Convert.ToDouble((string)attributeResults.Accuracy.Total.Value), 0)) >= 90)
                {
                    returnStr += " 평균 90% 이상으로 적합하고";
                }
                else if ((Math.Round(Convert.ToDouble((string)attributeResults.Accuracy.Total.Value), 0)) >= 80)
                {
                    returnStr += "평균 80% 이상으로 조건부 적합하고";
                }
                else
                {
                    returnStr += " 평균 80% 미만으로 부적합하고";
                }

                // Every appraiser tied at the minimum is named, and each name is followed by a
                // comma.
                foreach (dynamic Accuracy in attributeResults.Accuracy.Appraisers)
                {
                    if (Convert.ToDouble((string)Accuracy.Value) == appraisersVSStandardsEffectivenessValues.Min())
                    {
                        returnStr += string.Format(" 측정자 {0},", Accuracy.Name);
                    }
                }
                // Drops the last comma added by the loop above. With no appraisers, it drops the
                // last character of the verdict phrase instead, and Min() on the next line then
                // throws.
                returnStr = returnStr.Substring(0,returnStr.Length-1);
                returnStr += string.Format("의 효과성이 {0}%로 가장 낮다.<br>", appraisersVSStandardsEffectivenessValues.Min());

                
            
            // 평가별 오류율 검토
            
                dynamic alphaErrors = attributeResults.AlphaError.Appraisers;
                // Alpha and beta errors are read separately but are later paired by index, so both
                // lists must have the same order and length.
                dynamic betaErrors = attributeResults.BetaError.Appraisers;
                double maxAlphaError = 0;
                double maxBetaError = 0;

                foreach (dynamic alphaError in alphaErrors)
                {
                    double numresult;
                    if (double.TryParse(alphaError.Value.ToString(), out numresult))
                    {
                        // Zero means no value is recorded yet. A zero reading is simply replaced
                        // by the next value, so the result is the largest alpha error.
                        if (maxAlphaError == 0)
                        {
                            maxAlphaError = numresult;
                        }
                        else if (maxAlphaError < numresult)
                        {
                            maxAlphaError = numresult;
                        }
                    }
                    else
                    {
                        // A value that is not numeric ends the method and returns the Kappa and
                        // effectiveness text with no error section.
                        return returnStr;
                    }
                }

                foreach (dynamic betaError in betaErrors)
                {
                    double numresult;
                    if (double.TryParse(betaError.Value.ToString(), out numresult))
                    {
                        if (maxBetaError == 0)
                        {
                            maxBetaError = numresult;
                        }
                        else if (maxBetaError < numresult)
                        {
                            maxBetaError = numresult;
                        }
                    }
                    else
                    {
                        return returnStr;
                    }
                }

                // Pairs betaErrors[i] with alphaErrors[i]. A shorter beta list throws an index
                // error, which is caught below.
                for (int i = 0; i < alphaErrors.Count; i++)
                {
                    // The tier is chosen by the worst values of all appraisers. If any alpha error
                    // is above 10 or any beta error is above 5, only unsuitable readings are
                    // reported, and readings in the conditional range are left out.
                    if (maxAlphaError > 10 || maxBetaError > 5)
                    {
                        if (Convert.ToDouble(alphaErrors[i].Value.ToString()) > 10 || Convert.ToDouble(betaErrors[i].Value.ToString()) > 5)
                        {
                            returnStr += string.Format("측정자 {0}의 경우 ", alphaErrors[i].Name);
                        }

                        if (Convert.ToDouble(alphaErrors[i].Value.ToString()) > 10)
                        {
                            returnStr += string.Format("α 오류가 {0}%로 부적합, ", alphaErrors[i].Value);
                        }

                        if (Convert.ToDouble(betaErrors[i].Value.ToString()) > 5)
                        {
                            returnStr += string.Format("β 오류가 {0}%로 부적합, ", betaErrors[i].Value);
                        }
                    }
                    else if (maxAlphaError > 5 || maxBetaError > 2)
                    {
                        // This tier is reached only when no value is unsuitable. For example,
                        // alpha 7 and beta 1 give "측정자 A의 경우 α 오류가 7%로 조건부 적합, ".
                        if (Convert.ToDouble(alphaErrors[i].Value.ToString()) > 5 || Convert.ToDouble(betaErrors[i].Value.ToString()) > 2)
                        {
                            returnStr += string.Format("측정자 {0}의 경우 ", alphaErrors[i].Name);
                        }

                        if (Convert.ToDouble(alphaErrors[i].Value.ToString()) > 5)
                        {
                            returnStr += string.Format("α 오류가 {0}%로 조건부 적합, ", alphaErrors[i].Value);
                        }

                        if (Convert.ToDouble(betaErrors[i].Value.ToString()) > 2)
                        {
                            returnStr += string.Format("β 오류가 {0}%로 조건부 적합, ", betaErrors[i].Value);
                        }
                    }
                }

                // Replaces the final ", " with the closing phrase. If no error was reported, the
                // text ends after the effectiveness line.
                if (returnStr.EndsWith(", "))
                {
                    returnStr = returnStr.Substring(0, returnStr.Length - 2);
                    returnStr += "하다. <br>";
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so callers get partial or null text rather than an
                // exception.
                log.Error(ex);
            }
            return returnStr;
        }
    }
}
