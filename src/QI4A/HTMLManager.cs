/*
 * Builds HTML fragments for statistical report pages and keeps a working copy of the report
 * template and help folders. On first use of the class, the static constructor copies the
 * application's Report and HelpDocuments folders into a Report folder under the system temp
 * directory. The path helpers then resolve file names against either the source folder beside the
 * executable or that temp copy. The table builders take headings and cell text as flat lists and
 * write markup into a StringBuilder or string, reading the cell list row by row with a running
 * index, so each list's length must agree with the heading counts. All text is inserted into the
 * markup verbatim, and every builder ends its fragment with the same empty div whose id is next.
 */
using CommonLibrary.Utils;
using CommonQILibrary;
using CommonQILibrary.Models;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace QI4A
{
    /// <summary>
    /// Static-only utility class. The static constructor's copy runs once per application domain,
    /// before the first access to any static member, including the readonly file-name fields.
    /// </summary>
    public class HTMLManager
    {
        #region Log

        private static readonly Logger log = LogManager.GetCurrentClassLogger();

        #endregion Log


        /// <summary>
        /// File names of HTML templates in the Report folder, which callers join with
        /// SourceReportPath, TargetReportPath or MakeTargetReportPath. Within this class only
        /// REPORT_RESULT_TABLE and REPORT_TESTESTIMATION are read, and both are read from the
        /// source folder rather than the temp copy.
        /// </summary>
        public static readonly String REPORT_FILENAME_ATTRIBUTE_RESULT = "attribute_result.html";
        public static readonly String REPORT_FILE_MEASUREMENT_NESTED_ANOVA = "report_measurement_nested_anova.html";
        public static readonly String REPORT_FILE_MEASUREMENT_ATTRIBUTE = "report_measurement_attribute.html";
        public static readonly String REPORT_FILE_MEASUREMENT_ATTRIBUTE_UNKNOWN = "report_measurement_attribute_unknown.html";
        public static readonly String REPORT_FILE_GAGE_RESULT = "gage_result.html";
        public static readonly String REPORT_TESTESTIMATION = "report_testEstimaion.html";
        public static readonly String REPORT_FILE_RESULT = "result_report.html";
        public static readonly String REPORT_RESULT_TABLE = "result_table.html";


        /// <summary>
        /// Folder name used on both sides of the help copy: as a subfolder of the application
        /// directory that CopyCssFont reads from, and as a subfolder of TargetReportPath that it
        /// writes to and that MakeHelpDocsPath points into.
        /// </summary>
        public static readonly String HELP_DOCUMENT_PATH = "HelpDocuments";

        /// <summary>
        /// Report folder next to the executable, fixed once at type initialization. Static
        /// initializers run before the static constructor body, so this value is already set when
        /// CopyCssFont reads it.
        /// </summary>
        public static String SourceReportPath
        {
            get;
        } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Report");

        /// <summary>
        /// Copy destination under the current user's temp directory from Path.GetTempPath.
        /// Generated report paths and help paths resolve here rather than to the install folder.
        /// </summary>
        public static String TargetReportPath
        {
            get;
        } = Path.Combine(Path.GetTempPath(), "Report");

        /// <summary>
        /// Because the copy runs here, the first touch of any static member triggers it. If the
        /// copy throws, the type initializer fails, and every later access to the class throws
        /// TypeInitializationException.
        /// </summary>
        static HTMLManager()
        {
            CopyCssFont();
        }

        /// <summary>
        /// Private so the class cannot be instantiated; every member is static.
        /// </summary>
        private HTMLManager()
        {

        }

        /// <summary>
        /// Reads the template from SourceReportPath, so changes made only to the temp copy are not
        /// seen here. File.ReadAllText throws if the file is missing.
        /// </summary>
        public static String GetHtmlForResultTable()
        {
            return File.ReadAllText(Path.Combine(SourceReportPath, REPORT_RESULT_TABLE));
        }
        
        /// <summary>
        /// Reads the REPORT_TESTESTIMATION template the same way as GetHtmlForResultTable, also
        /// from the source folder.
        /// </summary>
        public static String GetHtmlForTestEstimationResultTable()
        {
            return File.ReadAllText(Path.Combine(SourceReportPath, REPORT_TESTESTIMATION));
        }

        /// <summary>
        /// Only joins the paths; it neither creates the folder nor checks that the file exists, so
        /// it relies on the copy made by the static constructor. For example,
        /// REPORT_FILE_GAGE_RESULT becomes TargetReportPath\gage_result.html.
        /// </summary>
        public static String MakeTargetReportPath(String fileName)
        {
            return Path.Combine(TargetReportPath, fileName);
        }

        /// <summary>
        /// Appends ".html" itself, so callers pass a bare name. For example, "Sample" gives
        /// TargetReportPath\HelpDocuments\Sample.html, which is inside the help copy made by
        /// CopyCssFont.
        /// </summary>
        public static String MakeHelpDocsPath(String fileName)
        {
            return  Path.Combine(TargetReportPath, HELP_DOCUMENT_PATH, fileName + ".html");
        }

        /// <summary>
        /// Returns a fixed URL with fileName inserted as is as the className query value. No local
        /// path or file check is involved.
        /// </summary>
        public static String MakeHelpDocsEditorPath(String fileName)
        {
            return $"http://help.example:7001/Help/Editor?className={fileName}";
        }


        /// <summary>
        /// Copies the whole source Report folder, then the application's HelpDocuments folder, into
        /// TargetReportPath. It is public, so callers can run it again after the static
        /// constructor's first run.
        /// </summary>
        public static void CopyCssFont()
        {
            FileUtils.CopyDirectoryRecursively(SourceReportPath, TargetReportPath);
            // The help destination sits inside TargetReportPath. This is where MakeHelpDocsPath
            // looks for the files.
            FileUtils.CopyDirectoryRecursively(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HELP_DOCUMENT_PATH), Path.Combine(TargetReportPath, HELP_DOCUMENT_PATH));
        }

        /// <summary>
        /// Copies only the Report folder, not HelpDocuments. The destination argument is the
        /// workspace path from ProjectManager.GetProjectWorkSpacePath itself, not a Report
        /// subfolder beneath it.
        /// </summary>
        public static void CopyCssFontForProject()
        {
            FileUtils.CopyDirectoryRecursively(SourceReportPath, ProjectManager.GetProjectWorkSpacePath());
        }


        /// <summary>
        /// Builds a titled table whose first column is a row header. thead holds every column title
        /// including that header column, tbody_th holds one title per row, and tbody_td holds the
        /// remaining cells row by row, thead.Count - 1 per row. Example: a thead of 3 and a
        /// tbody_th of 2 need 4 cells, read as [0,1] for the first row and [2,3] for the second.
        /// Extra cells are ignored, and too few make the list indexer throw.
        /// </summary>
        public static StringBuilder CreateIncludeThTableHTML(IList<String> thead, IList<String> tbody_th, IList<String> tbody_td, String h2 = null, String h3 = null, IList<String> bottom_text = null)
        {
            var sb = new StringBuilder(128);

            sb.AppendLine($"<div class=\"gage_titl2\">");

            // A null or empty title skips its heading, but the title div is still written,
            // possibly empty.
            if (h2 != "" && h2 != null)
            {
                sb.AppendLine($"<h2>{h2}</h2>");
            }
            if (h3 != "" && h3 != null)
            {
                sb.AppendLine($"<h3>{h3}</h3>");
            }

            sb.AppendLine($"</div>");



            sb.AppendLine($"<div class=\"reasult_table1\">");

            sb.AppendLine($"<table>");
            sb.AppendLine($"<colgroup>");

            // Writes one col per heading, each Math.Round(100 / count) percent wide. For example,
            // 3 headings give 33% each and 7 give 14%, so the widths need not sum to exactly 100.
            foreach (var column in thead)
            {
                sb.AppendLine($"<col style=\"width:{Math.Round(100f / thead.Count())}%;\"/>");
            }

            sb.AppendLine($"</colgroup>");
            sb.AppendLine($"<thead>");
            sb.AppendLine($"<tr>");

            foreach (var head in thead)
            {
                sb.AppendLine($"<th>{head}</th>");
            }

            sb.AppendLine($"</tr>");
            sb.AppendLine($"</thead>");
            sb.AppendLine($"<tbody>");

            // index is declared together with i so it keeps running across rows instead of
            // restarting; it is the position in the flattened tbody_td.
            for (int i = 0, index = 0; i < tbody_th.Count; i++)
            {
                sb.AppendLine($"<tr>");

                sb.AppendLine($"<th>{tbody_th[i]}</th>");

                // thead.Count - 1 because the row header th takes the first column.
                for (int j = 0; j < (thead.Count - 1); j++, index++)
                {
                    sb.AppendLine($"<td class=\"tar5\">{tbody_td[index]}</td>");
                }

                sb.AppendLine($"</tr>");
            }

            sb.AppendLine($"</tbody>");
            sb.AppendLine($"</table>");
            sb.AppendLine($"</div>");

            sb.AppendLine($"<div class=\"result_text1\">");

            // A null bottom_text still writes the empty result_text1 div.
            if (bottom_text != null)
            {
                foreach (var text in bottom_text)
                {
                    sb.AppendLine($"<p>{text}</p>");
                }
            }

            sb.AppendLine($"</div>");

            // Trailer shared by every builder in this class.
            sb.AppendLine($"<div id=\"next\"></div>");


            sb.AppendLine();

            return sb;
        }

        /// <summary>
        /// Builds a titled table with no row-header column, so every cell of each row comes from
        /// tbody_td, thead.Count per row.
        /// </summary>
        public static StringBuilder CreateUnincludeThTableHTML(IList<String> thead, IList<String> tbody_td, String h2 = null, String h3 = null, IList<String> bottom_text = null)
        {
            var sb = new StringBuilder(128);

            sb.AppendLine($"<div class=\"gage_titl2\">");

            if (h2 != "" && h2 != null)
            {
                sb.AppendLine($"<h2>{h2}</h2>");
            }
            if (h3 != "" && h3 != null)
            {
                sb.AppendLine($"<h3>{h3}</h3>");
            }

            sb.AppendLine($"</div>");



            sb.AppendLine($"<div class=\"reasult_table1\">");
            sb.AppendLine($"<table>");
            sb.AppendLine($"<colgroup>");

            foreach (var column in thead)
            {
                sb.AppendLine($"<col style=\"width:{Math.Round(100f / thead.Count())}%;\"/>");
            }

            sb.AppendLine($"</colgroup>");
            sb.AppendLine($"<thead>");
            sb.AppendLine($"<tr>");

            foreach (var head in thead)
            {
                sb.AppendLine($"<th>{head}</th>");
            }

            sb.AppendLine($"</tr>");
            sb.AppendLine($"</thead>");
            sb.AppendLine($"<tbody>");


            // The row count uses integer division: 7 cells under 3 headings give 2 rows, and the
            // seventh cell is never written. An empty thead makes this division throw
            // DivideByZeroException.
            for (int i = 0, index = 0; i < (tbody_td.Count / thead.Count); i++)
            {
                sb.AppendLine($"<tr>");

                for (int j = 0; j < thead.Count; j++, index++)
                {
                    sb.AppendLine($"<td class=\"tar5\">{tbody_td[index]}</td>");
                }

                sb.AppendLine($"</tr>");
            }

            sb.AppendLine($"</tbody>");
            sb.AppendLine($"</table>");
            sb.AppendLine($"</div>");

            sb.AppendLine($"<div class=\"result_text1\">");
            if (bottom_text != null)
            {
                foreach (var text in bottom_text)
                {
                    sb.AppendLine($"<p>{text}</p>");
                }
            }
            sb.AppendLine($"</div>");

            sb.AppendLine($"<div id=\"next\"></div>");


            sb.AppendLine();
            return sb;
        }


        /// <summary>
        /// Overload of CreateIncludeThTableHTML that adds a tfoot. tfoot_th and tfoot_td have the
        /// same shape as the body lists, with thead.Count - 1 cells per footer row. A call passing
        /// five lists resolves to this overload.
        /// </summary>
        public static StringBuilder CreateIncludeThTableHTML(IList<String> thead, IList<String> tbody_th, IList<String> tbody_td, IList<String> tfoot_th, IList<String> tfoot_td, String h2 = null, String h3 = null, IList<String> bottom_text = null)
        {
            var sb = new StringBuilder(128);

            sb.AppendLine($"<div class=\"gage_titl2\">");

            if (h2 != "" && h2 != null)
            {
                sb.AppendLine($"<h2>{h2}</h2>");
            }
            if (h3 != "" && h3 != null)
            {
                sb.AppendLine($"<h3>{h3}</h3>");
            }

            sb.AppendLine($"</div>");



            sb.AppendLine($"<div class=\"reasult_table1\">");

            sb.AppendLine($"<table>");
            sb.AppendLine($"<colgroup>");

            foreach (var column in thead)
            {
                sb.AppendLine($"<col style=\"width:{Math.Round(100f / thead.Count())}%;\"/>");
            }

            sb.AppendLine($"</colgroup>");
            sb.AppendLine($"<thead>");
            sb.AppendLine($"<tr>");

            foreach (var head in thead)
            {
                sb.AppendLine($"<th>{head}</th>");
            }

            sb.AppendLine($"</tr>");
            sb.AppendLine($"</thead>");
            sb.AppendLine($"<tbody>");


            for (int i = 0, index = 0; i < tbody_th.Count; i++)
            {
                sb.AppendLine($"<tr>");

                sb.AppendLine($"<th>{tbody_th[i]}</th>");

                for (int j = 0; j < (thead.Count-1); j++, index++)
                {
                    sb.AppendLine($"<td class=\"tar5\">{tbody_td[index]}</td>");
                }

                sb.AppendLine($"</tr>");
            }

            sb.AppendLine($"</tbody>");

            sb.AppendLine($"<tfoot>");


            // The footer's index starts again at 0, so tfoot_td is read on its own and does not
            // continue from tbody_td. For example, with thead of 3 and one footer title, the
            // footer reads tfoot_td[0] and tfoot_td[1].
            for (int i = 0, index = 0; i < tfoot_th.Count; i++)
            {
                sb.AppendLine($"<tr>");

                sb.AppendLine($"<th>{tfoot_th[i]}</th>");

                for (int j = 0; j < (thead.Count - 1); j++, index++)
                {
                    sb.AppendLine($"<td class=\"tar5\">{tfoot_td[index]}</td>");
                }

                sb.AppendLine($"</tr>");
            }

            sb.AppendLine($"</tfoot>");

            sb.AppendLine($"</table>");
            sb.AppendLine($"</div>");


            sb.AppendLine($"<div class=\"result_text1\">");

            if (bottom_text != null)
            {
                foreach (var text in bottom_text)
                {
                    sb.AppendLine($"<p>{text}</p>");
                }
            }

            sb.AppendLine($"</div>");

            sb.AppendLine($"<div id=\"next\"></div>");


            sb.AppendLine();
            return sb;
        }


        /// <summary>
        /// Splits one pair of lists between body and footer. Every th entry except the last becomes
        /// a body row, and the last th entry, paired with the final thead.Count - 1 values of td,
        /// becomes the single tfoot row. th needs at least one entry, because th[th.Count - 1] is
        /// read unconditionally.
        /// </summary>
        public static StringBuilder CreateIncludeThTfootTableHTML(IList<String> thead, IList<String> th, IList<String> td, String h2 = null, String h3 = null, IList<String> bottom_text = null)
        {
            var sb = new StringBuilder(128);

            sb.AppendLine($"<div class=\"gage_titl2\">");

            if (h2 != "" && h2 != null)
            {
                sb.AppendLine($"<h2>{h2}</h2>");
            }
            if (h3 != "" && h3 != null)
            {
                sb.AppendLine($"<h3>{h3}</h3>");
            }

            sb.AppendLine($"</div>");



            sb.AppendLine($"<div class=\"reasult_table1\">");

            sb.AppendLine($"<table>");
            sb.AppendLine($"<colgroup>");

            foreach (var column in thead)
            {
                sb.AppendLine($"<col style=\"width:{Math.Round(100f / thead.Count())}%;\"/>");
            }

            sb.AppendLine($"</colgroup>");
            sb.AppendLine($"<thead>");
            sb.AppendLine($"<tr>");

            foreach (var head in thead)
            {
                sb.AppendLine($"<th>{head}</th>");
            }

            sb.AppendLine($"</tr>");
            sb.AppendLine($"</thead>");
            sb.AppendLine($"<tbody>");


            // th.Count - 1 rows, which leaves the last title for the footer.
            for (int i = 0, index = 0; i < (th.Count - 1); i++)
            {
                sb.AppendLine($"<tr>");

                sb.AppendLine($"<th>{th[i]}</th>");

                for (int j = 0; j < (thead.Count - 1); j++, index++)
                {
                    sb.AppendLine($"<td class=\"tar5\">{td[index]}</td>");
                }

                sb.AppendLine($"</tr>");
            }

            sb.AppendLine($"</tbody>");
            sb.AppendLine($"<tfoot>");

            sb.AppendLine($"<tr>");
            sb.AppendLine($"<th>{th[th.Count-1]}</th>");

            // The start index (th.Count - 1) * (thead.Count - 1) is exactly where the body loop
            // stopped. Example: thead of 3 and th of 4 give 3 body rows over td[0..5], then the
            // footer reads td[6] and td[7] beside th[3].
            for (int i = 0, index = ((th.Count - 1) * (thead.Count - 1)); i < (thead.Count - 1); i++, index++)
            {
                sb.AppendLine($"<td class=\"tar5\">{td[index]}</td>");
            }

            sb.AppendLine($"</tr>");

            sb.AppendLine($"</tfoot>");

            sb.AppendLine($"</table>");
            sb.AppendLine($"</div>");


            sb.AppendLine($"<div class=\"result_text1\">");

            if (bottom_text != null)
            {
                foreach (var text in bottom_text)
                {
                    sb.AppendLine($"<p>{text}</p>");
                }
            }

            sb.AppendLine($"</div>");

            sb.AppendLine($"<div id=\"next\"></div>");


            sb.AppendLine();
            return sb;
        }

        /// <summary>
        /// Writes only the paragraph block and trailer that the table builders also end with. A
        /// null or empty list yields an empty div.
        /// </summary>
        public static StringBuilder CreateResultTextHTML(IList<String> result_text = null)
        {
            var sb = new StringBuilder(128);

            sb.AppendLine($"<div class=\"result_text1\">");
            if (result_text != null)
            {
                foreach (var text in result_text)
                {
                    sb.AppendLine($"<p>{text}</p>");
                }
            }
            sb.AppendLine($"</div>");

            sb.AppendLine($"<div id=\"next\"></div>");


            sb.AppendLine();

            return sb;
        }

        /// <summary>
        /// Two-column conclusion box: a fixed header cell on the left whose width is
        /// firstColWidthPercent, and one cell holding each result_text entry as a paragraph. Unlike
        /// CreateResultTextHTML, result_text is not null-checked, so the foreach throws
        /// NullReferenceException on null. This method returns a string, while the table builders
        /// return a StringBuilder.
        /// </summary>
        public static string CreateResultsTableHTML(IList<string> result_text, double firstColWidthPercent = 20d)
        {
            var sb = new StringBuilder();

            sb.AppendLine("<div class=\"mfoot_table3\">");
            sb.AppendLine("  <table summary=\"결론 테이블\">");
            sb.AppendLine("      <colgroup>");
            sb.AppendLine($"         <col style=\"width:{firstColWidthPercent}%;\"/>");
            sb.AppendLine("          <col style=\"*\"/>");
            sb.AppendLine("      </colgroup>");
            sb.AppendLine("      <tfoot>");
            sb.AppendLine("          <tr>");
            sb.AppendLine("             <th>결론</th>");
            sb.AppendLine("              <td>");
            sb.AppendLine("                  <div class=\"ptac\">");
            foreach (var text in result_text)
            {
                sb.AppendLine($"<p>{text}</p>");
            }
            sb.AppendLine("                  </div>");
            sb.AppendLine("              </td>");
            sb.AppendLine("          </tr>");
            sb.AppendLine("      </tfoot>");
            sb.AppendLine("  </table>");
            sb.AppendLine("</div>");

            sb.AppendLine("<div id=\"next\"></div>");


            sb.AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// Same box holding a single paragraph. A null result_text concatenates as an empty string,
        /// giving an empty paragraph.
        /// </summary>
        public static string CreateResultsTableHTML(string result_text, double firstColWidthPercent = 20d)
        {
            var sb = new StringBuilder();

            sb.AppendLine("<div class=\"mfoot_table3\">");
            sb.AppendLine("  <table summary=\"결론 테이블\">");
            sb.AppendLine("      <colgroup>");
            sb.AppendLine($"         <col style=\"width:{firstColWidthPercent}%;\"/>");
            sb.AppendLine("          <col style=\"*\"/>");
            sb.AppendLine("      </colgroup>");
            sb.AppendLine("      <tfoot>");
            sb.AppendLine("          <tr>");
            sb.AppendLine("             <th>결론</th>");
            sb.AppendLine("              <td>");
            sb.AppendLine("                  <div class=\"ptac\">");
            sb.AppendLine("                     <p>" + result_text + "</p>");
            sb.AppendLine("                  </div>");
            sb.AppendLine("              </td>");
            sb.AppendLine("          </tr>");
            sb.AppendLine("      </tfoot>");
            sb.AppendLine("  </table>");
            sb.AppendLine("</div>");

            sb.AppendLine("<div id=\"next\"></div>");


            sb.AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// Correlation matrix in which each row variable takes three rows, labeled r, t0 and p. The
        /// three value lists are flattened the same way: the cell for row variable i and column td
        /// is at i * thead.Count + td, so each list needs tbody_th.Count * thead.Count entries.
        /// </summary>
        public static StringBuilder CreateCorrelationResultTableHTML(IList<String> thead, IList<String> tbody_th, IList<String> resultTableTbody_td_r, IList<String> resultTableTbody_td_t, IList<String> resultTableTbody_td_p)
        {
            var sb = new StringBuilder();

            // Table width starts at 25% and grows 15 points per extra column, capped at 100. For
            // example, 1 column gives 25%, 3 give 55%, and 6 or more give 100%.
            var width = Math.Min(100, 25 + 15 * (thead.Count - 1));

            sb.AppendLine($"<div class=\"cor_table1\" style=\"width: {width}%;\">");
            sb.AppendLine("  <table>");
            sb.AppendLine("      <colgroup>");
            // The inclusive bound gives thead.Count + 2 col elements: the row-group header, the
            // narrow 5% label column at i == 1, and one per data column. Each non-label column
            // gets Math.Round(95 / (thead.Count + 1)), so 3 columns give 24%, 5%, 24%, 24%, 24%.
            for (int i = 0; i <= thead.Count + 1; i++)
            {
                if (i == 1)
                {
                    sb.AppendLine("         <col style=\"width:5%;\"/>");
                }
                else
                {
                    sb.AppendLine($"         <col style=\"width:{Math.Round(95f / (thead.Count() + 1))}%;\"/>");
                }
            }
            sb.AppendLine("      </colgroup>");
            sb.AppendLine("      <thead>");
            sb.AppendLine("          <tr>");
            // The blank corner spans both the group-header column and the label column, so the
            // data headings line up with the value cells.
            sb.AppendLine("             <th colspan=\"2\"></th>");
            foreach (var head in thead)
            {
                sb.AppendLine($"             <th>{head}</th>");
            }
            sb.AppendLine("          </tr>");
            sb.AppendLine("      </thead>");
            sb.AppendLine("      <tbody>");
            for (int i = 0; i < tbody_th.Count; i++)
            {
                // j selects which of the three rows to write, in the fixed order r, t0, p. The
                // group header written at j == 0 spans all three rows through rowspan 3.
                for (int j = 0; j < 3; j++)
                {
                    switch (j)
                    {
                        case 0:
                            sb.AppendLine("          <tr>");
                            // Only the last group's header drops its bottom border, which is set
                            // inline.
                            if (i == tbody_th.Count - 1)
                            {
                                sb.AppendLine($"             <th rowspan=\"3\" style=\"border-bottom: 0px;\">{tbody_th[i]}</th>");
                            }
                            else
                            {
                                sb.AppendLine($"             <th rowspan=\"3\">{tbody_th[i]}</th>");
                            }

                            sb.AppendLine($"             <th>r</th>");
                            for (int td = 0; td < thead.Count; td++)
                            {
                                sb.AppendLine($"             <td class=\"tar5\">{resultTableTbody_td_r[i*thead.Count + td]}</td>");
                            }
                            sb.AppendLine("          </tr>");
                            break;
                        case 1:
                            sb.AppendLine("          <tr>");
                            sb.AppendLine($"             <th>t<sub>0</sub></th>");
                            for (int td = 0; td < thead.Count; td++)
                            {
                                sb.AppendLine($"             <td class=\"tar5\">{resultTableTbody_td_t[i * thead.Count + td]}</td>");
                            }
                            sb.AppendLine("          </tr>");
                            break;
                        case 2:
                            sb.AppendLine("          <tr>");
                            sb.AppendLine($"             <th>p</th>");
                            for (int td = 0; td < thead.Count; td++)
                            {
                                double tdValue;

                                // Only values that parse as double and are at most 0.05 get
                                // red_Text, and the bound is inclusive: "0.05" is red and "0.051"
                                // is not. Text that fails to parse, such as "<0.001", is written
                                // plain. double.TryParse here uses the current culture.
                                if(double.TryParse(resultTableTbody_td_p[i * thead.Count + td], out tdValue))
                                {
                                    if (tdValue <= 0.05 )
                                    {
                                        sb.AppendLine($"             <td class=\"tar5 red_Text\">{resultTableTbody_td_p[i * thead.Count + td]}</td>");
                                    }
                                    else
                                    {
                                        sb.AppendLine($"             <td class=\"tar5\">{resultTableTbody_td_p[i * thead.Count + td]}</td>");
                                    }
                                }
                                else
                                {
                                    sb.AppendLine($"             <td class=\"tar5\">{resultTableTbody_td_p[i * thead.Count + td]}</td>");
                                }
                            }
                            sb.AppendLine("          </tr>");
                            break;
                    }
                }
            }
            sb.AppendLine("      </tbody>");
            sb.AppendLine("  </table>");
            sb.AppendLine("</div>");

            sb.AppendLine("<div id=\"next\"></div>");


            sb.AppendLine();

            return sb;
        }

        /// <summary>
        /// Same conclusion box as CreateResultsTableHTML, but each entry is appended as raw markup
        /// without a p wrapper, so callers supply their own tags. Null entries become empty lines,
        /// but the list itself must not be null.
        /// </summary>
        public static string CreateCorrelationConclusionTableHTML(IList<string> result_text, double firstColWidthPercent = 20d)
        {
            var sb = new StringBuilder();

            sb.AppendLine("<div class=\"mfoot_table3\">");
            sb.AppendLine("  <table summary=\"결론 테이블\">");
            sb.AppendLine("      <colgroup>");
            sb.AppendLine($"         <col style=\"width:{firstColWidthPercent}%;\"/>");
            sb.AppendLine("          <col style=\"*\"/>");
            sb.AppendLine("      </colgroup>");
            sb.AppendLine("      <tfoot>");
            sb.AppendLine("          <tr>");
            sb.AppendLine("             <th>결론</th>");
            sb.AppendLine("              <td>");
            sb.AppendLine("                  <div class=\"ptac\">");
            foreach (var text in result_text)
            {
                sb.AppendLine(text ?? "");
            }
            sb.AppendLine("                  </div>");
            sb.AppendLine("              </td>");
            sb.AppendLine("          </tr>");
            sb.AppendLine("      </tfoot>");
            sb.AppendLine("  </table>");
            sb.AppendLine("</div>");

            sb.AppendLine("<div id=\"next\"></div>");


            sb.AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// Table with a corner header cell of class slash, holding slashText1 and slashText2 in two
        /// spans, followed by one heading per thead entry. Unlike CreateIncludeThTableHTML, thead
        /// here excludes the corner column. Each row therefore takes thead.Count values from
        /// resultTableTbody_td, read row by row with a running index.
        /// </summary>
        public static StringBuilder CreateCovarianceResultTableHTML(IList<String> thead, IList<String> tbody_th, IList<String> resultTableTbody_td, string slashText1 = "", string slashText2 = "")
        {
            var sb = new StringBuilder();

            // Same width rule as the correlation table: 25% for one column plus 15 points per
            // extra column, capped at 100.
            var width = Math.Min(100, 25 + 15 * (thead.Count - 1));

            sb.AppendLine($"<div class=\"cor_table1\" style=\"width: {width}%;\">");
            sb.AppendLine("  <table>");
            sb.AppendLine("      <colgroup>");
            // The inclusive bound gives thead.Count + 1 equal columns, the extra one holding the
            // row headers. For example, 4 headings give five columns of 20%.
            for (int i = 0; i <= thead.Count; i++)
            {
                sb.AppendLine($"         <col style=\"width:{Math.Round(100f / (thead.Count() + 1))}%;\"/>");
            }
            sb.AppendLine("      </colgroup>");
            sb.AppendLine("      <thead>");
            sb.AppendLine("          <tr>");
            sb.AppendLine("             <th class=\"slash\">");
            sb.AppendLine($"                  <span class=\"tpfont1\">{slashText1}</span>");
            sb.AppendLine($"                  <span class=\"tpfont2\">{slashText2}</span>");
            sb.AppendLine("             </th>");
            foreach (var head in thead)
            {
                sb.AppendLine($"             <th>{head}</th>");
            }
            sb.AppendLine("          </tr>");
            sb.AppendLine("      </thead>");
            sb.AppendLine("      <tbody>");




            for (int i = 0, index = 0; i < tbody_th.Count; i++)
            {
                sb.AppendLine($"<tr>");

                sb.AppendLine($"<th>{tbody_th[i]}</th>");

                for (int j = 0; j < (thead.Count); j++, index++)
                {
                    sb.AppendLine($"<td class=\"tar5\">{resultTableTbody_td[index]}</td>");
                }

                sb.AppendLine($"</tr>");
            }

            sb.AppendLine($"      </tbody>");
            sb.AppendLine("  </table>");
            sb.AppendLine("</div>");

            sb.AppendLine("<div id=\"next\"></div>");


            sb.AppendLine();

            return sb;
        }

        /// <summary>
        /// Builds one table per entry in arrowTextInfo.effect. Each table lists the level 1 to 4
        /// texts as merged cells, followed by two editable columns. Level 1 texts form a flat list,
        /// while level 2, 3 and 4 entries are groups tied to their parents through level1Index,
        /// level2Index and level3Index. Any text containing redText has that text removed and is
        /// marked with matrix_table_red. The tables have identical rows; only the caption cell
        /// differs.
        /// </summary>
        public static StringBuilder CreateMatrixTableHTML(ArrowTextInfo arrowTextInfo, string redText)
        {
            var sb = new StringBuilder();

            int colWidth;

            // colWidth is the deepest level that has any entries, checked from level 4 down. A
            // non-empty level4TextInfo gives 4 regardless of the shallower lists, and all lists
            // empty gives 0. It sets how many text columns each table has.
            if (arrowTextInfo.level4TextInfo.Count == 0)
            {
                if (arrowTextInfo.level3TextInfo.Count == 0)
                {
                    if (arrowTextInfo.level2TextInfo.Count == 0)
                    {
                        if (arrowTextInfo.level1TextInfo.text.Count == 0)
                        {
                            colWidth = 0;
                        }
                        else
                        {
                            colWidth = 1;
                        }
                    }
                    else
                    {
                        colWidth = 2;
                    }
                }
                else
                {
                    colWidth = 3;
                }
            }
            else
            {
                colWidth = 4;
            }

            // Same width rule as the other tables, counting one extra column: colWidth 2 gives 70%
            // and colWidth 4 gives 100%.
            var width = Math.Min(100, 25 + 15 * (colWidth + 1));

            foreach (var effect in arrowTextInfo.effect)
            {
                sb.AppendLine($"<div class=\"matrix_table\" style=\"width: {width}%; margin-bottom: 30px;\">");

                sb.AppendLine($"  <table>");

                sb.AppendLine($"      <colgroup>");

                // colWidth text columns plus the two editable columns, each Math.Round(100 /
                // (colWidth + 2)) percent wide. For example, colWidth 3 gives five columns of 20%.
                for (int i = 0; i < colWidth + 2; i++)
                {
                    sb.AppendLine($"         <col style=\"width:{Math.Round(100f / (colWidth + 2))}%;\"/>");
                }

                sb.AppendLine($"      </colgroup>");

                sb.AppendLine($"      <thead>");
                sb.AppendLine($"          <tr>");
                sb.AppendLine($"             <th colspan=\"{colWidth + 2}\">{effect}</th>");
                sb.AppendLine($"          </tr>");
                sb.AppendLine($"      </thead>");

                sb.AppendLine($"      <tbody>");
                // First body row: a blank cell over all the text columns, then the two editable
                // heading cells with fixed labels. contenteditable lets the reader type into these
                // cells in the browser.
                sb.AppendLine($"          <tr>");
                sb.AppendLine($"             <td colspan=\"{colWidth}\" class=\"thbd2\"></th>");
                sb.AppendLine($"             <td  contenteditable=\"true\">관리방법 예방</th>");
                sb.AppendLine($"             <td  contenteditable=\"true\">관리방법 검출</th>");
                sb.AppendLine($"          </tr>");


                // Each level 1 text starts a new row group. With colWidth 0 this list is empty,
                // and no groups are written.
                for (int i = 0; i < arrowTextInfo.level1TextInfo.text.Count; i++)
                {
                    int? total;

                    // Only the first level 2 group for this parent is used, while all level 3 and
                    // level 4 groups for it are collected.
                    var currentLevel2TextInfo = arrowTextInfo.level2TextInfo.Where(x => x.level1Index.Equals(i)).FirstOrDefault();
                    var currentLevel3TextInfo = arrowTextInfo.level3TextInfo.Where(x => x.level1Index.Equals(i));
                    var currentLevel4TextInfo = arrowTextInfo.level4TextInfo.Where(x => x.level1Index.Equals(i));

                    if (currentLevel2TextInfo != null && currentLevel3TextInfo != null && currentLevel4TextInfo != null)
                    {
                        // total is the rowspan of the level 1 header, counted in leaf rows: each
                        // level 3 group replaces one level 2 row with its own texts, and each
                        // level 4 group replaces one level 3 row. Example: 2 level 2 texts, one
                        // level 3 group of 3 texts and one level 4 group of 2 texts give 2 + 3 + 2
                        // - 1 - 1 = 6 rows.
                        total = currentLevel4TextInfo.Sum(x => x.text.Count) + currentLevel3TextInfo.Sum(x => x.text.Count) + currentLevel2TextInfo.text.Count() - currentLevel3TextInfo.Count() - currentLevel4TextInfo.Count();
                    }
                    else if (currentLevel2TextInfo != null && currentLevel3TextInfo != null)
                    {
                        total = currentLevel3TextInfo.Sum(x => x.text.Count) + currentLevel2TextInfo.text.Count() - currentLevel3TextInfo.Count();
                    }
                    else if (currentLevel2TextInfo != null)
                    {
                        total = currentLevel2TextInfo.text.Count();
                    }
                    else
                    {
                        // With no level 2 group, the level 1 header spans only the single filler
                        // row written below.
                        total = 1;
                    }
                    
                    sb.AppendLine("<tr>");

                    sb.AppendLine($"<th class=\"thbd1\" rowspan=\"{total}\">");

                    // Replace removes every occurrence of redText, not just the first. redText
                    // must not be null, because string.Contains(null) throws
                    // ArgumentNullException.
                    if(arrowTextInfo.level1TextInfo.text[i].Contains(redText))
                    {
                        sb.AppendLine("     <span class=\"mea_titl3 matrix_table_red\">" + arrowTextInfo.level1TextInfo.text[i].Replace(redText, string.Empty));
                    }
                    else
                    {
                        sb.AppendLine("     <span class=\"mea_titl3\">" + arrowTextInfo.level1TextInfo.text[i]);
                    }
                    


                    sb.AppendLine("</th>");

                    if (currentLevel2TextInfo != null)
                    {
                        int levelCount = 1;

                        for (int j = 0; j < currentLevel2TextInfo.text.Count; j++)
                        {
                            // The level 3 group is matched by level2Index alone, among groups
                            // already filtered to this level 1 text; the first match is used.
                            var currentLevel3List = currentLevel3TextInfo.Where(x => x.level2Index.Equals(j)).FirstOrDefault();

                            var currentLevel4List = currentLevel4TextInfo.Where(x => x.level1Index.Equals(i) && x.level2Index.Equals(j));

                            if (currentLevel3List != null && currentLevel4List != null)
                            {
                                // levelCount is the level 2 header's rowspan, counted like total
                                // but within one level 2 text. Example: a level 3 group of 3 texts
                                // and one level 4 group of 2 texts give 2 + 3 - 1 = 4 rows; no
                                // level 3 group gives 1.
                                levelCount = currentLevel4List.Sum(x => x.text.Count) + currentLevel3List.text.Count() - currentLevel4List.Count();
                            }
                            else if (currentLevel3List != null)
                            {
                                levelCount = currentLevel3List.text.Count;
                            }
                            else
                            {
                                levelCount = 1;
                            }

                            // The first level 2 text shares the row already opened for the level 1
                            // header, so only later texts open a new tr.
                            if (j != 0)
                            {
                                sb.AppendLine("<tr>");
                            }

                           

                            sb.AppendLine($" <th class=\"thbg\" rowspan=\"{levelCount}\">");

                            if (currentLevel2TextInfo.text[j].Contains(redText))
                            {
                                sb.AppendLine("     <span class=\"fs16 matrix_table_red\">" + currentLevel2TextInfo.text[j].Replace(redText, string.Empty));
                            }
                            else
                            {
                                sb.AppendLine("     <span class=\"fs16\">" + currentLevel2TextInfo.text[j] + "</span>");
                            }
                            

                            sb.AppendLine("  </th>");

                            // With 3 text columns, each level 3 text takes a row after the level 2
                            // header. A level 2 text without a level 3 group gets one blank level
                            // 3 cell, so the editable cells stay in their columns.
                            if (colWidth == 3)
                            {
                                if (currentLevel3List == null)
                                {
                                    sb.AppendLine("  <td></td>");
                                    sb.AppendLine("  <td contenteditable=\"true\"></td>");
                                    sb.AppendLine("  <td contenteditable=\"true\"></td>");
                                    sb.AppendLine("</tr>");
                                }
                                else
                                {
                                    // The text at k == 0 shares the row holding the level 2
                                    // header; later texts open their own rows.
                                    for (int k = 0; k < currentLevel3List.text.Count; k++)
                                    {
                                        if (k != 0)
                                        {
                                            sb.AppendLine("<tr>");
                                        }

                                        if (currentLevel3List.text[k].Contains(redText))
                                        {
                                            sb.AppendLine("     <td class=\"matrix_table_red\">" + currentLevel3List.text[k].Replace(redText, string.Empty));
                                        }
                                        else
                                        {
                                            sb.AppendLine("  <td>" + currentLevel3List.text[k] + "</td>");
                                        }

                                        

                                        sb.AppendLine("  <td contenteditable=\"true\"></td>");
                                        sb.AppendLine("  <td contenteditable=\"true\"></td>");

                                        sb.AppendLine("</tr>");
                                    }
                                }
                            }
                            else if (colWidth == 4)
                            {
                                // With 4 text columns and no level 3 group for this level 2 text,
                                // two blank cells fill the level 3 and level 4 columns.
                                if (currentLevel3List == null)
                                {
                                    sb.AppendLine("  <td></td>");
                                    sb.AppendLine("  <td></td>");
                                    sb.AppendLine("  <td contenteditable=\"true\"></td>");
                                    sb.AppendLine("  <td contenteditable=\"true\"></td>");
                                    sb.AppendLine("</tr>");

                                }
                                else
                                {
                                    // Each level 3 text finds its level 4 group through all three
                                    // parent indexes. Its cell spans that group's text count, or 1
                                    // when there is no group.
                                    for (int k = 0; k < currentLevel3List.text.Count; k++)
                                    {
                                        var currentLevel4 = currentLevel4TextInfo.Where(x => x.level1Index.Equals(currentLevel3List.level1Index) && x.level2Index.Equals(currentLevel3List.level2Index) && x.level3Index.Equals(k)).FirstOrDefault();

                                        if (k != 0)
                                        {
                                            sb.AppendLine("<tr>");
                                        }

                                        if (currentLevel3List.text[k].Contains(redText))
                                        {
                                            sb.AppendLine($"     <td class=\"matrix_table_red\" rowspan=\"{(currentLevel4 == null ? 1 : currentLevel4.text.Count)}\">{currentLevel3List.text[k].Replace(redText, string.Empty)}");
                                        }
                                        else
                                        {
                                            sb.AppendLine($"  <td rowspan=\"{(currentLevel4 == null ? 1 : currentLevel4.text.Count)}\">{currentLevel3List.text[k]}</td>");
                                        }


                                        

                                        if (currentLevel4 == null)
                                        {
                                            sb.AppendLine("  <td></td>");
                                            sb.AppendLine("  <td contenteditable=\"true\"></td>");
                                            sb.AppendLine("  <td contenteditable=\"true\"></td>");

                                            sb.AppendLine("</tr>");
                                           
                                        }
                                        else
                                        {
                                            // Each level 4 text takes one row, and the text at l
                                            // == 0 shares the row holding its level 3 cell.
                                            for (int l = 0; l < currentLevel4.text.Count; l++)
                                            {
                                                if (l != 0)
                                                {
                                                    sb.AppendLine("<tr>");
                                                }

                                                if (currentLevel3List.text[k].Contains(redText))
                                                {
                                                    sb.AppendLine("     <td class=\"matrix_table_red\">" + currentLevel4.text[l].Replace(redText, string.Empty));
                                                }
                                                else
                                                {
                                                    sb.AppendLine("  <td>" + currentLevel4.text[l] + "</td>");
                                                }

                                                

                                                sb.AppendLine("  <td contenteditable=\"true\"></td>");
                                                sb.AppendLine("  <td contenteditable=\"true\"></td>");

                                                sb.AppendLine("</tr>");
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With colWidth 2, the level 2 header is the last text column, so
                                // only the two editable cells follow it.
                                sb.AppendLine("  <td contenteditable=\"true\"></td>");
                                sb.AppendLine("  <td contenteditable=\"true\"></td>");
                                sb.AppendLine("</tr>");
                            }

                            sb.AppendLine("</tr>");
                        }


                        if(colWidth == 1)
                        {
                            sb.AppendLine("</tr>");
                        }
                        

                    }
                    else
                    {
                        // A level 1 text with no level 2 group still needs a cell in the level 2
                        // column. An empty header with rowspan 1 is written whenever the table has
                        // that column.
                        if(colWidth != 1)
                        {
                            sb.AppendLine("<th class=\"thbg\" rowspan=\"1\">");
                            sb.AppendLine("     <span class=\"fs16\"></span>");
                            sb.AppendLine("</th>");
                        }


                        // The remaining text columns get blank cells, one for colWidth 3 and two
                        // for colWidth 4, before the two editable cells.
                        if (colWidth == 3)
                        {
                            sb.AppendLine("  <td></td>");
                            sb.AppendLine("  <td contenteditable=\"true\"></td>");
                            sb.AppendLine("  <td contenteditable=\"true\"></td>");
                            sb.AppendLine("</tr>");
                        }
                        else if (colWidth == 4)
                        {
                            sb.AppendLine("  <td></td>");
                            sb.AppendLine("  <td></td>");
                            sb.AppendLine("  <td contenteditable=\"true\"></td>");
                            sb.AppendLine("  <td contenteditable=\"true\"></td>");
                            sb.AppendLine("</tr>");
                        }
                        else
                        {
                            sb.AppendLine("  <td contenteditable=\"true\"></td>");
                            sb.AppendLine("  <td contenteditable=\"true\"></td>");
                            sb.AppendLine("</tr>");
                        }

                        sb.AppendLine("</tr>");
                    }
                }

                sb.AppendLine("      </tbody>");
                sb.AppendLine("  </table>");
                sb.AppendLine("</div>");
            }

            // The trailer is written once after all effect tables, not after each one.
            sb.AppendLine("<div id=\"next\"></div>");


            sb.AppendLine();

            return sb;
        }
    }
}
