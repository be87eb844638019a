using System;
using System.IO;
using System.Linq;

namespace Talrenix.Utilities
{
    public static class Util
    {
        /// <summary>
        /// Free space left on the drive holding path, in whole percent of its size. The drive is the
        /// innermost listed one (a mount under Mono) whose root holds the path, else the path's root.
        /// </summary>
        public static int DriveSpaceLeftPercent(string path, out long freeSpace, out long totalSize)
        {
            char sep = Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path) + sep;
            var drive = DriveInfo.GetDrives().OrderByDescending(d => d.RootDirectory.FullName.Length)
                .FirstOrDefault(d => full.StartsWith(d.RootDirectory.FullName.TrimEnd(sep) + sep, StringComparison.OrdinalIgnoreCase))
                ?? new DriveInfo(Path.GetPathRoot(full));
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
