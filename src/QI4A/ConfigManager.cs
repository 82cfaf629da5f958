/*
 * Keeps the program options in a static property and moves them between memory and a JSON file
 * under the user's ApplicationData folder. Loading first writes the current in-memory options to
 * the file if it is absent, then reads the file back and replaces ProgramOptions with its
 * contents. Saving writes ProgramOptions over the same path. A second configuration file beside
 * the executable is parsed on demand into a ConfigModel. Load and save log any exception and
 * return false instead of throwing.
 */
using CommonQILibrary.Models;
using Newtonsoft.Json;
using NLog;
using System;
using System.IO;
using System.Text;

namespace QI4A
{
    public sealed class ConfigManager
    {
        #region [ Vaiable ]
        private static readonly Logger log = LogManager.GetCurrentClassLogger();

        public static string CONFIG_FILE_NAME { get; } = "QdaConfig.json";

        public static string CONFIG_FILE_DIRECTORY { get; } = "Config";

        /// <summary>
        /// Shared static state: load replaces this instance and save writes whatever it holds, so
        /// callers should load before reading it.
        /// </summary>
        public static Options ProgramOptions { get; set; } = new Options();
        #endregion

        #region [ Method ]
        /// <summary>
        /// Global Configuration File 로드 (AppData)
        /// </summary>
        public static bool GlobalConfigurationFileLoad()
        {
            bool ret = true;

            try
            {
                string configFilePath = GetGlobalConfigFilePath();

                // On first run, the defaults from the Options constructor become the file's
                // contents, so the read below finds a file.
                if (!File.Exists(configFilePath))
                {
                    string configJson = JsonConvert.SerializeObject(ProgramOptions);

                    // If the QI4A folder under ApplicationData does not exist, this write throws
                    // and the method returns false.
                    File.WriteAllText(configFilePath, configJson, Encoding.UTF8);

                    log.Debug($"Global Configuration Create : {configFilePath} | {configJson}");
                }

                string configStr = File.ReadAllText(configFilePath);

                ProgramOptions = JsonConvert.DeserializeObject<Options>(configStr);

                log.Debug($"Global Configuration Load | {configFilePath} - {configStr}");
            }
            catch (Exception exception)
            {
                ret = false;
                log.Error(exception);
            }
            return ret;
        }

        public static string GetGlobalConfigFilePath()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                ConstantManager._Qi4aDir,
                CONFIG_FILE_NAME);
        }

        public static string GetOriginConfigFilePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CONFIG_FILE_DIRECTORY, CONFIG_FILE_NAME);
        }

        public static ConfigModel GetOriginConfigModelInfo()
        {
            // Unlike load and save, a missing file or bad JSON throws to the caller here.
            return JsonConvert.DeserializeObject<ConfigModel>(File.ReadAllText(GetOriginConfigFilePath()));
        }

        /// <summary>
        /// Global Config File 최신화
        /// </summary>
        public static bool GlobalConfigurationFileSave()
        {
            bool ret = true;

            try
            {
                string configFilePath = GetGlobalConfigFilePath();

                string newConfigJson = JsonConvert.SerializeObject(ProgramOptions);
                File.WriteAllText(configFilePath, newConfigJson, Encoding.UTF8);

                log.Debug($"Global Configuration Save | {configFilePath} - {newConfigJson}");
            }
            catch (Exception exception)
            {
                ret = false;
                log.Error(exception);
            }
            return ret;
        }


        #endregion
    }
}
