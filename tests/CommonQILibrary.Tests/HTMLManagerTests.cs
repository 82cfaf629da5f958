/*
 * Checks the HTML fragments HTMLManager builds for tables and conclusions, matrix tables from
 * cause-and-effect text, and the copying of report files into the temporary report folder. Table
 * builders take headers, row titles and a flat list of values, and read each row's values from
 * that list in order. Each result is normalized to "\n" line endings before its exact markup is
 * compared.
 */
using CommonQILibrary.Models;
using QI4A;

namespace CommonQILibrary.Tests;

public class HTMLManagerTests
{
    /// <summary>
    /// Normalizing line endings keeps the multi-line asserts independent of the platform's newline.
    /// </summary>
    static string Text(object built) => built.ToString().ReplaceLineEndings("\n");

    [Fact]
    public void IncludeThTableReadsEachRowsValuesFromTheFlatList()
    {
        // Three headers leave two value columns, so the four values split into rows a (1, 2) and b
        // (3, 4). A null h3 title is left out.
        var html = Text(HTMLManager.CreateIncludeThTableHTML(["요인", "SD", "SV"], ["a", "b"], ["1", "2", "3", "4"], "T2", null, ["note"]));

        Assert.Contains("<h2>T2</h2>\n</div>", html);
        Assert.DoesNotContain("<h3>", html);
        // Each of the three columns gets 33% of the width.
        Assert.Equal(3, html.Split("<col style=\"width:33%;\"/>").Length - 1);
        Assert.Contains("<th>a</th>\n<td class=\"tar5\">1</td>\n<td class=\"tar5\">2</td>\n</tr>\n<tr>\n<th>b</th>\n<td class=\"tar5\">3</td>\n<td class=\"tar5\">4</td>", html);
        Assert.EndsWith("<p>note</p>\n</div>\n<div id=\"next\"></div>\n\n", html);
    }

    [Fact]
    public void FooterRowsReadTheirOwnFlatList()
    {
        // Footer titles and footer values are read from their own lists, in the same way as the
        // body rows.
        var html = Text(HTMLManager.CreateIncludeThTableHTML(["요인", "SD"], ["a"], ["1"], ["합계"], ["9"], null, "T3"));

        Assert.Contains("<h3>T3</h3>", html);
        Assert.Contains("<tfoot>\n<tr>\n<th>합계</th>\n<td class=\"tar5\">9</td>\n</tr>\n</tfoot>", html);
    }

    [Fact]
    public void UnincludeThTableDropsValuesThatDoNotFillARow()
    {
        // Seven values in three columns give two full rows, and the seventh value is dropped.
        var html = Text(HTMLManager.CreateUnincludeThTableHTML(["x", "y", "z"], ["1", "2", "3", "4", "5", "6", "7"]));

        Assert.Contains("<td class=\"tar5\">4</td>\n<td class=\"tar5\">5</td>\n<td class=\"tar5\">6</td>\n</tr>\n</tbody>", html);
        Assert.DoesNotContain(">7<", html);
    }

    [Fact]
    public void ConclusionBuildersWrapTheTextAfterTheirFirstColumnWidth()
    {
        Assert.Contains("<p>a</p>\n<p>b</p>\n</div>\n<div id=\"next\"></div>", Text(HTMLManager.CreateResultTextHTML(["a", "b"])));
        // The number sets the width of the first column, and the text goes into the cell beside
        // it.
        var list = Text(HTMLManager.CreateResultsTableHTML(["a", "b"], 12.5));
        Assert.Contains("<col style=\"width:12.5%;\"/>", list);
        Assert.Contains("<th>결론</th>", list);
        Assert.Contains("<p>a</p>\n<p>b</p>", list);
        Assert.Contains("<p>적합</p>", HTMLManager.CreateResultsTableHTML("적합"));
        // The null entry produces no text after the first item.
        Assert.Contains("<b>r</b>\n\n                  </div>", Text(HTMLManager.CreateCorrelationConclusionTableHTML(["<b>r</b>", null])));
    }

    [Fact]
    public void CorrelationTableMarksSignificantPValuesInRed()
    {
        // The values are row-major for a 2×2 matrix, and "-" marks the diagonal.
        var html = Text(HTMLManager.CreateCorrelationResultTableHTML(["X", "Y"], ["X", "Y"], ["1", "0.8", "0.8", "1"], ["-", "5.2", "5.2", "-"], ["-", "0.01", "0.2", "-"]));

        Assert.Contains("style=\"width: 40%;\"", html);
        // A p of 0.01 is marked red, while 0.2 and "-" are not.
        Assert.Contains("<td class=\"tar5 red_Text\">0.01</td>", html);
        Assert.Contains("<td class=\"tar5\">0.2</td>", html);
        Assert.Contains("<td class=\"tar5\">-</td>", html);
        // Each variable spans three rows, and the last variable's header has no bottom border.
        Assert.Contains("<th rowspan=\"3\">X</th>", html);
        Assert.Contains("<th rowspan=\"3\" style=\"border-bottom: 0px;\">Y</th>", html);
        Assert.Contains("<th>t<sub>0</sub></th>\n             <td class=\"tar5\">-</td>\n             <td class=\"tar5\">5.2</td>", html);
    }

    [Fact]
    public void CovarianceTableHasASlashHeaderAndOneRowPerVariable()
    {
        var html = Text(HTMLManager.CreateCovarianceResultTableHTML(["X", "Y"], ["X", "Y"], ["1", "2", "2", "4"], "변수1", "변수2"));

        Assert.Contains("<span class=\"tpfont1\">변수1</span>", html);
        Assert.Contains("<span class=\"tpfont2\">변수2</span>", html);
        Assert.Contains("<th>Y</th>\n<td class=\"tar5\">2</td>\n<td class=\"tar5\">4</td>", html);
    }

    [Fact]
    public void MatrixTableSpansEachCauseOverItsLeaves()
    {
        // Man has one second-level cause with two leaves and another with none, for three rows in
        // all. "Machine*" ends with the marker passed to the builder.
        var info = new ArrowTextInfo
        {
            effect = ["불량"],
            level1TextInfo = new Level1TextInfo { text = ["Man", "Machine*"] },
            level2TextInfo = [new Level2TextInfo { level1Index = 0, text = ["숙련도", "피로"] }],
            level3TextInfo = [new Level3TextInfo { level1Index = 0, level2Index = 0, text = ["교육", "경험"] }],
        };

        var html = Text(HTMLManager.CreateMatrixTableHTML(info, "*"));

        Assert.Contains("style=\"width: 85%;", html);
        // The effect heading spans five columns.
        Assert.Contains("<th colspan=\"5\">불량</th>", html);
        Assert.Contains("<th class=\"thbd1\" rowspan=\"3\">\n     <span class=\"mea_titl3\">Man", html);
        Assert.Contains("<th class=\"thbg\" rowspan=\"2\">\n     <span class=\"fs16\">숙련도</span>", html);
        Assert.Contains("<th class=\"thbg\" rowspan=\"1\">\n     <span class=\"fs16\">피로</span>", html);
        Assert.Contains("  <td>교육</td>\n  <td contenteditable=\"true\"></td>\n  <td contenteditable=\"true\"></td>\n</tr>\n<tr>\n  <td>경험</td>", html);
        // The marker is removed from the text, and the cause is shown in red.
        Assert.Contains("<th class=\"thbd1\" rowspan=\"1\">\n     <span class=\"mea_titl3 matrix_table_red\">Machine\n</th>", html);
        Assert.EndsWith("</div>\n<div id=\"next\"></div>\n\n", html);
    }

    [Fact]
    public void MatrixTableTwoLevelsDeepLeavesTheManagementCellsEditable()
    {
        var info = new ArrowTextInfo
        {
            effect = ["불량"],
            level1TextInfo = new Level1TextInfo { text = ["Man"] },
            level2TextInfo = [new Level2TextInfo { level1Index = 0, text = ["숙련도"] }],
        };

        var html = Text(HTMLManager.CreateMatrixTableHTML(info, "*"));

        // With no third level, the second-level cell is followed directly by the editable cells.
        Assert.Contains("<span class=\"fs16\">숙련도</span>\n  </th>\n  <td contenteditable=\"true\"></td>\n  <td contenteditable=\"true\"></td>", html);
    }

    [Fact]
    public void ReportFilesAreCopiedToTheTempReportFolderOverwritingOldCopies()
    {
        var table = HTMLManager.MakeTargetReportPath(HTMLManager.REPORT_RESULT_TABLE);
        // The stale content lets the test prove that CopyCssFont overwrites existing copies.
        File.WriteAllText(table, "stale");

        HTMLManager.CopyCssFont();

        Assert.Equal(HTMLManager.GetHtmlForResultTable(), File.ReadAllText(table));
        Assert.True(File.Exists(HTMLManager.MakeHelpDocsPath("index")));
        Assert.Equal(Path.Combine(Path.GetTempPath(), "Report", "HelpDocuments", "index.html"), HTMLManager.MakeHelpDocsPath("index"));
    }
}
