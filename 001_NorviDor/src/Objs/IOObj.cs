namespace NorviDor.Objs
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Windows IO class object
    /// </summary>
    public class IOObj
    {
        #region Methods

        /// <summary>
        /// Save file
        /// </summary>
        /// <param name="path"></param>
        /// <param name="xmlData"></param>
        /// <returns></returns>
        public static bool SaveFile(string path, string xmlData)
        {
            // Overwrites any existing file. Errors are logged and reported as false instead of
            // being thrown.
            bool result = true;
            try { File.WriteAllText(path, xmlData); }
            catch (Exception ex) { log.Error(ex.Message); result = false; }
            return result;
        }

        /// <summary>
        /// get file data
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns></returns>
        public static string GetFileData(string path)
        {
            // Returns null on any read failure, so callers must check for null before parsing.
            try { return File.ReadAllText(path); }
            catch (Exception ex) { log.Error(ex.Message); return null; }
        }

        #endregion

        #region Fields

        private static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();

        #endregion

    }
    
}
