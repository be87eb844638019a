using System;
using System.IO;
using System.Linq;

namespace Talrenix.Utilities
{
    public static class Util
    {
        /// <summary>
        /// Free space left on the drive holding path, in whole percent of its size.
        /// </summary>
        public static int DriveSpaceLeftPercent(string path, out long freeSpace, out long totalSize)
        {
            string full = Path.GetFullPath(path) + Path.DirectorySeparatorChar;
            var drive = DriveInfo.GetDrives().Where(d => full.StartsWith(d.RootDirectory.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar,
                StringComparison.OrdinalIgnoreCase)).OrderBy(d => d.RootDirectory.FullName.Length).LastOrDefault() ?? new DriveInfo(Path.GetPathRoot(full));
            freeSpace = drive.AvailableFreeSpace;
            totalSize = drive.TotalSize;
            return totalSize > 0 ? (int)(freeSpace * 100 / totalSize) : 0;
        }
    }

    public static class Updater
    {
        /// <summary>
        /// Starts the downloaded installer; the caller then closes the program.
        /// </summary>
        public static void StartInstaller(string exepath)
        {
            System.Diagnostics.Process.Start(exepath);
        }
    }
}
