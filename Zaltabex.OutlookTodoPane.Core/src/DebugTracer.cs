using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace Zaltabex.OutlookTodoPane.Core
{
	public class DebugTracer
	{
		private static string TraceFilePath = "";
		private static bool FileTraceEnabled = false;
		private static bool IsEnvironmentVariableSet = false;
	

		private static bool DebugTraceEnabled = false;

		public static string GetLogFilePath()
		{
			var logPath = Path.GetTempPath();
			return  logPath + "Zaltabex.OutlookTodoPane.Trace.txt";
		}
		/// <summary>
		/// Tracing turns on when ZALTABEX_TODOPANE_TRACE is "1", checked in the user environment
		/// first and then the machine environment.
		/// </summary>
		static DebugTracer()
		{
			var envVariableValue = Environment.GetEnvironmentVariable("ZALTABEX_TODOPANE_TRACE", EnvironmentVariableTarget.User);
			if (String.IsNullOrEmpty(envVariableValue))
			{
				envVariableValue = Environment.GetEnvironmentVariable("ZALTABEX_TODOPANE_TRACE", EnvironmentVariableTarget.Machine);
			}

			if (!String.IsNullOrEmpty(envVariableValue) && envVariableValue == "1")
			{
				// Marks tracing as required by the environment, so DisableTrace cannot switch it
				// off.
				IsEnvironmentVariableSet = true;
				DebugTracer.EnableTrace();
			}
		}

		public static void EnableTrace()
		{
			// Guards against adding a second file listener when called again.
			if (!FileTraceEnabled)
			{
				FileTraceEnabled = true;
				TraceFilePath = GetLogFilePath();
				System.Diagnostics.Trace.AutoFlush = true;
				System.Diagnostics.Trace.IndentSize = 4;
				// Removes every listener, the default debug output included, so trace text goes
				// only to the file.
				System.Diagnostics.Trace.Listeners.Clear();
				var fileTrace = new TextWriterTraceListener(TraceFilePath);
				System.Diagnostics.Trace.Listeners.Add(fileTrace);
			}
		}
		public static void DisableTrace()
		{
			if (!IsEnvironmentVariableSet)
			{
				FileTraceEnabled = false;
				// Closing the listeners releases the trace file before they are removed.
				foreach (TraceListener listener in System.Diagnostics.Trace.Listeners)
					listener.Close();
				System.Diagnostics.Trace.Listeners.Clear();
			}
		}

		public static void Trace(string message)
		{
			// DebugTraceEnabled is never set here, so only file tracing decides whether anything
			// is written.
			if (!DebugTraceEnabled && !FileTraceEnabled)
				return;
			System.Diagnostics.Trace.WriteLine(message, "[Zaltabex " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "]");

		}
		public static void Trace(Exception ex)
		{
			if (!DebugTraceEnabled && !FileTraceEnabled)
				return;
			Trace(BuildException(ex));
		}

		/// <summary>
		/// Writes to TraceFilePath, which stays empty until EnableTrace has run.
		/// </summary>
		public static void WriteToFile(string message)
		{
			DelMaxFile();
			using (var writer = new StreamWriter(TraceFilePath, true))
			{
				writer.WriteLine(message);
			}
		}
		private static void DelMaxFile()
		{
			var filePath = TraceFilePath;
			// Files over 5 MiB (5242880 bytes) are deleted, not trimmed, so earlier trace history
			// is lost.
			if (File.Exists(filePath) && new FileInfo(filePath).Length > 5242880)
				File.Delete(filePath);
		}
		private static string BuildException(Exception ex)
		{
			var builder = new StringBuilder();
			builder.AppendLine("Message: " + ex.Message);
			builder.AppendLine(" ");
			builder.AppendLine("Stacktrace:");
			builder.AppendLine(ex.StackTrace);
			if (ex.InnerException != null)
				BuildExceptionRecursive(ex.InnerException, builder);

			return builder.ToString();
		}

		/// <summary>
		/// Walks the whole InnerException chain, adding one section for each level.
		/// </summary>
		private static void BuildExceptionRecursive(Exception ex, StringBuilder builder)
		{
			builder.AppendLine(" ");
			builder.AppendLine("Inner Exceptions:");
			builder.AppendLine("Message: " + ex.Message);
			builder.AppendLine(" ");
			builder.AppendLine("Stacktrace:");
			builder.AppendLine(ex.StackTrace);
			if (ex.InnerException != null)
				BuildExceptionRecursive(ex.InnerException, builder);
		}	
	
	}



}
