/*
 * Builds the HTML table rows of the unknown-standard attribute R&R result report from engine
 * output. Repeatability gets one row per appraiser, and each row splits that appraiser's response
 * percentages into a success sum and a fail sum by checking the response value against
 * successValueList. A closing row applies the same split to reproducibility. Rows are appended in
 * order to one StringBuilder, and any exception is logged and turns the result into null.
 */
using NLog;
using QIEngineWrapper.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace CommonQILibrary
{
    /// <summary>
    /// Title: Attribute R&R Known Standard, Attribute MSA, Attribute Agreement의 결과 리포트를 생성한다.
    /// </summary>
    public partial class AttributeReportHelper
    {
        /// <summary>
        /// Title: Attribute R&R Unknown.rpt 리포트에서 결과를 추가하는 HTML 스트링을 생성 및 반환한다.
        /// </summary>
        public static StringBuilder createUnknownStandardResultReportTrHTML(int numberOfAppraisers, AttributeRNRUnknownOutputContents results, IList<string> successValueList)
        {
            // Only tr elements are appended, never a table element, so the builder holds a
            // fragment of a table.
            StringBuilder str = new StringBuilder();

            try
            {
                //for Repeatability
                foreach (AttributeRNRUnknownOutputAppraiser appraiser in results.Repeatability.Appraisers)
                {
                    // Appraisers are told apart by Name, not by position. With a single appraiser
                    // this first branch wins, so no last-row styling is applied, and any later
                    // appraiser sharing the first appraiser's name also gets the opening markup
                    // with its rowspan cells.
                    if (appraiser.Name == results.Repeatability.Appraisers.First().Name)
                    {
                        double successRatio = 0, failRatio = 0;

                        // The section header and the repeatability total both span
                        // numberOfAppraisers rows, so the table only lines up when that argument
                        // equals the number of appraisers in results.
                        str.AppendLine("<tr>").AppendLine(string.Format(" <th rowspan=\"{0}\">", numberOfAppraisers))
                            .AppendLine("      <span class=\"mea_titl3\">반복성</span>")
                            .AppendLine("  </th>")
                            .AppendLine("  <th class=\"thbg\"><span class=\"fs16\">" + WebUtility.HtmlEncode(appraiser.Name) + "</span></th>");

                        foreach (AttributeRNRUnknownOutputResponse2 response in appraiser.Response)
                        {
                            if (successValueList.Contains(response.ResponseValue))
                                successRatio += Convert.ToDouble(response.Value);
                            else
                                failRatio += Convert.ToDouble(response.Value);
                        }

                        // The sums are written with no rounding applied here.
                        str.AppendLine(string.Format("  <td>{0}%</td>", successRatio));
                        str.AppendLine(string.Format("  <td>{0}%</td>", failRatio));
                        // The total cell is written only in the first row. Its rowspan covers the
                        // remaining appraiser rows, which is why they emit just two data cells
                        // each.
                        str.AppendLine(string.Format("  <td class=\"tbb1\" rowspan=\"{0}\">{1}%</td>", numberOfAppraisers, results.Repeatability.Total))
                            .AppendLine("</tr>");
                    }
                    else if (appraiser.Name == results.Repeatability.Appraisers.Last().Name)
                    {
                        double successRatio = 0, failRatio = 0;

                        // The last appraiser row uses the thbg3 and tbb1 classes to give the
                        // section its closing styling, while its sums follow the same split as the
                        // first row.
                        str.AppendLine("<tr>")
                            .AppendLine("  <th class=\"thbg3\"><span class=\"fs16\">" + WebUtility.HtmlEncode(appraiser.Name) + "</span></th>");

                        //set temporary sum values
                        foreach (AttributeRNRUnknownOutputResponse2 response in appraiser.Response)
                        {
                            if (successValueList.Contains(response.ResponseValue))
                                successRatio += Convert.ToDouble(response.Value);
                            else
                                failRatio += Convert.ToDouble(response.Value);
                        }

                        str.AppendLine(string.Format("  <td class=\"tbb1\">{0}%</td>", successRatio));
                        str.AppendLine(string.Format("  <td class=\"tbb1\">{0}%</td>", failRatio));
                        str.AppendLine("</tr>");
                    }
                    else
                    {
                        // Middle appraisers get the plain header and cell classes.
                        double successRatio = 0, failRatio = 0;

                        str.AppendLine("<tr>")
                            .AppendLine("  <th class=\"thbg\"><span class=\"fs16\">" + WebUtility.HtmlEncode(appraiser.Name) + "</span></th>");

                        //set temporary sum values
                        foreach (AttributeRNRUnknownOutputResponse2 response in appraiser.Response)
                        {
                            if (successValueList.Contains(response.ResponseValue))
                                successRatio += Convert.ToDouble(response.Value);
                            else
                                failRatio += Convert.ToDouble(response.Value);
                        }

                        str.AppendLine(string.Format("  <td>{0}%</td>", successRatio));
                        str.AppendLine(string.Format("  <td>{0}%</td>", failRatio));
                        str.AppendLine("</tr>");
                    }
                }

                //for Reproducibility
                str.AppendLine("<tr>")
                    .AppendLine(" <th colspan=\"2\">")
                    .AppendLine("      <span class=\"mea_titl3\">재현성</span>")
                    .AppendLine(" </th>");

                // successSum collects success percentages and failSum collects fail percentages across all
                // inspectors, split the same way as the per-appraiser rows. For example, responses
                // of 60 and 25 in the success list and 15 outside it give 85% and 15%.
                double successSum = 0, failSum = 0;
                // Reproducibility has no per-appraiser rows. Its header spans both label columns,
                // and the response list is summed once.
                foreach (AttributeRNRUnknownOutputResponse3 response in results.Reproducibility.Response)
                {
                    if (successValueList.Contains(response.ResponseValue))
                        successSum += Convert.ToDouble(response.Value);
                    else
                        failSum += Convert.ToDouble(response.Value);
                }

                str.AppendLine(string.Format("  <td class=\"tbb1\">{0}%</td>", successSum));
                str.AppendLine(string.Format("  <td class=\"tbb1\">{0}%</td>", failSum));
                // Total is written as given, not derived from successSum and failSum.
                str.AppendLine("  <td class=\"tbb1\">" + results.Reproducibility.Total + "%</td>");
                str.AppendLine("</tr>");
            }
            catch (Exception e)
            {
                // Returning null discards every row built so far, so the result is either the
                // complete fragment or null.
                log.Error(e);
                return null;
            }

            return str;
        }
    }
}
