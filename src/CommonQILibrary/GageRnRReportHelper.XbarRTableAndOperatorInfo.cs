/*
 * Builds the Gage R&R report pieces from already computed results. The table builder reads the
 * standard deviations of five variance components and derives the study variation, the percent of
 * total variation and, when a tolerance is set, the percent of tolerance. It then renders them as
 * an HTML table that replaces a placeholder in the report text. The operator helper groups
 * parallel measurement lists by operator and part number pair for the Xbar-R layout. A final
 * helper reports Gage R&R as a percent of total variation.
 */
using CommonLibrary;
using CommonLibrary.Utils.ExtensionUtils;
using MathNet.Numerics.Distributions;
using MathNet.Numerics.LinearAlgebra;
using QI4A;
using QIEngineWrapper.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CommonQILibrary
{
    public partial class GageRnRReportHelper
    {
        // Gage R&R 계산결과를 이용해 Lower GageRR-XbarR 보고서의 표를 생성하는 함수
        private static void createLowerGageRnRXbarRTable(GageRNRXbarROutputContents results, ref string htmlTXT, GageRnROptions gageRnROptions)
        {
            GageRNRXbarROutputGageRNR gageRnR = results.GageRNR;

            // 연구변동계수
            var studyVariation = gageRnROptions.studyVariation;
            // A tolerance of zero drops the last column from both the header and every row, so
            // header and row widths stay matched (five columns versus four).
            var tolerance = gageRnROptions.tolerance;

            // (표) 
            var headerTitles = tolerance != 0 ? new List<string> { "요인", $"표준편차 (SD)", $"연구변동 ({studyVariation} x SD)", "%연구변동 대비 (%SV)", "%공차대비 (SV/Toler)" } :
                                                new List<string> { "요인", $"표준편차 (SD)", $"연구변동 ({studyVariation} x SD)", "연구변동 대비 (%SV)" };
            var rowHeaders = new List<string>();
            var rowDatas = new List<string>();
            var sumRowHeaders = new List<string>();
            var sumRowDatas = new List<string>();

            // Cases 0 to 3 fill the body rows in the order shown, and case 4 fills the separate
            // summary row, so reordering the cases reorders the table.
            for (int i = 0; i < 5; i++)
            {
                switch (i)
                {
                    case 0:
                        rowHeaders.Add("전체 Gage R&R");
                        rowDatas.Add(gageRnR.TotalGageRNR.StandardDeviation);
                        // The study variation is SD times the coefficient; for example, an SD of
                        // "0.2" with a coefficient of 6 gives "1.20000".
                        rowDatas.Add((Convert.ToDouble(gageRnR.TotalGageRNR.StandardDeviation) * studyVariation).ToString("F5"));
                        // %SV divides by the total variation SD, so 0.2 / 0.5 * 100 gives "40.00".
                        // A total SD of 0 yields Infinity or NaN through double division rather
                        // than an exception.
                        rowDatas.Add((Convert.ToDouble(gageRnR.TotalGageRNR.StandardDeviation) / (Convert.ToDouble(gageRnR.TotalVariation.StandardDeviation)) * 100).ToString("F2"));
                        // %Tolerance uses the study variation, so 0.2 * 6 / 4 * 100 gives
                        // "30.00000".
                        if (tolerance != 0) rowDatas.Add((Convert.ToDouble(gageRnR.TotalGageRNR.StandardDeviation) * studyVariation / tolerance * 100).ToString("F5"));
                        break;
                    case 1:
                        // The two-space indent marks repeatability, and reproducibility below it,
                        // as components of the total Gage R&R row.
                        rowHeaders.Add(new string(' ', 2) + "반복성");
                        rowDatas.Add(gageRnR.Repeatability.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRnR.Repeatability.StandardDeviation) * studyVariation).ToString("F5"));
                        rowDatas.Add((Convert.ToDouble(gageRnR.Repeatability.StandardDeviation) / (Convert.ToDouble(gageRnR.TotalVariation.StandardDeviation)) * 100).ToString("F2"));
                        if (tolerance != 0) rowDatas.Add((Convert.ToDouble(gageRnR.Repeatability.StandardDeviation) * studyVariation / tolerance * 100).ToString("F5"));
                        break;
                    case 2:
                        rowHeaders.Add(new string(' ', 2) + "재현성");
                        rowDatas.Add(gageRnR.Reproducibility.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRnR.Reproducibility.StandardDeviation) * studyVariation).ToString("F5"));
                        rowDatas.Add((Convert.ToDouble(gageRnR.Reproducibility.StandardDeviation) / (Convert.ToDouble(gageRnR.TotalVariation.StandardDeviation)) * 100).ToString("F2"));
                        if (tolerance != 0) rowDatas.Add((Convert.ToDouble(gageRnR.Reproducibility.StandardDeviation) * studyVariation / tolerance * 100).ToString("F5"));
                        break;
                    case 3:
                        rowHeaders.Add("부품 대 부품");
                        rowDatas.Add(gageRnR.PartToPart.StandardDeviation);
                        rowDatas.Add((Convert.ToDouble(gageRnR.PartToPart.StandardDeviation) * studyVariation).ToString("F5"));
                        rowDatas.Add((Convert.ToDouble(gageRnR.PartToPart.StandardDeviation) / (Convert.ToDouble(gageRnR.TotalVariation.StandardDeviation)) * 100).ToString("F2"));
                        if (tolerance != 0) rowDatas.Add((Convert.ToDouble(gageRnR.PartToPart.StandardDeviation) * studyVariation / tolerance * 100).ToString("F5"));
                        break;
                    case 4:
                        sumRowHeaders.Add("전체 분산");
                        sumRowDatas.Add(gageRnR.TotalVariation.StandardDeviation);
                        sumRowDatas.Add((Convert.ToDouble(gageRnR.TotalVariation.StandardDeviation) * studyVariation).ToString("F5"));
                        // The component divided by itself, so this cell reads "100.00" whenever
                        // the total SD is nonzero.
                        sumRowDatas.Add((Convert.ToDouble(gageRnR.TotalVariation.StandardDeviation) / (Convert.ToDouble(gageRnR.TotalVariation.StandardDeviation)) * 100).ToString("F2"));
                        if (tolerance != 0) sumRowDatas.Add((Convert.ToDouble(gageRnR.TotalVariation.StandardDeviation) * studyVariation / tolerance * 100).ToString("F5"));
                        break;
                }
            }

            var tableHtmlText = HTMLManager.CreateIncludeThTableHTML(headerTitles, rowHeaders, rowDatas, sumRowHeaders, sumRowDatas);
            // Every occurrence of the empty next div is replaced by the table, and the text is
            // left unchanged if the placeholder is absent.
            htmlTXT = Regex.Replace(htmlTXT, @"<div id=""next""></div>", tableHtmlText.ToString());
        }

        /// <summary>
        /// The three lists are parallel by index, and the measurement count sets the length, so the
        /// operator and part lists need at least that many items.
        /// </summary>
        public static IList<OperatorInfo> createOperatorInfo(IList<string> partNumberData, IList<string> operatorsData, IList<string> measurementData)
        {
            // (1) 모든 경우의수를 검색 ->  QI-SPC1. Operator와 PartNumber의 모든 조합.
            var operatorInfos = new List<OperatorInfo>();
            int dataSize = measurementData.Count();
            for (int i = 0; i < dataSize; i++)
            {
                var operatorInfo = new OperatorInfo();
                operatorInfo.op = operatorsData[i];
                operatorInfo.partNumber = partNumberData[i];

                // This first pass keeps one entry per distinct operator and part pair, in order of
                // first appearance; later duplicates are discarded.
                if (operatorInfos.Where(x => x.op.Equals(operatorInfo.op) && x.partNumber == operatorInfo.partNumber).Count() == 0)
                {
                    operatorInfo.measurements = new List<double>();
                    operatorInfos.Add(operatorInfo);
                }
            }

            // measurement 값 매핑
            for (int i = 0; i < dataSize; i++)
            {
                var op = operatorsData[i];
                var partNumber = partNumberData[i];
                // Conversion follows the current culture and throws on text that is not numeric.
                var measure = Convert.ToDouble(measurementData[i]);
                // Single always finds exactly one entry because the first pass made pairs unique;
                // measurements are appended in input order.
                operatorInfos.Where(x => x.op.Equals(op) && x.partNumber == partNumber).Single().measurements.Add(measure);
            }

            //문장 : 19p -> The data should be arranged in a worksheet such that the first ‘m’ columns contain the measurements for the first appraiser, the next ‘m’ columns contain the measurements for the second appraiser and so on.
            operatorInfos = operatorInfos.OrderBy(x => x.partNumber, new StringAsNumericComparer()).ToList();
            // OrderBy is stable, so sorting by part and then by operator gives operator-major
            // order with parts ordered inside each operator.
            operatorInfos = operatorInfos.OrderBy(x => x.op, new StringAsNumericComparer()).ToList();
            return operatorInfos;
        }

        /// <summary>
        /// Members are bound at runtime through dynamic, so results lacking GageRNR fields throw
        /// when called. A Gage R&amp;R SD of 0.2 over a total SD of 0.5 returns 40.
        /// </summary>
        public static double getGageRnRValue(dynamic results, double confidenceLevel)
        {
            return Math.Round(100 * (Convert.ToDouble(results.GageRNR.TotalGageRNR.StandardDeviation) / Convert.ToDouble(results.GageRNR.TotalVariation.StandardDeviation)), 2);
        }
    }
}
