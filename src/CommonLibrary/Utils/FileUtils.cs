using System.IO;

namespace CommonLibrary.Utils
{
    public static class FileUtils
    {
        /// <summary>
        /// Copies every file and subfolder of source into target, creating the target folders and
        /// overwriting files that are already there.
        /// </summary>
        public static void CopyDirectoryRecursively(string source, string target)
        {
            Directory.CreateDirectory(target);

            foreach (var file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            }

            foreach (var directory in Directory.GetDirectories(source))
            {
                CopyDirectoryRecursively(directory, Path.Combine(target, Path.GetFileName(directory)));
            }
        }
    }
}
