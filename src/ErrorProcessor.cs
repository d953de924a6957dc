/*
 * Appends a timestamped error record to a UTF-8 log file in the startup folder. Any failure while
 * logging goes only to the console, so callers are never interrupted.
 */
using System;
using System.IO;
using System.Text;

namespace MinecraftSuperFlatEdit
{
    static class ErrorProcessor
    {
        public static void ErrorWrite(Exception ex, String Comment)
        {
            try
            {
                String LogFilepath = Path.Combine(AppSetting.APP_PATH, AppSetting.APP_ERROR_FILENAME);
                // The inner exception's message goes on a tab-indented line and is empty when
                // there is none; the blank line at the end separates records.
                String addText = String.Format("Date : {0}\r\nErrorMessage : {1}\r\nErrorInfo : {2}\r\n\t{3}\r\nComment : {4}\r\n\r\n",
                                                DateTime.Now.ToString(), ex.Message,
                                                ex.StackTrace, ex.InnerException != null ? ex.InnerException.Message : "", Comment);

                // Append mode lets records pile up across runs.
                using (StreamWriter sw = new StreamWriter(LogFilepath, true, Encoding.UTF8))
                {
                    sw.Write(addText);
                }
            }
            catch (Exception ex2)
            {
                Console.WriteLine("＼(^o^)／ ErrorProcessor ErrorWrite : " + ex2.Message);
            }
        }
    }
}
