// Stands in for the maker's library (PWLib): paths, process, string, time and logging helpers,
// with only the members that VelriNor calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using NLog;
using NLog.Config;
using NLog.Targets;
using PWLibForms;

namespace PWLib
{
    public static class Paths
    {
        public static string CurrentExecutableFilePath => Assembly.GetEntryAssembly().Location;

        public static string CurrentExecutableDir => Path.GetDirectoryName(CurrentExecutableFilePath);

        /// <summary>
        /// The maker's data folder under the user's documents.
        /// </summary>
        public static string ZenbeTroHomeDir => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ZenbeTro");
    }

    public static class PathUtil
    {
        /// <summary>
        /// Joins the parts; a Windows '\' inside a part becomes this platform's separator.
        /// </summary>
        public static string CombinePaths(params string[] parts)
        {
            return Path.Combine(parts.Select(part => part.Replace('\\', Path.DirectorySeparatorChar)).ToArray());
        }
    }

    public static class ProcessUtils
    {
        /// <summary>
        /// Starts the program on its own; under Mono its standard input, output and error go to /dev/null,
        /// so that it holds none of the caller's.
        /// </summary>
        public static void StartProgram(string filePath)
        {
            var start = Environment.OSVersion.Platform == PlatformID.Unix
                ? new ProcessStartInfo("/bin/sh", "-c 'exec \"$0\" \"$1\" </dev/null >/dev/null 2>&1' \""
                    + Process.GetCurrentProcess().MainModule.FileName + "\" \"" + filePath + "\"")
                : new ProcessStartInfo(filePath);
            start.UseShellExecute = false;
            Process.Start(start);
        }

        /// <summary>
        /// Opens a file or address with the desktop's handler, and shows an error when it can't.
        /// </summary>
        public static void NavigateTo(string target)
        {
            try
            {
                if (!target.Contains("://") && !File.Exists(target))
                {
                    throw new FileNotFoundException("File not found: " + target);
                }

                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    Process.Start(new ProcessStartInfo("xdg-open", "\"" + target + "\"") { UseShellExecute = false });
                }
                else
                {
                    Process.Start(target);
                }
            }
            catch (Exception ex)
            {
                GuiUtil.ErrorDialog("Unable to open " + target + ": " + ex.Message);
            }
        }
    }

    public static class StringUtil
    {
        public static string ArrayToString<T>(IEnumerable<T> items)
        {
            return string.Join(", ", items);
        }

        public static string ToHexString(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace('-', ' ');
        }
    }

    public struct Timestamp
    {
        private readonly DateTime _time;

        private Timestamp(DateTime time)
        {
            _time = time;
        }

        public static Timestamp Now => new Timestamp(DateTime.Now);

        public string HourToMillisecond()
        {
            return _time.ToString("HH:mm:ss.fff");
        }
    }

    public static class LogUtil
    {
        /// <summary>
        /// Sends the loggers whose names match the pattern, at the minimum level and above, to a
        /// file; a Windows '\' in the path becomes this platform's separator. A second call
        /// replaces the file target of the first.
        /// </summary>
        public static void SetupFileLogging(string filePath, LogLevel minimumLevel, string loggerNamePattern)
        {
            var config = LogManager.Configuration ?? new LoggingConfiguration();
            config.RemoveTarget("file");
            var target = new FileTarget("file")
            {
                FileName = PathUtil.CombinePaths(filePath),
                Layout = "${longdate} ${level:uppercase=true} ${logger}: ${message}${onexception:${newline}${exception:format=tostring}}",
            };
            config.AddRule(minimumLevel, LogLevel.Fatal, target, loggerNamePattern);
            LogManager.Configuration = config;
        }
    }
}
