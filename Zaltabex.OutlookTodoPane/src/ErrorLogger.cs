namespace Zaltabex.OutlookTodoPane
{
    using System;
    using System.IO;
    using System.Text;
    using System.Threading;
    using Core;

    /// <summary>
    /// Appends to a log file in the temp folder, which is deleted once it grows past 2 MB.
    /// </summary>
    public static class ErrorLogger
    {
        private static ReaderWriterLock rwl = new ReaderWriterLock();

        private static DateTime nextFileCheck = DateTime.MinValue;

        public static string GetLogFilePath()
        {
            var path = Path.GetTempPath() + "Zaltabex.OutlookTodoPane.txt";
            DebugTracer.Trace("ErrorLogfile: " + path);
            return path;
        }

        public static void Log(Exception ex)
        {
            DebugTracer.Trace(ex);

            // This first text is built only to be discarded by Clear below.
            var builder = new StringBuilder();
            if (SettingsStore.Instance != null)
            {
                builder.AppendLine("General Information: " + SettingsStore.Instance.GetPowerdByText());
            }
            builder.AppendLine("Date:   " + DateTime.Now.ToString());
            builder.AppendLine(" ");
            builder.AppendLine("Settings Information:");
            if (SettingsStore.Instance != null)
            {
                SettingsStore.Instance.ToOutputString(builder);
            }
            // SettingsStore.Instance is null while its own constructor logs; the log is then
            // written, as EnableExceptionLog is on by default.
            if (SettingsStore.Instance != null && !SettingsStore.Instance.EnableExceptionLog)
            { return; }

            builder.Clear();
            if (SettingsStore.Instance != null)
            {
                builder.AppendLine("General Information: " + SettingsStore.Instance.GetPowerdByText());
            }
            builder.AppendLine("Date:   " + DateTime.Now.ToString());
            builder.AppendLine(" ");
            builder.AppendLine("Exception Information:");
            builder.AppendLine(ex.GetType().ToString());
            if (ex.TargetSite != null)
            {
                builder.AppendLine("Target:  " + ex.TargetSite.ToString());
            }
            builder.AppendLine("Message: " + ex.Message);
            builder.AppendLine(" ");
            builder.AppendLine("Stacktrace:");
            builder.AppendLine(ex.StackTrace);

            if (ex.InnerException != null)
            {
                BuildException(ex.InnerException, builder);
            }

            WriteToFile(builder.ToString());
        }

        public static void Log(string errMsg)
        {
            DebugTracer.Trace(errMsg);
            if (SettingsStore.Instance != null && !SettingsStore.Instance.EnableExceptionLog)
            { return; }

            DateTime dt = DateTime.Now;
            WriteToFile(string.Format("[{0} {1}] {2}", dt.ToShortDateString(), dt.ToLongTimeString(), errMsg));
        }

        private static void WriteToFile(string errMsg)
        {
            try
            {
                // All writes share one writer lock. A timeout, like any file error, drops the
                // message without a word, so logging never throws.
                rwl.AcquireWriterLock(5000);
                try
                {
                    try
                    {
                        DelMaxFile();
                        using (StreamWriter log = new StreamWriter(GetLogFilePath(), true))
                        {
                            log.WriteLine(errMsg);
                        }
                    }
                    catch { }
                }
                finally
                {
                    rwl.ReleaseWriterLock();
                }
            }
            catch { }
        }

        private static void DelMaxFile()
        {
            // 2 MB.
            const int maxFileLength = 2097152;
            DateTime now = DateTime.Now;
            // The size is checked at most once a minute, so the file can grow past the limit
            // between checks.
            if (nextFileCheck == DateTime.MinValue || now >= nextFileCheck)
            {
                nextFileCheck = now.AddMinutes(1);
                string fileName = GetLogFilePath();
                if (File.Exists(fileName))
                {
                    if (new FileInfo(fileName).Length > maxFileLength)
                    {
                        File.Delete(fileName);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the chain of inner exceptions recursively, writing type, message and stack for
        /// each.
        /// </summary>
        private static void BuildException(Exception ex, StringBuilder builder)
        {
            builder.AppendLine(" ");
            builder.AppendLine("Inner Exceptions:");
            builder.AppendLine(ex.GetType().ToString());
            builder.AppendLine("Message: " + ex.Message);
            builder.AppendLine(" ");
            builder.AppendLine("Stacktrace:");
            builder.AppendLine(ex.StackTrace);

            if (ex.InnerException != null)
            {
                BuildException(ex.InnerException, builder);
            }
        }
    }
}
