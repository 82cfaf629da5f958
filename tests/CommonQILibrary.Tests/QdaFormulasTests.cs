/*
 * Checks the statistical-quality formulas against hand-worked expected values: control limits for
 * variable and attribute charts, Laney per-point limits, per-subgroup ranges and sample deviations
 * in both orientations, histogram binning and NDC truncation. Each test calls the static methods
 * with small literal inputs and compares to four decimal places.
 */
namespace CommonQILibrary.Tests;

public class QdaFormulasTests
{
    const int Digits = 4;

    [Fact]
    public void XbarRAndRangeLimitsUseTheUnbiasingConstants()
    {
        // The centre 10 plus 1.1536 means a factor of 0.5768 per unit of average range for
        // subgroups of five.
        Assert.Equal(11.1536, QdaFormulas.getXbarRUcl(10, 2, 5), Digits);
        Assert.Equal(8.8464, QdaFormulas.getXbarRLcl(10, 2, 5), Digits);
        // Mean-chart lower limits stay negative rather than clamping to zero, unlike the range
        // lower limit below.
        Assert.Equal(-0.6536, QdaFormulas.getXbarRLcl(0.5, 2, 5), Digits);
        Assert.Equal(4.2290, QdaFormulas.getXbarRRangeUcl(2, 5), Digits);
        Assert.Equal(0, QdaFormulas.getXbarRRangeLcl(2, 5));
        Assert.Equal(0.2723, QdaFormulas.getXbarRRangeLcl(2, 8), Digits);
    }

    [Fact]
    public void XbarSAndSLimitsUseC4AndC5()
    {
        Assert.Equal(11.6281, QdaFormulas.getXbarSUcl(10, 1, 4), Digits);
        Assert.Equal(8.3719, QdaFormulas.getXbarSLcl(10, 1, 4), Digits);
        Assert.Equal(-1.6281, QdaFormulas.getXbarSLcl(0, 1, 4), Digits);
        Assert.Equal(2.2660, QdaFormulas.getXbarStDevUcl(1, 4), Digits);
        Assert.Equal(0, QdaFormulas.getXbarStDevLcl(1, 4));
        Assert.Equal(0.1851, QdaFormulas.getXbarStDevLcl(1, 8), Digits);
    }

    [Fact]
    public void IndividualAndMovingRangeLimitsUseSubgroupSizeTwo()
    {
        // Moving ranges are absolute neighbour differences, |4−1|, |2−4|, |2−2|, so n values give
        // n−1 ranges and a single value gives none.
        Assert.Equal([3, 2, 0], QdaFormulas.getMovingRangeList([1, 4, 2, 2]));
        Assert.Empty(QdaFormulas.getMovingRangeList([1]));
        Assert.Equal(12.6596, QdaFormulas.getXrmXbarUCL(10, 1), Digits);
        Assert.Equal(7.3404, QdaFormulas.getXrmXbarLCL(10, 1), Digits);
        Assert.Equal(-1.6596, QdaFormulas.getXrmXbarLCL(1, 1), Digits);
        Assert.Equal(3.2673, QdaFormulas.getXrmMovingRangeUCL(1), Digits);
        Assert.Equal(0, QdaFormulas.getXrmMovingRangeLCL(1));
    }

    [Fact]
    public void AttributeChartLimitsFollowTheBinomialAndPoissonSigma()
    {
        // With centre np 20 and sample size 50: 20 + 3√(20 × 0.6) = 20 + 10.3923.
        Assert.Equal(30.3923, QdaFormulas.getNpUCL(20, 50), Digits);
        Assert.Equal(9.6077, QdaFormulas.getNpLCL(20, 50), Digits);
        Assert.Equal(0.19, QdaFormulas.getPUCL(0.1, 100), Digits);
        Assert.Equal(0.01, QdaFormulas.getPLCL(0.1, 100), Digits);
        // 0.01 − 3√(0.01 × 0.99 / 100) is negative, so the limit clamps to zero; the U lower limit
        // 0.5 − 3√(0.5/2) = −1 does the same.
        Assert.Equal(0, QdaFormulas.getPLCL(0.01, 100));
        Assert.Equal(10, QdaFormulas.getCUCL(4), Digits);
        Assert.Equal(4, QdaFormulas.getCLCL(16), Digits);
        Assert.Equal(3.5, QdaFormulas.getUUCL(2, 8), Digits);
        Assert.Equal(0, QdaFormulas.getULCL(0.5, 2));
    }

    [Fact]
    public void LaneyLimitsWidenEachPointsSigmaByTheMovingRangeOfItsZScores()
    {
        double[] defects = [8, 12, 15, 9], sizes = [100, 100, 150, 80];

        // For n = 100 the upper limit is 0.1 + 3 × 0.03 × about 0.701, where 0.03 is √(0.1 × 0.9 /
        // 100) and 0.701 is the average moving range of the z-scores divided by 1.128.
        Assert.Equal([0.1631, 0.1631, 0.1515, 0.1706], QdaFormulas.getLaneyPUCL(0.1, defects, sizes).Select(x => Math.Round(x, Digits)));
        Assert.Equal([0.0369, 0.0369, 0.0485, 0.0294], QdaFormulas.getLaneyPLCL(0.1, defects, sizes).Select(x => Math.Round(x, Digits)));

        double[] counts = [30, 22, 41, 18], units = [10, 12, 16, 9];
        Assert.Equal([4.4718, 4.2564, 3.9541, 4.6055], QdaFormulas.getLaneyUUCL(2, counts, units).Select(x => Math.Round(x, Digits)));
        // Negative lower limits clamp point by point, so only the 16-unit point stays positive.
        Assert.Equal([0, 0, 0.0459, 0], QdaFormulas.getLaneyULCL(2, counts, units).Select(x => Math.Round(x, Digits)));
    }

    [Fact]
    public void RangesAndDeviationsAreTakenPerSubgroupInEitherOrientation()
    {
        double[] values = [1, 3, 2, 5, 4, 9];

        // Horizontal groups are consecutive runs, [1,3,2] and [5,4,9]; vertical groups interleave,
        // [1,2,4] and [3,5,9].
        Assert.Equal([2, 5], QdaFormulas.getRangeList(values, 3));
        Assert.Equal([3, 6], QdaFormulas.getRangeList(values, 3, QdaFormulas.InputOrient.Vertical));
        // These are sample (n−1) deviations: [1,3,2] gives √((1+1+0)/2) = 1.
        Assert.Equal([1, 2.6458], QdaFormulas.getStDev(values, 3).Select(x => Math.Round(x, Digits)));
        Assert.Equal([1.5275, 3.0551], QdaFormulas.getStDev(values, 3, QdaFormulas.InputOrient.Vertical).Select(x => Math.Round(x, Digits)));
    }

    [Fact]
    public void InvalidSubgroupsGiveAnEmptyRangeListButNoDeviations()
    {
        // A zero size or a length not divisible by the size yields an empty range list, whereas
        // the deviation calls return null, also for size 1.
        Assert.Empty(QdaFormulas.getRangeList([1, 2, 3], 0));
        Assert.Empty(QdaFormulas.getRangeList([1, 2, 3, 4, 5], 3));
        Assert.Null(QdaFormulas.getStDev([1, 2], 3));
        Assert.Null(QdaFormulas.getStDev([1, 2, 3, 4, 5], 3));
        Assert.Null(QdaFormulas.getStDev([1, 2, 3], 1));
    }

    [Fact]
    public void HistogramBinsAreRefinedUntilThereAreAtLeastSix()
    {
        var bin = QdaFormulas.getHistoBinSize([2.1, 2.4, 2.2, 2.9, 3.3, 3.0, 2.6, 2.7, 3.1, 2.5, 2.8, 2.3, 3.4, 2.0, 3.2, 2.75]);

        Assert.Equal(0.25, bin.binSize, Digits);
        Assert.Equal(2.0, bin.binMin, Digits);
        Assert.Equal(3.5, bin.binMax, Digits);
        Assert.Equal(6, bin.binNumber, Digits);
        var constant = QdaFormulas.getHistoBinSize([2.5, 2.5, 2.5]);
        // With no spread, one unit-wide bin surrounds the value, 2 to 3 for 2.5.
        Assert.Equal((1d, 2d, 3d, 1d), (constant.binSize, constant.binMin, constant.binMax, constant.binNumber));
    }

    [Theory]
    [InlineData(0.5, 1)]
    [InlineData(5.9, 5)]
    [InlineData(0, 0)]
    public void NdcIsTruncatedButNeverZeroForAPositiveValue(double source, int ndc)
    {
        // Positive values below 1 become 1, others truncate (5.9 to 5), and 0 stays 0.
        Assert.Equal(ndc, QdaFormulas.CalculateNdcValue(source));
    }
}
