/*
 * Builds a list naming which operator appraised each data point, giving every operator an equal
 * consecutive block.
 */
namespace CommonQILibrary;

using System.Collections.Generic;
using NLog;

public partial class AttributeReportHelper
{
    private static readonly Logger log = LogManager.GetCurrentClassLogger();

    public static void getAppraisersString(int dataCount, IList<string> operators, ref List<string> appraisersList)
    {
        // Integer division drops any remainder: 10 points over 3 operators gives 3 each, 9 entries
        // in all; an empty operator list throws DivideByZeroException.
        int perOperatorCount = dataCount / operators.Count;
        foreach (var appraiser in operators)
        {
            for (int i = 0; i < perOperatorCount; i++)
            {
                // Appends after whatever the list already holds.
                appraisersList.Add(appraiser);
            }
        }
    }
}
