using System;
using System.IO;

namespace AppDemonstrator.Core.Misc
{
    public static class DataManager
    {
        /// <summary>
        /// The app's personal folder, created if missing.
        /// </summary>
        public static string GetDataDir()
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify);
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
