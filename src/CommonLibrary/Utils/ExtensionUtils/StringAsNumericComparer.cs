using System.Collections.Generic;

namespace CommonLibrary.Utils.ExtensionUtils
{
    /// <summary>
    /// Orders two strings by their numeric value when both are numbers, so "2" comes before "10",
    /// and as text otherwise.
    /// </summary>
    public class StringAsNumericComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            if (double.TryParse(x, out double xValue) && double.TryParse(y, out double yValue))
            {
                return xValue.CompareTo(yValue);
            }

            return string.Compare(x, y);
        }
    }
}
