/*
 * Holds one histogram bin's size, maximum, minimum and number, all stored as doubles.
 */
namespace CommonQILibrary
{
    public struct HistoBin
    {
        public double binSize;
        public double binMax;
        public double binMin;
        public double binNumber;
    }
}
