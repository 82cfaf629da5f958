using System;
using System.Globalization;
using System.IO;
using CommonQILibrary;
using Newtonsoft.Json;
using QI4A;
using QIEngineWrapper.Models;

// Reads the engine's result of a crossed ANOVA Gage R&R study, writes the report and the result
// tables to the temp report folder and prints both paths.
if (args.Length != 3)
{
    Console.Error.WriteLine("usage: GageReportExample <engine result .json> <number of operators> <number of trials>");
    return 1;
}

// The engine and the shipped settings write numbers with '.', and the library reads them with the
// current culture.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

var results = JsonConvert.DeserializeObject<GageRNRAnovaCrossedOutputContents>(File.ReadAllText(args[0]));
int numberOfOperators = int.Parse(args[1]);
int numberOfTrials = int.Parse(args[2]);

var options = ConfigManager.GetOriginConfigModelInfo().Qda.GageStudy.GageRnRStudy.GageRnRStudyAnovaOption;
double studyVariation = Convert.ToDouble(options.StudyVariation.Value);
double removeInteraction = Convert.ToDouble(options.RemoveInteraction.Value);
double tolerance = string.IsNullOrEmpty(options.Tolerance.Value) ? 0 : Convert.ToDouble(options.Tolerance.Value);

string reportPath = HTMLManager.MakeTargetReportPath(HTMLManager.REPORT_FILE_GAGE_RESULT);
File.WriteAllText(reportPath, GageRnRReportHelper.createGageRnRResultANOVAHTML(numberOfOperators, numberOfTrials, tolerance, studyVariation, removeInteraction, results));

string tablesPath = HTMLManager.MakeTargetReportPath(HTMLManager.REPORT_FILE_RESULT);
var columns = new UserInputColumn { partNumbers = "부품", operators = "측정자", measurementData = "측정값" };
File.WriteAllText(tablesPath, GageRnRReportHelper.GenerateReportResult(GageStudyType.nonDestructiveANOVA, results, null, columns, options));

Console.WriteLine(reportPath);
Console.WriteLine(tablesPath);
return 0;
