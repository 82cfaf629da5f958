/*
 * Control-chart and summary formulas. The public methods take already-computed statistics or raw
 * values and return control limits, per-subgroup ranges or standard deviations, moving ranges,
 * histogram bins or an ndc value. The limit methods share the private constant lookups UBC_d and
 * UBC_c, which return 0 outside their supported sizes. Raw lists are cut into subgroups either as
 * consecutive runs (Horizontal) or by taking matching positions across the equal blocks built by
 * setGroups (Vertical). Checked failures are logged through one shared NLog logger and reported as
 * 0, an empty list or null, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.Statistics;
using MathNet.Numerics;
using NLog;


namespace CommonQILibrary
{
    public sealed class QdaFormulas
    {
        static readonly Logger log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// A single instance is exposed through instatnce, but every formula is static and the
        /// class has no instance state.
        /// </summary>
        static readonly QdaFormulas instance = new QdaFormulas();

        private QdaFormulas()
        {
        }

        public static QdaFormulas instatnce
        {
            get { return instance; }
        }

        /// <summary>
        /// Horizontal reads subgroups as consecutive runs of the list; Vertical takes position i
        /// from each of the equal blocks that setGroups builds.
        /// </summary>
        public enum InputOrient
        {
            Horizontal,
            Vertical
        }

        #region UBC Unbiased Constants
        /// <summary>
        /// Looks up a constant by kind n and size N. Kind 2 reads a table for N up to 50 and kind 3
        /// one for N up to 25, with a polynomial in N beyond the table up to 100. Any other kind, N
        /// below 1 or N above 100 gives 0. For example, UBC_d(2, 5) returns 2.326 and UBC_d(3, 5)
        /// returns 0.8641.
        /// </summary>
        private static double UBC_d(int n, int N)
        {
            if (N < 1 || N > 100 || n < 2 || n > 4)
                return 0;

            if (n == 2)
            {
                double[] arrayUbcD2 = new double[] { 
                    1.0,        1.128,  1.693,  2.059,  2.326,  2.534,  2.704,  2.847,  2.97 ,  3.078
                   ,3.173,      3.258,  3.336,  3.407,  3.472,  3.532,  3.588,  3.64,   3.689,  3.735
                   ,3.778,      3.819,  3.858,  3.895,  3.931,  3.965,  3.997,  4.028,  4.058,  4.086
                   ,4.113,      4.139,  4.164,  4.189,  4.213,  4.236,  4.258,  4.28,   4.301,  4.322
                   ,4.342,      4.361,  4.38,   4.398,  4.415,  4.432,  4.449,  4.466,  4.482,  4.498 
                };
                // The tables are 1-based in N, hence N - 1. For N = 60 the quadratic gives 3.4873
                // + 1.5008 - 0.3536, about 4.635.
                if (N <= 50)
                    return arrayUbcD2[N - 1];
                else
                    return 3.4873 + 0.0250141 * N - 0.00009823 * Math.Pow(N, 2);
            }
            else if (n == 3)
            {
                double[] arrayUbcD3 = new double[] {
                    0.8200, 0.8525, 0.8884, 0.8794, 0.8641, 0.8480, 0.8332, 0.8198, 0.8078, 0.7971
                   ,0.7873, 0.7785, 0.7704, 0.7630, 0.7562, 0.7499, 0.7441, 0.7386, 0.7335, 0.7287
                   ,0.7242, 0.7199, 0.7159, 0.7121, 0.7084 
                };
                // For N = 26 the cubic gives about 0.7044, just under the last table entry,
                // 0.7084.
                if (N <= 25)
                    return arrayUbcD3[N - 1];
                else
                    return 0.80818 - 0.0051871 * N + 0.00005098 * Math.Pow(N, 2) - 0.00000019 * Math.Pow(N, 3);
            }
            else
                return 0;
        }

        /// <summary>
        /// Kind 4 is sqrt(2/(N-1)) * Gamma(N/2) / Gamma((N-1)/2), and kind 5 is sqrt(1 - c4^2)
        /// built from it. N below 2 or any other kind gives 0. For N = 5, kind 4 is 0.7071 * 1.3293
        /// / 1 = 0.9400 and kind 5 is sqrt(1 - 0.8836) = 0.3412.
        /// </summary>
        private static double UBC_c(int n, int N)
        {   
            if (N < 2 || (n != 4 && n != 5))
                return 0;
            
            if (n == 4)
            {
                var ni = (double)N;
                return Math.Sqrt(2 / (ni - 1)) * SpecialFunctions.Gamma(ni / 2) / SpecialFunctions.Gamma((ni - 1) / 2);                 
            }
            else if (n == 5)
                return Math.Sqrt(1 - (UBC_c(4, N) * UBC_c(4, N)));
            else
                return 0;
        }
        #endregion ( UBC Unbiased Constants )

        #region Calculation for StDev, XBarStDev, XBarSUcl, Xbar_R

        // StDev
        public static double getXbarStDevUcl(double stDevMean, int subgroupSize, double sigma = 3)
        {
            double ucl = 0;

            try
            {
                // UCL = s̄ * (1 + sigma * c5 / c4). For size 5 and sigma 3 that is s̄ * (1 + 3 *
                // 0.3412 / 0.9400), about 2.089 * s̄. Double division by a zero constant (size
                // below 2) yields Infinity or NaN rather than reaching the catch.
                ucl = stDevMean + ((sigma * UBC_c(5, subgroupSize) * stDevMean) / (UBC_c(4, subgroupSize)));
            }
            catch(Exception ex)
            {
                log.Error(ex);
                return 0; // ucl  = 0
            }
           
            return ucl;
        }

        public static double getXbarStDevLcl(double stDevMean, int subgroupSize, double sigma = 3)
        {
            double lcl = 0;

            try
            {
                // The same margin is subtracted; for size 5 this gives s̄ * (1 - 1.089), which is
                // negative, so the clamp below returns 0.
                lcl = stDevMean - ((sigma * UBC_c(5, subgroupSize) * stDevMean) / (UBC_c(4, subgroupSize)));

            }
            catch (Exception ex)
            {
                log.Error(ex);
                return 0; // lcl  = 0
            }

            // 음수가 나오는 경우 lcl = 0 으로 표현 하도록 함.
            return Math.Max(lcl, 0);
        }

        // XbarS
        public static double getXbarSUcl(double xBar, double stDevMean, int subgroupSize, double sigma = 3)
        {
            double c = UBC_c(4, subgroupSize);
            double ucl = 0;

            try
            {
                // UCL = x̄ + sigma * s̄ / (sqrt(n) * c4). For n = 5, sigma 3 and s̄ = 1 the margin
                // is 3 / (2.236 * 0.9400), about 1.427.
                ucl = xBar + (sigma * ((stDevMean) / (Math.Sqrt(subgroupSize) * c)));
            }
            catch(Exception ex)
            {
                log.Error(ex);
                return 0;
            }
                
            return ucl;
        }

        public static double getXbarSLcl(double xBar, double stDevMean, int subgroupSize, double sigma = 3)
        {
            double c = UBC_c(4, subgroupSize);
            double lcl = 0;

            try
            {
                // This lower limit is not clamped at 0 and can come out negative.
                lcl = xBar - (sigma * ((stDevMean) / (Math.Sqrt(subgroupSize) * c)));
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return 0;
            }

            return lcl;
        }
        
        #endregion Calculation for StDev, XBarStDev, XBarSUcl, Xbar_R

        #region calculate range

        /// <summary>
        /// Returns one max-minus-min range per subgroup. A subgroup size below 1, or a count that
        /// is not a multiple of it, is logged and gives an empty list, whereas getStDev returns
        /// null for the same cases.
        /// </summary>
        public static IList<double> getRangeList(IList<double> list, int subgroupSize, InputOrient orientation = InputOrient.Horizontal)
        {
            var range = new List<double>();

            if (subgroupSize < 1)
            {
                log.Error("subgroupSize가 올바른 값이 아닙니다.");
                return range;
            }
            if (list.Count() % subgroupSize != 0)
            {
                log.Error("list의 개수가 subgroupSize의 자연수의 배수가 아닙니다.");
                return range;
            }

            // Example: six values a0..a5 with size 2 give blocks [a0,a1,a2] and [a3,a4,a5], so the
            // ranges are taken over (a0,a3), (a1,a4) and (a2,a5).
            if (orientation == InputOrient.Vertical)
            {
                IList<double[]> listGroup;
                setGroups(ref list, subgroupSize, out listGroup);

                var values = new List<double>();
                // An empty input list passes the multiple check and has no blocks, so it gives no
                // ranges, as in horizontal order.
                for (int i = 0; i < (listGroup.FirstOrDefault()?.Count() ?? 0); i++)
                {
                    for (int j = 0; j < listGroup.Count(); j++)
                    {
                        values.Add(listGroup[j][i]);
                    }

                    range.Add(values.Max() - values.Min());
                    values.Clear();
                }
            }
            else if (orientation == InputOrient.Horizontal)
            {
                var values = new List<double>();
                for (int i = 0; i < list.Count(); i++)
                {
                    double cValue = list[i];

                    // The buffer is cleared at each run start and a range is emitted on the run's
                    // last element, so [1,4,2,7] with size 2 gives [3,5].
                    if (i % subgroupSize == 0)
                        values.Clear();

                    values.Add(cValue);

                    if (i % subgroupSize == subgroupSize - 1)
                        range.Add(values.Max() - values.Min());
                }
            }
            return range;
        }

        /// <summary>
        /// Splits the list into consecutive blocks of k = Count / subgroupSize values, which makes
        /// subgroupSize blocks when Count is a multiple. The post-increment compares the old j, so
        /// a block closes on every k-th value. Values after the last full block stay in tmp and are
        /// not added. A non-empty list shorter than subgroupSize makes k zero, and the integer
        /// modulo throws DivideByZeroException. The ref list is only read.
        /// </summary>
        public static void setGroups(ref IList<double> list, int subgroupSize, out IList<double[]> listGroup)
        {
            listGroup = new List<double[]>();

            int i = 1;
            int j = i;
            int k = list.Count() / subgroupSize;
            var tmp = new List<double>();

            foreach (double value in list)
            {
                tmp.Add(value);

                if (j++ % k == 0)
                {
                    j = i;
                    listGroup.Add(tmp.ToArray());
                    tmp.Clear();
                }
            }
        }

        /// <summary>
        /// Performs the same block split as setGroups for string lists, with the same k and the
        /// same remainder behavior.
        /// </summary>
        public static void setGroupsString(ref List<string> list, int subgroupSize, out List<string[]> listGroup)
        {
            listGroup = new List<string[]>();

            int i = 1;
            int j = i;
            int k = list.Count() / subgroupSize;
            var tmp = new List<string>();

            foreach (var value in list)
            {
                tmp.Add(value);

                if (j++ % k == 0)
                {
                    j = i;
                    listGroup.Add(tmp.ToArray());
                    tmp.Clear();
                }
            }
        }
        #endregion calculate range

        #region calculate StDev
        /// <summary>
        /// Computes a per-subgroup standard deviation, grouped as in getRangeList. Invalid sizes, a
        /// list shorter than subgroupSize, or any NaN result are logged and give null, discarding
        /// values already computed.
        /// </summary>
        public static IList<double> getStDev(IList<double> list, int subgroupSize, InputOrient orientation = InputOrient.Horizontal)
        {
            var stDev = new List<double>();

            if (subgroupSize < 1 || list.Count() < subgroupSize)
            {
                log.Error("subgroupSize가 올바른 값이 아닙니다.");
                return null;
            }
            if (list.Count() % subgroupSize != 0)
            {
                log.Error("list의 개수가 subgroupSize의 자연수의 배수가 아닙니다.");
                return null;
            }
            if (orientation == InputOrient.Vertical)
            {
                IList<double[]> listGroup;
                QdaFormulas.setGroups(ref list, subgroupSize, out listGroup);

                var values = new List<double>();
                double cStDev;
                for (int i = 0; i < listGroup.First().Count(); i++)
                {
                    for (int j = 0; j < listGroup.Count(); j++)
                    {
                        values.Add(listGroup[j][i]);
                    }
                    // MathNet's StandardDeviation is the sample (n - 1) form and returns NaN for a
                    // single value, so subgroupSize 1 always ends in null.
                    cStDev = Statistics.StandardDeviation(values);
                    if (Double.IsNaN(cStDev))
                    {
                        log.Error("stDev is NaN.");
                        return null;
                    }
                    stDev.Add(cStDev);
                    values.Clear();
                }

            }

            else if (orientation == InputOrient.Horizontal)
            {
                var values = new List<double>();
                for (int i = 0; i < list.Count(); i++)
                {
                    var value = list[i];

                    if (i % subgroupSize == 0)
                        values.Clear();

                    values.Add(value);

                    if (i % subgroupSize == subgroupSize - 1)
                    {
                        var cStDev = Statistics.StandardDeviation(values);
                        if (Double.IsNaN(cStDev))
                        {
                            log.Error("stDev is NaN.");
                            return null;
                        }
                        stDev.Add(cStDev);
                        values.Clear();
                    }
                }
            }
            return stDev;
        }
        #endregion calculate StDev

        #region Calculation for Xbar_R
        // Xbar_R
        public static double getXbarRUcl(double xBar, double range, int subgroupSize, double sigma = 3)
        {
            double d2 = UBC_d(2, subgroupSize);
            double ucl = 0;

            try
            {
                // UCL = x̄ + sigma * R̄ / (sqrt(n) * d2). For n = 5 the factor is 3 / (2.236 *
                // 2.326), about 0.577. A size outside 1..100 makes d2 zero, and the result becomes
                // Infinity or NaN.
                ucl = xBar + (sigma * range / (Math.Sqrt(subgroupSize) * d2));
            }
            catch(Exception ex)
            {
                log.Error(ex);
                return 0;
            }
            return ucl;
        }

        public static double getXbarRLcl(double xBar, double range, int subgroupSize, double sigma = 3)
        {
            double d2 = UBC_d(2, subgroupSize);
            double lcl = 0;
            try
            {
                lcl = xBar - (sigma * range / (Math.Sqrt(subgroupSize) * d2));
            }
            catch(Exception ex)
            {
                log.Error(ex);
                return 0;
            }
            return lcl;
        }

        // Range
        public static double getXbarRRangeUcl(double range, int subgroupSize, double sigma = 3)
        {
            double d2 = UBC_d(2, subgroupSize);
            double d3 = UBC_d(3, subgroupSize);
            double ucl = 0;
            try
            {
                // UCL = R̄ * (1 + sigma * d3 / d2). For n = 5, 3 * 0.8641 / 2.326 is about 1.114,
                // giving about 2.114 * R̄; the matching lower limit, (1 - 1.114) * R̄, is clamped
                // to 0.
                ucl = range + ((sigma * d3) * range / d2);

            }
            catch (Exception ex)
            {
                log.Error(ex);
                return 0;
            }

            return ucl;
        }

        public static double getXbarRRangeLcl(double range, int subgroupSize, double sigma = 3)
        {
            double d2 = UBC_d(2, subgroupSize);
            double d3 = UBC_d(3, subgroupSize);
            double lcl = 0;
            try
            {
                lcl = range - ((sigma * d3) * range / d2);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return 0;
            }
            return Math.Max(lcl, 0);
        }
        #endregion Calculation for Xbar_R

        #region Calculation for I - MR
        /// <summary>
        /// Returns |x[i-1] - x[i]| for each adjacent pair, so n values give n - 1 ranges. For
        /// example, [5, 8, 6] gives [3, 2], and an empty or one-value list gives an empty list.
        /// </summary>
        public static IList<double> getMovingRangeList(IList<double> list)
        {
            var result = new List<double>();
            double prevValue = 0;
            int i = 0;

            foreach (double value in list)
            {
                if (i++ == 0) { prevValue = value; }
                else
                {
                    result.Add(Math.Abs(prevValue - value));
                    prevValue = value;
                }  
            }
            return result;
        }

        public static double getXrmXbarUCL(double xbar, double movingRange, double sigma = 3)
        {
            int subgroup = 2;
            // Moving ranges span two points, so d2 = UBC_d(2, 2) = 1.128 and the limits are x̄ ±
            // 2.66 * MR̄ at sigma 3.
            double d2 = UBC_d(2, subgroup);
            return xbar + (sigma * movingRange / d2);
        }

        public static double getXrmXbarLCL(double xbar, double movingRange, double sigma = 3)
        {
            int subgroup = 2;
            double d2 = UBC_d(2, subgroup);
            return xbar - sigma * movingRange / d2;
        }

        public static double getXrmMovingRangeUCL(double movingRange, double sigma = 3)
        {
            int subgroup = 2;
            double d2 = UBC_d(2, subgroup);
            double d3 = UBC_d(3, subgroup);
            // With d3 = UBC_d(3, 2) = 0.8525 the factor is 1 + 3 * 0.8525 / 1.128, about 3.267.
            // The lower factor is negative at sigma 3, so the LCL below is 0.
            return movingRange * (1 + sigma * d3 / d2);
        }

        public static double getXrmMovingRangeLCL(double movingRange, double sigma = 3)
        {
            int subgroup = 2;
            double d2 = UBC_d(2, subgroup);
            double d3 = UBC_d(3, subgroup);
            return Math.Max(movingRange * (1 - sigma * d3 / d2), 0);
        }
        #endregion Calculation for I -MR

        #region Calculation for np
        // NP
        public static double getNpUCL(double xbar, int subgroupSize, double sigma = 3)
        {
            var p = xbar / subgroupSize;

            // xbar divided by the subgroup size gives p. For xbar = 4 and n = 50, p = 0.08 and the
            // margin is 3 * sqrt(4 * 0.92), about 5.75, so the UCL is about 9.75 and the LCL
            // clamps to 0.
            return xbar + sigma * Math.Sqrt(xbar * (1 - p));
        }

        public static double getNpLCL(double xbar, int subgroupSize, double sigma = 3)
        {
            var p = xbar / subgroupSize;

            // A count cannot be negative, so the limit is clamped at 0 as for the p and u charts.
            return Math.Max(xbar - sigma * Math.Sqrt(xbar * (1 - p)), 0);
        }
        #endregion Calculation for np

        #region Calculation for P

        public static double getPUCL(double pbar, int sampleSize, double sigma = 3)
        {
            // For pbar 0.1 and n 100 the margin is 3 * 0.03 = 0.09. The lower limit is clamped at
            // 0; the upper one is not capped at 1.
            return pbar + sigma * Math.Sqrt(pbar * (1 - pbar) / sampleSize);
        }

        public static double getPLCL(double pbar, int sampleSize, double sigma = 3)
        {
            return Math.Max(pbar - sigma * Math.Sqrt(pbar * (1 - pbar) / sampleSize), 0);
        }

        // P' chart
        public static IList<double> getLaneyPUCL(double pbar, IList<double> dataList, IList<double> subDataList, double sigma = 3)
        {   
            // Produces one limit per subgroup. Each count over its size gives p_i, which is
            // standardized as z_i = (p_i - pbar) / sigma_i with sigma_i = sqrt(pbar(1 -
            // pbar)/n_i). subDataList is read at the same indexes, so it needs at least as many
            // entries as dataList.
            IList<double> pDrift = new List<double>();
            IList<double> sigmaPi = new List<double>();
            IList<double> ulimit = new List<double>();
            // Step 1
            for (int i = 0; i < dataList.Count; i++)
            {
                double data = dataList[i];
                double subData = subDataList[i];
                double pi = data / subData;
                double curSigmaPi = Math.Sqrt(pbar * (1 - pbar) / subData);
                pDrift.Add((pi - pbar) / curSigmaPi);
                sigmaPi.Add(curSigmaPi);
            }
            // The mean moving range of the z values, divided by 1.128 (the UBC_d(2, 2) value),
            // scales each sigma_i. With fewer than two subgroups the moving range list is empty
            // and Average throws InvalidOperationException. A pbar of 0 or 1 makes sigma_i zero
            // and the z values non-finite.
            double MRbar = getMovingRangeList(pDrift).Average() / 1.128;
            foreach (double cursigmaPi in sigmaPi)
            {
                ulimit.Add(pbar + sigma * cursigmaPi * MRbar);
            }
            return ulimit;
        }

        public static IList<double> getLaneyPLCL(double pbar, IList<double> dataList, IList<double> subDataList, double sigma = 3)
        {
            IList<double> pDrift = new List<double>();
            IList<double> sigmaPi = new List<double>();
            IList<double> llimit = new List<double>();
            // Step 1
            for (int i = 0; i < dataList.Count; i++)
            {
                double data = dataList[i];
                double subData = subDataList[i];
                double pi = data / subData;
                double curSigmaPi = Math.Sqrt(pbar * (1 - pbar) / subData);
                pDrift.Add((pi - pbar) / curSigmaPi);
                sigmaPi.Add(curSigmaPi);
            }
            double MRbar = getMovingRangeList(pDrift).Average() / 1.128;
            foreach (double cursigmaPi in sigmaPi)
            {
                llimit.Add(Math.Max(pbar - sigma * cursigmaPi * MRbar, 0));
            }
            return llimit;
        }
        #endregion Calculation for P
        #region Calculation for C, U
        public static double getCUCL(double xbar, double sigma = 3)
        {
            // For c̄ = 4 this gives 4 + 6 = 10, and the lower limit 4 - 6 clamps to 0.
            return xbar + sigma * Math.Sqrt(xbar);
        }

        public static double getCLCL(double xbar, double sigma = 3)
        {
            return Math.Max(xbar - sigma * Math.Sqrt(xbar), 0);
        }

        public static double getUUCL(double ubar, double sampleSize, double sigma = 3)
        {
            // ū ± sigma * sqrt(ū / n), where the sample size may be fractional.
            return ubar + sigma * Math.Sqrt(ubar / sampleSize);
        }

        public static double getULCL(double ubar, double sampleSize, double sigma = 3)
        {
            return Math.Max(ubar - sigma * Math.Sqrt(ubar/ sampleSize),0);
        }

        // U' chart
        public static IList<double> getLaneyUUCL(double ubar, IList<double> dataList, IList<double> subDataList, double sigma = 3)
        {
            // Follows the same steps as the P' limits, with sigma_i = sqrt(ubar / n_i).
            IList<double> uDrift = new List<double>();
            IList<double> sigmaUi = new List<double>();
            IList<double> ulimit = new List<double>();
            // Step 1
            for (int i = 0; i < dataList.Count; i++)
            {
                double data = dataList[i];
                double subData = subDataList[i];
                double ui = data / subData;
                double curSigmaUi = Math.Sqrt(ubar / subData);
                uDrift.Add((ui - ubar) / curSigmaUi);
                sigmaUi.Add(curSigmaUi);
            }
            double MRbar = getMovingRangeList(uDrift).Average() / 1.128;
            foreach (double cursigmaUi in sigmaUi)
            {
                ulimit.Add(ubar + sigma * cursigmaUi * MRbar);
            }
            return ulimit;
        }

        public static IList<double> getLaneyULCL(double ubar, IList<double> dataList, IList<double> subDataList, double sigma = 3)
        {
            IList<double> uDrift = new List<double>();
            IList<double> sigmaUi = new List<double>();
            IList<double> llimit = new List<double>();

            // Step 1
            for (int i = 0; i < dataList.Count; i++)
            {
                double data = dataList[i];
                double subData = subDataList[i];
                double ui = data / subData;
                double curSigmaUi = Math.Sqrt(ubar / subData);
                uDrift.Add((ui - ubar) / curSigmaUi);
                sigmaUi.Add(curSigmaUi);
            }
            double MRbar = getMovingRangeList(uDrift).Average() / 1.128;
            foreach (double cursigmaUi in sigmaUi)
            {
                llimit.Add(Math.Max(ubar - sigma * cursigmaUi * MRbar, 0));
            }
            return llimit;
        }
        #endregion Calculation for C, U
        #region Calculation for Histogram

        /// <summary>
        /// Math.Round rounds midpoints to even by default, so 0.125 at 2 places gives 0.12.
        /// </summary>
        public static double setDecimalPoint(double number, int point)
        {
            return Math.Round(number, point);
        }

        /// <summary>
        /// Picks a round bin width near range / sqrt(count), snapped to one significant digit of a
        /// power of ten, then aligns min and max to multiples of it. Empty data throws from Max.
        /// </summary>
        public static HistoBin getHistoBinSize(IList<double> datas)
        {
            double delta = (datas.Max() - datas.Min()) / Math.Sqrt(datas.Count);

            // A constant data set has no spread, so it gets one bin of width 1 that holds its
            // value.
            if (delta == 0)
                return new HistoBin { binSize = 1, binMin = Math.Floor(datas.Min()), binMax = Math.Floor(datas.Min()) + 1, binNumber = 1 };

            // pow is the nearest power of ten, so delta / binSize lies roughly between 0.32 and
            // 3.2. A quotient of 0.5 or below rounds to 0, and the width is then retried at half
            // that power.
            double pow = Math.Round(Math.Log10(delta));

            double binSize = Math.Pow(10, pow);
            double binSizeR = Math.Round(delta / binSize) * binSize;

            if (binSizeR == 0)
            {
                binSize = binSize / 2d;
                binSizeR = Math.Round(delta / binSize) * binSize;
            }

            double binMin = Math.Floor(datas.Min() / binSizeR) * binSizeR;
            double binMax = Math.Ceiling(datas.Max() / binSizeR) * binSizeR;

            double binsNum = (binMax - binMin) / binSizeR;

            // With fewer than six bins the base is halved once and the bounds recomputed. Example:
            // min 0, max 13 and 25 values give delta 2.6 and width 3, so bins run 0..15 with 5
            // bins. The base then becomes 0.5, the width round(5.2) * 0.5 = 2.5, and 0..15 holds 6
            // bins. The second pass is not rechecked.
            if(binsNum < 6)
            {
                binSize = binSize / 2d;
                binSizeR = Math.Round(delta / binSize) * binSize;

                binMin = Math.Floor(datas.Min() / binSizeR) * binSizeR;
                binMax = Math.Ceiling(datas.Max() / binSizeR) * binSizeR;

                binsNum = (binMax - binMin) / binSizeR;
            }

            HistoBin histoBin = new HistoBin();
            histoBin.binSize = binSizeR;
            histoBin.binMax = binMax;
            histoBin.binMin = binMin;
            histoBin.binNumber = binsNum;

            return histoBin;
        }

        #endregion Calculation for Histogram

        public static int CalculateNdcValue(double sourceNdc)
        {
            // ndc 값이 0 보다 크고, 1보다 작은 경우는 floor 로 계산이 되면 안되기 때문에(올림 되어 1) truncate로 소수점 표현
            int convertNdc;
            // Examples: 0.4 gives 1, 3.9 gives 3, 0 gives 0, and -0.5 gives 0 through truncation
            // toward zero.
            if (sourceNdc > 0 && sourceNdc < 1)
            {
                convertNdc = 1;
            }
            else
            {
                // Convert.ToInt32 throws OverflowException for NaN or for values outside the int
                // range.
                convertNdc = Convert.ToInt32(Math.Truncate(sourceNdc));
            }
            return convertNdc;
        }
    }
}
