using System.IO;

namespace Engine.Core
{
    public static class PathManager
    {
        public static bool isPathRooted(string path) => Path.IsPathRooted(path);

        /// <summary>The full path of file, resolved against directory when it is relative.</summary>
        public static string getFullPath(string file, string directory) => Path.GetFullPath(Path.Combine(directory, file));

        /// <summary>The path with this system's directory separator.</summary>
        public static string ToFile(this string path) => path.Replace('\\', Path.DirectorySeparatorChar);

        public static string ToDirectory(this string path) => path.Replace('\\', Path.DirectorySeparatorChar);
    }
}
