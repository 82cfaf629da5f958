/*
 * Holds fixed folder and file names; _Qi4aDir names the ApplicationData subfolder where
 * ConfigManager keeps its global configuration file.
 */
namespace QI4A
{
    public class ConstantManager
    {
        #region << Variable >>
        public static readonly string _Qi4aDir = "QI4A";
        public static readonly string _WorkSpaceDir = "workspace";
        public static readonly string _WorkSpaceTempDir = "temp";

        public static string CONFIG_FILE_NAME { get; } = "QdaConfig.json";

        public static string CONFIG_FILE_DIRECTORY { get; } = "Config";

        #endregion
    }
}
