/*
 * Builds engine output models for the report tests by serializing anonymous objects to JSON and
 * reading them back into the QIEngineWrapper models, just as engine JSON is read. Gage R&R
 * fixtures derive each component's variance and percentage from two standard deviations. Attribute
 * fixtures supply fixed appraiser counts and rates that callers can override through optional
 * arguments. A module initializer pins the culture to invariant before any test runs, because the
 * report code parses and formats numbers with the current culture.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using QIEngineWrapper.Models;

namespace CommonQILibrary.Tests;

/// <summary>
/// Engine results as a caller gets them: the engine's JSON, written here from plain objects, read
/// by Newtonsoft.Json into the output models. The code under test parses and formats numbers with
/// the current culture, so the culture is pinned for the whole test run.
/// </summary>
internal static class EngineResults
{
    /// <summary>
    /// The module initializer runs before any test in the assembly, so every culture-sensitive
    /// parse and format in the tests sees the pinned culture.
    /// </summary>
    [ModuleInitializer]
    internal static void PinCulture()
    {
        // Setting the thread default as well as the current thread covers threads the test runner
        // creates later.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// The object is serialized and then deserialized, so the anonymous property names must match
    /// the model's JSON names. A misspelled name simply leaves that model member at its default.
    /// </summary>
    internal static T Parse<T>(object engineJson) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(engineJson));

    /// <summary>
    /// Variance is sd squared, and the percentage is that variance's share of tv squared. For sd
    /// 0.3 and tv 1.2 that gives "0.09000" and 0.09 / 1.44 = "6.25".
    /// </summary>
    static object Component(string sd, string tv)
    {
        double variance = double.Parse(sd) * double.Parse(sd);
        double total = double.Parse(tv) * double.Parse(tv);
        return new { StandardDeviation = sd, Variance = variance.ToString("F5"), VariacePercentage = (100 * variance / total).ToString("F2") };
    }

    /// <summary>
    /// Omitted fields serialize as JSON null, matching table rows that have no mean square, F or P.
    /// </summary>
    static object Row(string df, string ss, string ms = null, string f = null, string p = null) =>
        new { DegreeOfFreedom = df, SumOfSquares = ss, MeanSquares = ms, F = f, P = p };

    /// <summary>
    /// Only the crossed shape carries Operators and SamplesCrossOperators. The interaction
    /// component is fixed at sd 0.05, which is 4.17% of the default tv 1.2.
    /// </summary>
    static object GageRNR(string grr, string ev, string av, string pv, string tv, bool crossed = false) => crossed
        ? (object)new { TotalGageRNR = Component(grr, tv), Repeatability = Component(ev, tv), Reproducibility = Component(av, tv), Operators = Component(av, tv), SamplesCrossOperators = Component("0.05", tv), PartToPart = Component(pv, tv), TotalVariation = Component(tv, tv) }
        : new { TotalGageRNR = Component(grr, tv), Repeatability = Component(ev, tv), Reproducibility = Component(av, tv), PartToPart = Component(pv, tv), TotalVariation = Component(tv, tv) };

    /// <summary>
    /// Crossed study; by default GRR is 25% of the total, repeatability 20%, reproducibility 15%,
    /// ndc 5, and the interaction is not significant.
    /// </summary>
    internal static GageRNRAnovaCrossedOutputContents Crossed(string grr = "0.3", string ev = "0.24", string av = "0.18", string pv = "1.1619", string tv = "1.2", string interactionP = "0.4", string withoutOperatorsDf = "2") =>
        Parse<GageRNRAnovaCrossedOutputContents>(new
        {
            GageRNR = GageRNR(grr, ev, av, pv, tv, crossed: true),
            TableWithInteraction = new
            {
                Samples = Row("9", "109.3", "12.14", "303.6", "0.000"),
                Operators = Row("2", "2.91", "1.455", "36.4", "0.001"),
                SamplesCrossOperators = Row("18", "0.72", "0.04", "0.69", interactionP),
                Repeatability = Row("60", "3.456", "0.0576"),
                Total = Row("89", "116.386"),
            },
            TableWithoutInteraction = new
            {
                Samples = Row("9", "109.3", "12.14", "227.0", "0.000"),
                Operators = Row(withoutOperatorsDf, "2.91", "1.455", "27.2", "0.000"),
                Repeatability = Row("78", "4.176", "0.0535"),
                Total = Row("89", "116.386"),
            },
        });

    /// <summary>
    /// Uses the same component defaults as the crossed study, but with one table of operators and
    /// samples nested in operators.
    /// </summary>
    internal static GageRNRAnovaNestedOutputContents Nested(string grr = "0.3", string ev = "0.24", string av = "0.18", string pv = "1.1619", string tv = "1.2") =>
        Parse<GageRNRAnovaNestedOutputContents>(new
        {
            GageRNR = GageRNR(grr, ev, av, pv, tv),
            Table = new
            {
                Operators = Row("2", "2.91", "1.455", "0.31", "0.741"),
                SamplesOnOperators = Row("27", "126.4", "4.68", "81.3", "0.000"),
                Repeatability = Row("60", "3.456", "0.0576"),
                Total = Row("89", "132.766"),
            },
        });

    /// <summary>
    /// K1 and K2 hold two constants each, and the report tests expect the last one of each list to
    /// be used.
    /// </summary>
    internal static GageRNRXbarROutputContents XbarR(string grr = "0.3", string ev = "0.24", string av = "0.18", string pv = "1.1619", string tv = "1.2") =>
        Parse<GageRNRXbarROutputContents>(new
        {
            GageRNR = GageRNR(grr, ev, av, pv, tv),
            Variables = new
            {
                RbarMean = "0.271", XbarDiff = "0.343", Rp = "3.72",
                K1 = new[] { new { Value = "0.8862" }, new { Value = "0.5908" } },
                K2 = new[] { new { Value = "0.7071" }, new { Value = "0.5231" } },
                K3 = new[] { new { Value = "0.3146" } },
            },
        });

    /// <summary>
    /// Each entry is "name count value" separated by spaces, for example "A 19 95". A missing part
    /// would throw IndexOutOfRangeException.
    /// </summary>
    static object[] Appraisers(params string[] nameCountValue) =>
        nameCountValue.Select(x => x.Split(' ')).Select(x => (object)new { Name = x[0], Count = x[1], Value = x[2] }).ToArray();

    /// <summary>
    /// Wraps each count string in an object with an ObservationCount property.
    /// </summary>
    static object[] Counts(params string[] observationCounts) =>
        observationCounts.Select(x => (object)new { ObservationCount = x }).ToArray();

    /// <summary>
    /// Appraisers A and B judge 10 parts twice against a known standard. Kappas and error rates
    /// are percentages; alpha and beta hold the rates of A and B.
    /// </summary>
    static Dictionary<string, object> KnownJson(string total, string kappaA, string kappaB, string[] alpha, string[] beta) => new()
    {
        ["Accuracy"] = new { Appraisers = Appraisers("A 19 95", "B 17 85"), Total = new { N = "10", r = "2", Value = total, ConfidenceRate = "95%" } },
        ["AlphaError"] = new { Appraisers = Appraisers("A 1 " + alpha[0], "B 2 " + alpha[1]), Total = new { Np = "6" } },
        ["BetaError"] = new { Appraisers = Appraisers("A 0 " + beta[0], "B 1 " + beta[1]), Total = new { Nq = "4" } },
        ["EachAppraiserVsStandard"] = new
        {
            KappaStatistics = new
            {
                Cohen = new
                {
                    AppraiserCombinations = new[] { new { Combination = "A- *", Kappa = kappaA }, new { Combination = "B- *", Kappa = kappaB } },
                    AppraiserResponseCombinations = Counts("7", "1", "0", "12", "6", "2", "1", "11"),
                },
            },
        },
    };

    /// <summary>
    /// If omitted, alpha defaults to A 3 and B 6, and beta to A 1 and B 2.5.
    /// </summary>
    internal static AttributeRNRKnownOutputContents Known(string total = "90", string kappaA = "85", string kappaB = "78", string[] alpha = null, string[] beta = null) =>
        Parse<AttributeRNRKnownOutputContents>(KnownJson(total, kappaA, kappaB, alpha ?? ["3", "6"], beta ?? ["1", "2.5"]));

    /// <summary>
    /// Uses the Known defaults plus signal-detection values. ptrPercentage lets a test pass a
    /// non-numeric value such as "*".
    /// </summary>
    internal static AttributeRNRKnownSignalOutputContents KnownSignal(string ptrPercentage = "5")
    {
        var json = KnownJson("90", "85", "78", ["3", "6"], ["1", "2.5"]);
        json["SignalDetection"] = new { dLBL = "0.2", dUBL = "0.4", StDev = "0.5", RnRPercentage = "10", PTRPercentage = ptrPercentage };
        return Parse<AttributeRNRKnownSignalOutputContents>(json);
    }

    /// <summary>
    /// Only the response value and kappa vary, and the other statistics are fixed.
    /// </summary>
    static object Fleiss(string value, string kappa) => new { ResponseValue = value, Kappa = kappa, SEKappa = "0.22", Z = "3.5", P = "0.0002" };

    /// <summary>
    /// Each call yields an OK share followed by an NG share.
    /// </summary>
    static object Shares(string ok, string ng) => new[] { new { ResponseValue = "OK", Value = ok }, new { ResponseValue = "NG", Value = ng } };

    /// <summary>
    /// Appraisers A and B with no known standard, judging "OK" or "NG".
    /// </summary>
    internal static AttributeRNRUnknownOutputContents Unknown(string repeatability = "96", string reproducibility = "92", string okOfB = "70") =>
        Parse<AttributeRNRUnknownOutputContents>(new
        {
            WithinAppraisers = new
            {
                ResponseAgreement = new
                {
                    Appraisers = new[]
                    {
                        new { Name = "A", Inspected = "10", Matched = "9", Percent = "90", CILB = "55.5", CIUB = "99.7" },
                        new { Name = "B", Inspected = "10", Matched = "10", Percent = "100", CILB = "74.1", CIUB = "100" },
                    },
                },
                KappaStatistics = new
                {
                    Fleiss = new
                    {
                        Appraisers = new[]
                        {
                            new { Name = "A", Response = new[] { Fleiss("NG", "0.78"), Fleiss("OK", "0.78") } },
                            new { Name = "B", Response = new[] { Fleiss("NG", "1") } },
                        },
                    },
                },
            },
            BetweenAppraisers = new
            {
                ResponseAgreement = new { Inspected = "10", Matched = "8", Percent = "80", CILB = "44.4", CIUB = "97.5" },
                KappaStatistics = new { Fleiss = new { Response = new[] { Fleiss("NG", "0.81") } } },
            },
            Repeatability = new
            {
                Appraisers = new[] { new { Name = "A", Response = Shares("60", "30") }, new { Name = "B", Response = Shares(okOfB, "30") } },
                Total = repeatability,
            },
            Reproducibility = new { Response = Shares("55", "25"), Total = reproducibility },
        });
}
