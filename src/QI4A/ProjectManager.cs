using System;
using System.IO;

namespace QI4A
{
    public class ProjectManager
    {
        /// <summary>
        /// The workspace folder in the QI4A folder of the user's application-data folder.
        /// </summary>
        public static string GetProjectWorkSpacePath()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                ConstantManager._Qi4aDir,
                ConstantManager._WorkSpaceDir);
        }
    }
}
