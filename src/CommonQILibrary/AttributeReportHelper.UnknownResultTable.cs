/*
 * Renders the unknown-standard attribute agreement analysis results as an HTML report built from
 * four tables: per-appraiser agreement, per-appraiser Fleiss kappa, between-appraiser agreement
 * and between-appraiser Fleiss kappa. Each table is built from a row-header list and a flat,
 * row-major value list. The tables are spliced in order into a shared result template by replacing
 * its next-placeholder div, so the order of the replace calls is the order of the tables.
 */
using QI4A;
using QIEngineWrapper;
using QIEngineWrapper.Models;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;


namespace CommonQILibrary
{
    public partial class AttributeReportHelper
    {
        /// <summary>
        /// numberOfAppraisers indexes the Appraisers lists directly, so it must not exceed their
        /// length or the indexer throws.
        /// </summary>
        public static string createAttributeAgreementAnalysisUnknownResultTable(int numberOfAppraisers, List<string> columnNameList, AttributeRNRUnknownOutputContents results)
        {
            // Within Appraisers
            IList<string> WithinAppraisersTableColumn = new List<string>() { "평가자", "평가 개수", "일치 개수", "백분율", "95% 신뢰구간" };
            // Row headers (one per appraiser) and cell values are kept apart; the values list gets
            // four entries per row, so two appraisers give 2 names and 8 values.
            IList<string> WithinAppraisersName = new List<string>();
            IList<string> WithinAppraisersResponse = new List<string>();
            for (int i = 0; i < numberOfAppraisers; i++)
            {
                // 평가자
                WithinAppraisersName.Add(results.WithinAppraisers.ResponseAgreement.Appraisers[i].Name);
                // 평가개수
                WithinAppraisersResponse.Add(results.WithinAppraisers.ResponseAgreement.Appraisers[i].Inspected);
                // 일치 개수
                WithinAppraisersResponse.Add(results.WithinAppraisers.ResponseAgreement.Appraisers[i].Matched);
                // 백분율
                WithinAppraisersResponse.Add(results.WithinAppraisers.ResponseAgreement.Appraisers[i].Percent);
                // 95% 신뢰구간
                WithinAppraisersResponse.Add("(" + results.WithinAppraisers.ResponseAgreement.Appraisers[i].CILB + ", " + results.WithinAppraisers.ResponseAgreement.Appraisers[i].CIUB + ")");
            }
            // With null or empty column names the default title is used; otherwise names are
            // comma-joined, e.g. ["A","B"] gives "A,B열에 대한 계수형 측정시스템 분석".
            string title = string.Empty;
            if (columnNameList == null || columnNameList.Count < 1)
            {
                title = "계수형 측정시스템 분석";
            }
            else
            {
                foreach (var item in columnNameList)
                {
                    title += item;
                    // The comma test compares values, not positions, so no comma follows any item
                    // equal to the last one.
                    if (!item.Equals(columnNameList.Last()))
                    {
                        title += ",";
                    }
                }
                title  += "열에 대한 계수형 측정시스템 분석";
            }
            StringBuilder ThLeft = HTMLManager.CreateIncludeThTableHTML(WithinAppraisersTableColumn, WithinAppraisersName, WithinAppraisersResponse, "평가자 별", "평가 일치", new[] { "일치 개수 : 평가자별 동일 평가항목의 반복횟수에 따른 평가 일치 개수" });
            string html = HTMLManager.GetHtmlForResultTable();
            // Regex.Replace treats "$" in the replacement as a substitution marker, so doubling it
            // keeps a literal dollar sign from the column names in the title.
            html = Regex.Replace(html, "@{title}", title.Replace("$", "$$"));
            // Every occurrence of the placeholder is replaced, so later tables can be inserted
            // only where the inserted markup itself contains that placeholder again.
            html = Regex.Replace(html, "<div id=\"next\"></div>", ThLeft.ToString());

            // Within Fleiss 통계량
            IList<string> WithinFleissTableColumn = new List<string>() { "평가자", "평가 값", "κ 값", "κ 값 표준오차", "Z", "유의 확률(p-값)(vs\u00A0>\u00A00)" };
            // Each appraiser gets one row per response value, with the appraiser name repeated; an
            // appraiser with responses Pass and Fail produces two rows of five values.
            IList<string> WithinName = new List<string>();
            IList<string> WithinResponse = new List<string>();
            for (int i = 0; i < numberOfAppraisers; i++)
            {
                // 평가자 별로 평가 값, Κ 값 등이 행이 개별로 생성
                for (int j = 0; j < results.WithinAppraisers.KappaStatistics.Fleiss.Appraisers[i].Response.Count; j++)
                {
                    WithinName.Add(results.WithinAppraisers.KappaStatistics.Fleiss.Appraisers[i].Name);
                    // 평가 값
                    WithinResponse.Add(results.WithinAppraisers.KappaStatistics.Fleiss.Appraisers[i].Response[j].ResponseValue);
                    // κ 값
                    WithinResponse.Add(results.WithinAppraisers.KappaStatistics.Fleiss.Appraisers[i].Response[j].Kappa);
                    // κ 값 표준오차
                    WithinResponse.Add(results.WithinAppraisers.KappaStatistics.Fleiss.Appraisers[i].Response[j].SEKappa);
                    // Z
                    WithinResponse.Add(results.WithinAppraisers.KappaStatistics.Fleiss.Appraisers[i].Response[j].Z);
                    // 유의 확률(p-값)(vs\u00A0>\u00A00)
                    WithinResponse.Add(results.WithinAppraisers.KappaStatistics.Fleiss.Appraisers[i].Response[j].P);
                }
            }
            // The two null arguments, in place of the group caption and footnote lists passed to
            // the first table, leave this table without them.
            StringBuilder ThLeftFleiss = HTMLManager.CreateIncludeThTableHTML(WithinFleissTableColumn, WithinName, WithinResponse, null, "Fleiss κ 통계량", null);
            html = Regex.Replace(html, "<div id=\"next\"></div>", ThLeftFleiss.ToString());

            // Between Appraisers and Standard
            IList<string> BetweenAppraisersTableColumn = new List<string>() { "#\u00A0Inspected", "#\u00A0Matched", "Percent", "95% CI" };
            // The between-appraiser agreement is a single row of four cells with no row header, so
            // the variant of the table builder without header cells is used.
            IList<string> BetweenAppraisersResponse = new List<string>();
            BetweenAppraisersResponse.Add(results.BetweenAppraisers.ResponseAgreement.Inspected);
            BetweenAppraisersResponse.Add(results.BetweenAppraisers.ResponseAgreement.Matched);
            BetweenAppraisersResponse.Add(results.BetweenAppraisers.ResponseAgreement.Percent);
            BetweenAppraisersResponse.Add("(" + results.BetweenAppraisers.ResponseAgreement.CILB + ", " + results.BetweenAppraisers.ResponseAgreement.CIUB + ")");
            StringBuilder ThLeftBetween = HTMLManager.CreateUnincludeThTableHTML(BetweenAppraisersTableColumn, BetweenAppraisersResponse, "평가자 간", "평가 일치", new[] { "일치 개수 : 모든 평가자의 평가가 일치한 개수" });
            html = Regex.Replace(html, "<div id=\"next\"></div>", ThLeftBetween.ToString());

            // Between Fleiss 통계량
            IList<string> BetweenFleissTableColumn = new List<string>() { "평가 값", "κ 값", "κ 값 표준오차", "Z", "유의 확률(p-값)(vs\u00A0>\u00A00)" };
            // Here the response value itself is the row header, so each row contributes four
            // values instead of five.
            IList<string> BetweenName = new List<string>();
            IList<string> BetweenResponse = new List<string>();
            for (int i = 0; i < results.BetweenAppraisers.KappaStatistics.Fleiss.Response.Count; i++)
            {
                // 평가 값
                BetweenName.Add(results.BetweenAppraisers.KappaStatistics.Fleiss.Response[i].ResponseValue);

                // κ 값
                BetweenResponse.Add(results.BetweenAppraisers.KappaStatistics.Fleiss.Response[i].Kappa);
                // κ 값 표준오차
                BetweenResponse.Add(results.BetweenAppraisers.KappaStatistics.Fleiss.Response[i].SEKappa);
                // Z
                BetweenResponse.Add(results.BetweenAppraisers.KappaStatistics.Fleiss.Response[i].Z);
                // 유의 확률(p-값)(vs\u00A0>\u00A00)
                BetweenResponse.Add(results.BetweenAppraisers.KappaStatistics.Fleiss.Response[i].P);
            }
            StringBuilder ThLeftFleissBetween = HTMLManager.CreateIncludeThTableHTML(BetweenFleissTableColumn, BetweenName, BetweenResponse, null, "Fleiss κ 통계량", null);
            html = Regex.Replace(html, "<div id=\"next\"></div>", ThLeftFleissBetween.ToString());
            // The returned string is the template with all four tables spliced in.
            return html;
        }
    }
}
