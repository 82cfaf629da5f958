/*
 * Checks that the settings file and the project workspace resolve under the application-data
 * folder, and that saving, loading and copying report files behave as expected there. xUnit
 * creates a fresh instance for each test, so the field initializers make a new temporary folder
 * for every test. The constructor then points XDG_CONFIG_HOME at that folder and resets the shared
 * ConfigManager.ProgramOptions, and Dispose restores the variable and deletes the folder.
 */
using CommonQILibrary.Models;
using QI4A;

namespace CommonQILibrary.Tests;

/// <summary>
/// The user's settings and the project workspace live under the application-data folder, which
/// on Linux follows XDG_CONFIG_HOME; each test points it at a folder of its own.
/// </summary>
public class ApplicationDataTests : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so this captures the variable's value
    /// before it is replaced.
    /// </summary>
    readonly string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    readonly string appData = Directory.CreateTempSubdirectory("appdata").FullName;

    public ApplicationDataTests()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
        ConfigManager.ProgramOptions = new Options();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
        Directory.Delete(appData, true);
    }

    [Fact]
    public void SavedOptionsAreLoadedBack()
    {
        // The QI4A folder is created first because saving fails without it, as the failure test
        // shows. Options are reset between save and load, so the asserts can only pass on values
        // read back from the file.
        Directory.CreateDirectory(Path.Combine(appData, "QI4A"));
        ConfigManager.ProgramOptions = new Options { Language = "en-US", DebugMode = true };

        Assert.True(ConfigManager.GlobalConfigurationFileSave());
        ConfigManager.ProgramOptions = new Options();
        Assert.True(ConfigManager.GlobalConfigurationFileLoad());

        Assert.Equal(Path.Combine(appData, "QI4A", "QdaConfig.json"), ConfigManager.GetGlobalConfigFilePath());
        Assert.Equal("en-US", ConfigManager.ProgramOptions.Language);
        Assert.True(ConfigManager.ProgramOptions.DebugMode);
    }

    [Fact]
    public void LoadingWithoutAFileWritesTheCurrentOptionsFirst()
    {
        Directory.CreateDirectory(Path.Combine(appData, "QI4A"));

        // With the folder present but no file, loading returns true and keeps the defaults of a
        // new Options, whose language is ko-KR. It also writes them out as compact JSON.
        Assert.True(ConfigManager.GlobalConfigurationFileLoad());

        Assert.Equal("ko-KR", ConfigManager.ProgramOptions.Language);
        Assert.Contains("\"Language\":\"ko-KR\"", File.ReadAllText(ConfigManager.GetGlobalConfigFilePath()));
    }

    [Fact]
    public void LoadAndSaveReportFailureInsteadOfThrowing()
    {
        // No QI4A folder exists yet, so both calls report false. A file holding malformed JSON
        // also makes loading return false rather than throw.
        Assert.False(ConfigManager.GlobalConfigurationFileSave());
        Assert.False(ConfigManager.GlobalConfigurationFileLoad());

        Directory.CreateDirectory(Path.Combine(appData, "QI4A"));
        File.WriteAllText(ConfigManager.GetGlobalConfigFilePath(), "{ not json");
        Assert.False(ConfigManager.GlobalConfigurationFileLoad());
    }

    [Fact]
    public void ShippedSettingsHoldTheGageOptionDefaults()
    {
        var gage = ConfigManager.GetOriginConfigModelInfo().Qda.GageStudy.GageRnRStudy;
        var defaults = new GageRnROptions();

        foreach (var option in new[] { gage.GageRnRStudyAnovaOption, gage.GageRnRStudyXbarAndROption, gage.GageRnRStudyNestedAnovaOption })
        {
            Assert.Equal(defaults.studyVariation, double.Parse(option.StudyVariation.Value));
            Assert.Equal(defaults.removeInteraction, double.Parse(option.RemoveInteraction.Value));
            Assert.Equal(defaults.tolerance, double.Parse(option.Tolerance.Value));
            Assert.Equal(option.Tolerance.Value, option.Tolerance.DefaultValue);
        }
    }

    [Fact]
    public void ReportFilesAreCopiedToTheProjectWorkspace()
    {
        HTMLManager.CopyCssFontForProject();

        var workspace = Path.Combine(appData, "QI4A", "workspace");
        Assert.Equal(workspace, ProjectManager.GetProjectWorkSpacePath());
        Assert.Equal(HTMLManager.GetHtmlForResultTable(), File.ReadAllText(Path.Combine(workspace, HTMLManager.REPORT_RESULT_TABLE)));
        Assert.False(Directory.Exists(Path.Combine(workspace, HTMLManager.HELP_DOCUMENT_PATH)));
    }
}
