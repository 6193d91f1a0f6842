using System;
using System.Configuration;
using System.IO;
using System.Text;

namespace Zaltabex.OutlookTodoPane.Core
{
	public static class ExceptionLogger
	{
		
		/// <summary>
		/// Uses the LogFilePath app setting when it is present, and the temp folder otherwise.
		/// </summary>
		public static string GetFLogFilePath()
		{
			var logPath = ConfigurationManager.AppSettings["LogFilePath"];
			if (String.IsNullOrEmpty(logPath))
			{
				logPath = Path.GetTempPath();
			}
			return Path.Combine(logPath, "Zaltabex.OutlookTodoPane.txt");
		}

		public static void Log(Exception ex)
		{
			var builder = new StringBuilder();

			builder.AppendLine("Date:   " + DateTime.Now);
			builder.AppendLine(" ");
			builder.AppendLine(" ");
			builder.AppendLine("Exception Information:");
			builder.AppendLine(ex.GetType().ToString());

			if (ex.TargetSite != null)
				builder.AppendLine("Target:  " + ex.TargetSite);

			builder.AppendLine("Message: " + ex.Message);
			builder.AppendLine(" ");
			builder.AppendLine("Stacktrace:");
			builder.AppendLine(ex.StackTrace);

			if (ex.InnerException != null)
				BuildException(ex.InnerException, builder);

			// Size check before appending: files over 5 MiB are deleted and a new file is started.
			DelMaxFile();
			using (var writer = new StreamWriter(GetFLogFilePath(), true))
			{
				writer.WriteLine(builder.ToString());
			}

			// The same text also goes to the trace file when tracing is enabled.
			DebugTracer.Trace(builder.ToString());
		}

		public static void Log(string message)
		{
			DelMaxFile();
			using (var writer = new StreamWriter(GetFLogFilePath(), true))
			{
				writer.WriteLine(message);
			}
			
		}
		private static void DelMaxFile()
		{
			var filePath = GetFLogFilePath();
			var fi = new FileInfo(filePath);
			// FileInfo.Length would throw for a missing file, so the Exists check has to be
			// evaluated first.
			if (File.Exists(filePath) && fi.Length > 5242880)
				File.Delete(filePath);
		}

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
				BuildException(ex.InnerException, builder);
		}

		
	}


}
