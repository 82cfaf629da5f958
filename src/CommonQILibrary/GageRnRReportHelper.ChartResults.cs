/*
 * Builds the HTML results section of a gage R&R report from the dynamic engine output. It starts
 * from a result-table template, fills in a title chosen by study type, then hands the string by
 * reference to a fixed sequence of table builders for that study type. Each builder receives the
 * string as updated by the ones before it.
 */
using System;
using System.Text.RegularExpressions;
using static QI4A.HTMLManager;

namespace CommonQILibrary
{
    public partial class GageRnRReportHelper
    {
        private static string createChartResults(dynamic engineOutputContents, UserInputColumn userInputColumn, QI4A.GageStudyType gageStudyType, GageRnROptions gageRnROptions)
        {
            string resultsTableString = QI4A.HTMLManager.GetHtmlForResultTable();

            string title = null;
            switch (gageStudyType)
            {
                case QI4A.GageStudyType.nonDestructiveANOVA:
                    title = "Gage R&R Study - ANOVA Method";
                    break;
                case QI4A.GageStudyType.nonDestructiveXbarAndR:
                    title = "Gage R&R Study - Xbar/R Method";
                    break;
                case QI4A.GageStudyType.destructiveANOVA:
                    title = "Gage R&R Study - Nested ANOVA";
                    break;
            }
            // The title is substituted before any table builder runs. A study type outside the
            // three cases leaves title null.
            resultsTableString = Regex.Replace(resultsTableString, "@{title}", title);

            // For crossed ANOVA, the interaction table comes first, then the optional
            // no-interaction table, then the upper and lower gage tables.
            if (gageStudyType == QI4A.GageStudyType.nonDestructiveANOVA)
            {
                createInteractionAnovaWithTable(engineOutputContents, userInputColumn, ref resultsTableString);
                double DOF = 0;
                // The no-interaction table is added only when the operators' degrees of freedom
                // parse as a number other than zero. For example, "0" or a non-numeric string
                // skips it.
                if (double.TryParse(engineOutputContents.TableWithoutInteraction.Operators.DegreeOfFreedom, out DOF) && Convert.ToDouble(engineOutputContents.TableWithoutInteraction.Operators.DegreeOfFreedom) != 0)
                    createInteractionAnovaWithoutTable(engineOutputContents, userInputColumn, ref resultsTableString);
                createUpperGageRnRAnovaTable(engineOutputContents, userInputColumn, ref resultsTableString, gageRnROptions);
                createLowerGageRnRAnovaTable(engineOutputContents, userInputColumn, ref resultsTableString, gageRnROptions);
            }
            else if (gageStudyType == QI4A.GageStudyType.nonDestructiveXbarAndR)
            {
                createUpperGageRnRXbarRTable(engineOutputContents, ref resultsTableString);
                // Of the two Xbar/R builders, only the lower table receives the user options.
                createLowerGageRnRXbarRTable(engineOutputContents, ref resultsTableString, gageRnROptions);
            }
            else if (gageStudyType == QI4A.GageStudyType.destructiveANOVA)
            {
                // Nested ANOVA has no with-interaction table, so this sequence starts at the
                // no-interaction table.
                createInteractionNestedAnovaWithoutTable(engineOutputContents, userInputColumn, ref resultsTableString);
                createUpperGageRnRNestedAnovaTable(engineOutputContents, userInputColumn, ref resultsTableString);
                createLowerGageRnRNestedAnovaTable(engineOutputContents, userInputColumn, ref resultsTableString, gageRnROptions);
            }
            return resultsTableString;
        }

    }
}
