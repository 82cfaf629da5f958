/*
 * Builds a gage R&R report string by picking the result object that matches the study type and
 * passing it, with the input column, study type and options, to createChartResults. Only the
 * result argument for the chosen study type is read.
 */
using System.Collections.Generic;
using QIEngineWrapper.Models;
using NLog;
using QI4A;

namespace CommonQILibrary
{
    public partial class GageRnRReportHelper
    {
        /// <summary>
        /// All three result arguments default to null, and a null for the chosen type is passed on
        /// as it is.
        /// </summary>
        public static string GetReport(GageStudyType gageStudyType, UserInputColumn userInputColumn, IList<IList<OperatorInfo>> operatorInfoList, GageRnROptions gageRnROptions, GageRNRAnovaCrossedOutputContents gageRNRAnovaCrossedResults= null, GageRNRXbarROutputContents gageRNRXbarRResults= null, GageRNRAnovaNestedOutputContents gageRNRAnovaNestedResults= null)
        {
            //check anova crossed or xbarr
            dynamic gageResult;
            switch (gageStudyType)
            {
                case GageStudyType.nonDestructiveANOVA:
                    gageResult = gageRNRAnovaCrossedResults;
                    break;
                case GageStudyType.nonDestructiveXbarAndR:
                    gageResult = gageRNRXbarRResults;
                    break;
                case GageStudyType.destructiveANOVA:
                    gageResult = gageRNRAnovaNestedResults;
                    break;
                // Any other study type falls back to the crossed ANOVA results.
                default:
                    gageResult = gageRNRAnovaCrossedResults;
                    break;
            }
            return createChartResults(gageResult, userInputColumn, gageStudyType, gageRnROptions);
        }
    }
}
