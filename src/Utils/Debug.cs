using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>
	/// The program's diagnostic log. Every message is written, with its time, level, sender and
	/// text, to the trace output and appended to a log file in the settings folder. The callers
	/// name their level with a number or with one of several enumerations; the level is written
	/// as given.
	/// </summary>
	public static class Debug
	{
		#region Level types

		/// <summary>Level written as a plain number for warnings.</summary>
		public const int WARN = 2;

		/// <summary>Level written as a plain number for information.</summary>
		public const int INFO = 1;

		public enum DiagnosticsVerbosityLevels { DEBUG }

		public enum Levels { BRIEF, EXCEPTION }

		public enum Level { Info, BRIEF, ERROR }

		public enum DebugLevel { Info, Warning, Error }

		public enum Verbosity { Info, DiagInfo }

		public enum ErrorLevel { Error }

		public enum print_level { critical }

		public enum priority { LOW_PRIORITY }

		#endregion

		#region Fields

		/// <summary>Name of the log file inside the branding folder.</summary>
		private const string LogFileName = "SetupTool.log";

		private static readonly object mLock = new object();
		private static string mBrandingFolder;

		#endregion

		#region Properties

		/// <summary>
		/// Folder, relative to the user's application data folder (backslashes allowed), that holds
		/// the log file. Until it is set, the folder two levels above the settings folder of
		/// <see cref="CompanySpecificResources"/> is used, as the main window sets it.
		/// </summary>
		public static string BrandingFolder
		{
			set { lock (mLock) { mBrandingFolder = value; } }
		}

		/// <summary>Full path of the log file the messages are appended to.</summary>
		private static string LogFilePath
		{
			get
			{
				string folder;
				lock (mLock) { folder = mBrandingFolder; }
				if (folder == null) folder = CompanySpecificResources.ApplicationDataFolder + "\\..\\..";
				folder = folder.Replace('\\', Path.DirectorySeparatorChar);
				string root = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				return Path.GetFullPath(Path.Combine(Path.Combine(root, folder), LogFileName));
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Notes in the log the string table the user interface now uses, so the log tells in which
		/// language the messages that follow were shown.
		/// </summary>
		public static void SetResourceBase(string resourceBase)
		{
			print(typeof(Debug), INFO, "Resource base set to " + resourceBase);
		}

		/// <summary>Logs a message at a numbered level.</summary>
		public static void print(object sender, int level, string message)
		{
			Write(sender, level.ToString(), message);
		}

		/// <summary>Logs an exception, with its stack, at a numbered level.</summary>
		public static void print(object sender, int level, Exception exception)
		{
			Write(sender, level.ToString(), DescribeException(exception));
		}

		/// <summary>Logs a message at a level named by any of the level enumerations.</summary>
		public static void print(object sender, Enum level, string message)
		{
			Write(sender, LevelName(level), message);
		}

		/// <summary>Logs an exception, with its stack, at a level named by an enumeration.</summary>
		public static void print(object sender, Enum level, Exception exception)
		{
			Write(sender, LevelName(level), DescribeException(exception));
		}

		private static string LevelName(Enum level)
		{
			return level == null ? "?" : level.GetType().Name + "." + level;
		}

		private static string DescribeException(Exception exception)
		{
			return exception == null ? "(no exception)" : exception.ToString();
		}

		/// <summary>
		/// Writes one line to the trace output and the log file. Logging never throws: a file that
		/// cannot be written leaves the trace output as the only record.
		/// </summary>
		private static void Write(object sender, string level, string message)
		{
			string source = sender == null ? "-" : (sender is Type ? ((Type)sender).Name : sender.GetType().Name);
			string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + source + ": " + message;
			Trace.WriteLine(line);
			lock (mLock)
			{
				try
				{
					string path = LogFilePath;
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.AppendAllText(path, line + Environment.NewLine, Encoding.UTF8);
				}
				catch (Exception)
				{
					// A bad folder name or an unwritable file leaves the trace line as the record.
				}
			}
		}

		#endregion
	}
}
