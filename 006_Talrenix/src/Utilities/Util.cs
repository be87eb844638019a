using System.IO;

namespace Talrenix.Utilities
{
    public static class Util
    {
        /// <summary>
        /// Free space left on the drive holding path, in whole percent of its size.
        /// </summary>
        public static int DriveSpaceLeftPercent(string path, out long freeSpace, out long totalSize)
        {
            var drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path)));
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
