/*
 * Seven random data distributions, valued 0 to 6; Gamma is 2.
 */
namespace QI4A
{
    public enum RandomDataType
    {
        Uniform = 0,
        Normal,
        Gamma,
        Triangular,
        Exponential,
        Lognormal,
        Weibull
    }
}
