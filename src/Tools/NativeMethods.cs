/*
 * P/Invoke wrapper around shell32's SHGetSpecialFolderPath that maps a CSIDL folder id to its
 * path, throwing when the shell cannot resolve it.
 */
namespace LANRONIX.Tools
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    static class NativeMethods
    {
        /// <summary>
        /// Unicode marshalling matches the wide-character entry point, and the StringBuilder is
        /// filled by the native call.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderPath", CharSet = CharSet.Unicode)]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, SpecialFolders nFolder,
                        bool fCreate);

        /// <summary>
        /// Values are the shell's CSIDL constants passed unchanged as nFolder. Personal and
        /// MyDocuments share 0x0005, so they name the same folder, and Enum.ToString() may return
        /// either name for it.
        /// </summary>
        public enum SpecialFolders
        {
            Desktop = 0x0000,
            Internet = 0x0001,
            Programs = 0x0002,
            Controls = 0x0003,
            Printers = 0x0004,
            Personal = 0x0005,
            Favorites = 0x0006,
            Startup = 0x0007,
            Recent = 0x0008,
            SendTo = 0x0009,
            BitBucket = 0x000a,
            Startmenu = 0x000b,
            MyDocuments = 0x0005,
            MyMusic = 0x000d,
            MyVideo = 0x000e,
            DesktopDirectory = 0x0010,
            Drives = 0x0011,
            Network = 0x0012,
            NetHood = 0x0013,
            Fonts = 0x0014,
            Templates = 0x0015,
            CommonStartmenu = 0x0016,
            CommonPrograms = 0x0017,
            CommonStartup = 0x0018,
            CommonDesktopDirectory = 0x0019,
            AppData = 0x001a,
            PrintHood = 0x001b,
            LocalAppData = 0x001c,
            AltStartup = 0x001d,
            CommonAltStartup = 0x001e,
            CommonFavorites = 0x001f,
            InternetCache = 0x0020,
            Cookies = 0x0021,
            History = 0x0022,
            CommonAppData = 0x0023,
            Windows = 0x0024,
            System = 0x0025,
            ProgramFiles = 0x0026,
            MyPictures = 0x0027,
            Profile = 0x0028,
            SystemX86 = 0x0029,
            ProgramFilesX86 = 0x002a,
            ProgramFilesCommon = 0x002b,
            ProgramFilesCommonX86 = 0x002c,
            CommonTemplates = 0x002d,
            CommonDocuments = 0x002e,
            CommonAdminTools = 0x002f,
            AdminTools = 0x0030,
            Connections = 0x0031,
            CommonMusic = 0x0035,
            CommonPictures = 0x0036,
            CommonVideo = 0x0037,
            Resources = 0x0038,
            ResourcesLocalized = 0x0039,
            CommonOemLinks = 0x003a,
            CdBurnArea = 0x003b,
            ComputersNearMe = 0x003d
        }

        /// <summary>
        /// Retrieves the path of the specified special folder.
        /// </summary>
        /// <param name="folder">The special folder for which to retrieve the path.</param>
        /// <returns>The fully qualified path.</returns>
        public static string GetSpecialFolder(SpecialFolders folder)
        {
            // 260 is MAX_PATH, the minimum buffer length the shell function requires for lpszPath.
            StringBuilder path = new StringBuilder(260);

            // hwndOwner is zero and fCreate is false, so no dialog owner is set and a missing
            // folder is not created. The call then returns false, and the method throws
            // ArgumentException.
            if (SHGetSpecialFolderPath(IntPtr.Zero, path, folder, false))
            {
                return path.ToString();
            }
            else
                throw new ArgumentException("unable to retrieve specified special folder", "folder");
        }
    }
}
