/*
 * Builds the HTML report for an attribute agreement analysis by loading a template from the report
 * root, picking the known-standard or unknown-standard template by analysis type, and filling its
 * placeholders. The rows of the result table are built one by one into a StringBuilder. The
 * judgement table and conclusion are written straight into the template text. The remaining header
 * placeholders are then replaced, and the rows go in last. The caller gets the filled HTML, or
 * null on failure, plus the template file name through the out parameter.
 */
using CommonLibrary;
using NLog;
using QI4A;
using QIEngineWrapper.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace CommonQILibrary
{
    public partial class AttributeReportHelper
    {
        /// <summary>
        /// 屬性一致性分析報表
        /// </summary>
        public static string createAttributeAgreementAnalysisResultHTML(int numberOfAppraisers, double tolerance,double studyVariation, out string resultFileName, IList<string> successValueList, AttributAnalysisMSAType type, AttributeRNRKnownOutputContents attributeRNRKnownResults = null, AttributeRNRKnownSignalOutputContents attributeRNRKnownSignalResults = null, AttributeRNRUnknownOutputContents attributeRNRUnknownResults = null)
        {
            string fileName = null;
            string content = null;
            string sourceReportPath = HTMLManager.SourceReportPath;//HTML報表root

            StringBuilder stringBuilder = new StringBuilder();

            try
            {
                // Takes the first non-null result in the order known, known-signal, unknown;
                // because it is dynamic, the overloads called below are bound at run time against
                // its actual type.
                dynamic result = (attributeRNRKnownResults != null) ? (dynamic)attributeRNRKnownResults : (attributeRNRKnownSignalResults != null) ?
                (dynamic)attributeRNRKnownSignalResults : (dynamic)attributeRNRUnknownResults;

                switch (type)
                {
                    // In the known-standard case, the first branch runs when plain known results
                    // were supplied; otherwise result is passed in the signal-results slot.
                    case AttributAnalysisMSAType.AttributeStandardKnown:

                        fileName = HTMLManager.REPORT_FILE_MEASUREMENT_ATTRIBUTE;
                        content = File.ReadAllText(Path.Combine(sourceReportPath, fileName));

                        if (attributeRNRKnownResults != null)
                        {
                            // The five calls add table rows in the order kappa, effectiveness,
                            // alpha error, beta error, signal detection, so this order sets the
                            // row order in the report.
                            stringBuilder.Append(createKnownStandardResultReportTrHTML(AttributeAnalysisResultType.standardKappa, numberOfAppraisers, tolerance, result, null));
                            stringBuilder.Append(createKnownStandardResultReportTrHTML(AttributeAnalysisResultType.effectiveness, numberOfAppraisers, tolerance, result, null));
                            stringBuilder.Append(createKnownStandardResultReportTrHTML(AttributeAnalysisResultType.alphaError, numberOfAppraisers, tolerance, result, null));
                            stringBuilder.Append(createKnownStandardResultReportTrHTML(AttributeAnalysisResultType.betaError, numberOfAppraisers, tolerance, result, null));
                            stringBuilder.Append(createKnownStandardResultReportTrHTML(AttributeAnalysisResultType.signalDetection, numberOfAppraisers, tolerance, result, null));

                            // Passed by ref so the judgement table is written directly into the
                            // template text before the conclusion is substituted.
                            setJudgementTable(ref content, result, null);
                            content = Regex.Replace(content, "@{conclusion}", getConclusionString(attributeRNRKnownResults: result));
                        }
                        else
                        {
                            stringBuilder.Append(createKnownStandardResultReportTrHTML(AttributeAnalysisResultType.standardKappa, numberOfAppraisers, tolerance, null, result));
                            stringBuilder.Append(createKnownStandardResultReportTrHTML(AttributeAnalysisResultType.effectiveness, numberOfAppraisers, tolerance, null, result));
                            stringBuilder.Append(createKnownStandardResultReportTrHTML(AttributeAnalysisResultType.alphaError, numberOfAppraisers, tolerance, null, result));
                            stringBuilder.Append(createKnownStandardResultReportTrHTML(AttributeAnalysisResultType.betaError, numberOfAppraisers, tolerance, null, result));
                            stringBuilder.Append(createKnownStandardResultReportTrHTML(AttributeAnalysisResultType.signalDetection, numberOfAppraisers, tolerance, null, result));

                            setJudgementTable(ref content, null, result);
                            content = Regex.Replace(content, "@{conclusion}", getConclusionString(attributeRNRKnownSignalResults: result));
                        }

                        break;
                    // The unknown-standard template has a single row-building call, and
                    // successValueList feeds both the rows and the conclusion.
                    case AttributAnalysisMSAType.AttributeStandardUnKnown:

                        fileName = HTMLManager.REPORT_FILE_MEASUREMENT_ATTRIBUTE_UNKNOWN;
                        content = File.ReadAllText(Path.Combine(sourceReportPath, fileName));

                        stringBuilder.Append(createUnknownStandardResultReportTrHTML(numberOfAppraisers, result, successValueList));
                        setJudgementTable(ref content, result);
                        content = Regex.Replace(content, "@{conclusion}", getConclusionString(result, successValueList));
                        break;
                }

                // These patterns are regular expressions: the braces stay literal because they do
                // not form a quantifier. If type matched neither case, content is still null here
                // and the call throws, so the catch returns null.
                content = Regex.Replace(content, "@{info.sampleName}", "");
                content = Regex.Replace(content, "@{info.attribute}", "");
                // The "/" in a custom format string is the current culture's date separator, so
                // the printed date can differ by locale.
                content = Regex.Replace(content, "@{date}", DateTime.Now.ToString("yyyy/MM/dd"));
                content = Regex.Replace(content, "@{info.appraiser}", "");
                // The confidence-level field is filled from studyVariation, formatted with the
                // current culture.
                content = Regex.Replace(content, "@{info.confidenceLevel}", studyVariation.ToString());
                content = Regex.Replace(content, "@{reportTableTr}", stringBuilder.ToString());
            }
            catch (Exception e)
            {
                // Failures are logged and the content is null, so a half-filled report is not
                // returned as a finished one.
                log.Error(e);
                content = null;
            }

            // Set even when an exception occurred, so a name can come back alongside null content.
            resultFileName = fileName;
            return content;
        }
    }
}
