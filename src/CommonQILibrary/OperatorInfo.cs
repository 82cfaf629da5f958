/*
 * Groups two strings with a list of doubles; copying the struct shares that one list rather than
 * duplicating it.
 */
using System.Collections.Generic;

namespace CommonQILibrary
{
    public struct OperatorInfo
    {
        public string op;
        public string partNumber;
        public IList<double> measurements;
    }
}
