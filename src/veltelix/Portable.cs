using System.IO;

namespace veltelix
{
    /// <summary>
    /// Text files that may sit in more than one place.
    /// </summary>
    public static class Portable
    {
        /// <summary>
        /// Reads the first of the two paths that exists; throws when neither does.
        /// </summary>
        public static string ReadFromFile(string dataPath, string appPath)
        {
            return File.ReadAllText(File.Exists(dataPath) ? dataPath : appPath);
        }

        /// <summary>
        /// Creates the folder first and replaces the file.
        /// </summary>
        public static void WriteToFile(string path, string content)
        {
            FileTool.WriteAllText(path, content);
        }
    }
}
