/*
 * Turns a message into one timestamped line, tagged with the caller's full type name when a caller
 * is given, and appends it to the shared log file. The four public methods differ only in how they
 * build the message text before they pass it to writeLine.
 */
using System;
using System.IO;

namespace dorronia
{
    /// <summary>
    /// Appends one line per call to App_Data\log.txt under the application's base directory, made
    /// when missing. Writing the log never throws.
    /// </summary>
    static public class clsLogWriter
    {
        /// <summary>
        /// Serializes the appends within this process so that lines from concurrent requests do not
        /// interleave in the file.
        /// </summary>
        static readonly object objLock = new object();

        static public void writeEx(Exception ex, object objCaller)
        {
            // Convert.ToString gives the exception's type, message and stack trace, or an empty
            // string for a null exception.
            writeLine(objCaller, Convert.ToString(ex));
        }

        static public void writeSQLEx(string strSQL, Exception ex, object objCaller)
        {
            // The " SQL: " suffix is the marker the tests search for in the log.
            writeLine(objCaller, Convert.ToString(ex) + " SQL: " + strSQL);
        }

        static public void writeCusomMsg(string strMsg)
        {
            writeLine(null, strMsg);
        }

        static public void writeExMsg(string strMsg, object objCaller)
        {
            writeLine(objCaller, strMsg);
        }

        /// <summary>
        /// Example line: "2023-04-05 14:03:09 dorronia.DataTransaction : text". A null caller drops
        /// the type segment. The (strMsg + "") step turns a null message into empty text. Carriage
        /// returns and newlines become spaces, so a multi-line stack trace stays on one line.
        /// </summary>
        static void writeLine(object objCaller, string strMsg)
        {
            // Any failure in path, directory or file access is caught and the line is dropped.
            try
            {
                string strDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
                // CreateDirectory does nothing when the folder exists, so it is safe to call on
                // every write.
                Directory.CreateDirectory(strDir);
                string strLine = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                    + (objCaller == null ? "" : " " + objCaller.GetType().FullName)
                    + " : " + (strMsg + "").Replace("\r", " ").Replace("\n", " ");
                // Only the append is locked; the directory step and the formatting run outside the
                // lock.
                lock (objLock)
                {
                    File.AppendAllText(Path.Combine(strDir, "log.txt"), strLine + Environment.NewLine);
                }
            }
            catch (Exception)
            { }
        }
    }
}
