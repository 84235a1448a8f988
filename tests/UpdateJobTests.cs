using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Xunit;

namespace DorriRel.Tests
{
    /// <summary>
    /// Each job of the updater, run as a user runs it: the description read from a file, the links as
    /// file:// URLs, the program folder this one, with brivinor.exe the main program's stand-in.
    /// </summary>
    public class UpdateJobTests : IDisposable
    {
        private static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string _cache;

        public UpdateJobTests()
        {
            _cache = Path.Combine(_folder, "cache");
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            foreach (Process process in Process.GetProcessesByName("brivinor"))
            {
                process.Kill();
                process.WaitForExit();
            }
            // A killed stand-in that the updater restarted is an orphan: it is listed until init reaps it.
            SpinWait.SpinUntil(() => Process.GetProcessesByName("brivinor").Length == 0, 10000);
            foreach (string name in new[] { "core.txt", "a.json", "b.h" })
            {
                File.Delete(Path.Combine(ProgramFolder, name));
            }
            Directory.Delete(_folder, true);
        }

        private string Describe(string rename, params string[] files)
        {
            var info = new UpdateInfo
            {
                DownloadLink = files.Length > 0 ? Link(files[0]) : null,
                Rename = rename,
                AccessoryDownloadLink = files.Skip(1).Select(Link).ToArray(),
                AccessoryRename = new[] { "", "b.h" }
            };
            string path = Path.Combine(_folder, "update.xml");
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(UpdateInfo)).Serialize(stream, info);
            }
            return path;
        }

        private string Link(string file)
        {
            string path = Path.Combine(_folder, file);
            if (!file.StartsWith("missing"))
            {
                File.WriteAllText(path, "content of " + file);
            }
            return new Uri(path).AbsoluteUri;
        }

        private string Run(string address, string cache, params string[] steps)
        {
            string report = Path.Combine(_folder, "report.txt");
            string arguments = string.Join(" ", new[] { report, address, cache }.Concat(steps).Select(a => "\"" + a + "\""));
            using (Process process = Process.Start(new ProcessStartInfo(Path.Combine(ProgramFolder, "DorriRel.Tests.exe"), arguments) { UseShellExecute = false }))
            {
                bool ended = process.WaitForExit(60000);
                if (!ended)
                {
                    process.Kill();
                }
                string output = File.ReadAllText(report);
                Assert.True(ended, output);
                return output;
            }
        }

        private static Process StartMainProgram()
        {
            return Process.Start(new ProcessStartInfo(Path.Combine(ProgramFolder, "brivinor.exe")) { UseShellExecute = false });
        }

        [Fact]
        public void Start_ListsTheMainLinkThenEachAccessoryUnderItsParallelName()
        {
            var list = Program.ReadDownloadList(Describe("core.txt", "core-1.1.txt", "a.json", "b-1.1.h"));

            Assert.Equal(new[] { "core-1.1.txt", "a.json", "b-1.1.h" }, list.Select(i => Path.GetFileName(i.DownloadLink)));
            Assert.Equal(new[] { "core.txt", "", "b.h" }, list.Select(i => i.Rename));
        }

        [Fact]
        public void Download_EachFileOnceIntoTheCache_ThenNoEndsWithoutInstalling()
        {
            string output = Run(Describe("core.txt", "core-1.1.txt", "a.json", "b-1.1.h"), _cache, "No");

            Assert.Equal("Downloading file 3 of 3 | The download is complete. Update now?", output.Trim());
            Assert.Equal("content of b-1.1.h", File.ReadAllText(Path.Combine(_cache, "b-1.1.h.tmp")));
            Assert.Equal(3, Directory.GetFiles(_cache).Length);
            Assert.False(File.Exists(Path.Combine(ProgramFolder, "core.txt")));
        }

        [Fact]
        public void Install_ClosesTheMainProgram_CopiesUnderFinalNames_AndStartsItAgain()
        {
            Process mainProgram = StartMainProgram();

            string output = Run(Describe("core.txt", "core-1.1.txt", "a.json", "b-1.1.h"), _cache, "Yes", "OK");

            Assert.Contains("| Updated successfully.", output);
            Assert.True(mainProgram.HasExited);
            Assert.Equal("content of core-1.1.txt", File.ReadAllText(Path.Combine(ProgramFolder, "core.txt")));
            Assert.Equal("content of a.json", File.ReadAllText(Path.Combine(ProgramFolder, "a.json")));
            Assert.Equal("content of b-1.1.h", File.ReadAllText(Path.Combine(ProgramFolder, "b.h")));
            Assert.False(Directory.Exists(_cache));
            Assert.Single(Process.GetProcessesByName("brivinor"));
        }

        [Fact]
        public void Install_WithTwoMainProgramsRunning_WarnsAndCancelLeavesThemAndTheFiles()
        {
            StartMainProgram();
            StartMainProgram();

            string output = Run(Describe("core.txt", "core-1.1.txt"), _cache, "Yes", "Cancel", "Cancel", "buttonCanel");

            Assert.Contains("| More than one brivinor.exe is running.", output);
            Assert.Contains("| Please exit the main program and try again.", output);
            Assert.Equal(2, Process.GetProcessesByName("brivinor").Length);
            Assert.False(File.Exists(Path.Combine(ProgramFolder, "core.txt")));
        }

        [Fact]
        public void Install_CopyThatFails_ShowsTheManualUpdateWithTheCacheFolder()
        {
            string output = Run(Describe("brivinor.exe/core.txt", "core-1.1.txt"), _cache, "Yes", "OK");

            Assert.Contains("| The updated files could not be copied", output);
            Assert.Contains(_cache + Environment.NewLine, output);
            Assert.True(Directory.Exists(_cache));
        }

        [Fact]
        public void FailedDownload_ShowsTheErrorAndUpdateFailed_AndInstallsNothing()
        {
            string output = Run(Describe("core.txt", "missing.txt"), _cache, "OK", "buttonCanel");

            Assert.Matches("missing.txt.* \\| The update failed.", output);
            Assert.False(File.Exists(Path.Combine(ProgramFolder, "core.txt")));
        }

        [Theory]
        [InlineData("file", "Unknown error.", "System.IO.IOException")]
        [InlineData("long", "The path is too long.", "System.IO.PathTooLongException")]
        [InlineData("/sys/dorrirel", "You do not have access to this folder.", "System.UnauthorizedAccessException")]
        public void CacheFolderThatCannotBeMade_ShowsItsCause_ClosesTheWindow_AndLogsIt(string cache, string message, string logged)
        {
            File.WriteAllText(_cache, "");
            cache = cache == "file" ? _cache : cache == "long" ? Path.Combine(_folder, new string('x', 300)) : cache;

            string output = Run(Describe("core.txt", "core-1.1.txt"), cache, "OK");

            Assert.StartsWith(" | " + message + Environment.NewLine, output);
            Assert.Contains("[Error] create folder " + logged, File.ReadLines(Path.Combine(ProgramFolder, "Log", "Update.log")).Last(l => l.Contains("[Error]")));
        }

        [Fact]
        public void NothingToUpdate_ThenMinimizeHidesToTheTray_TheTrayIconShows_CancelCloses()
        {
            string output = Run(Describe(null), _cache, "OK", "buttonMinSize", "notifyIcon1", "buttonCanel");

            Assert.Equal(new[] { " | No files need to be updated.", "buttonMinSize visible=False", "notifyIcon1 visible=True", "buttonCanel visible=False" },
                output.TrimEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
        }

        [Fact]
        public void ErrorLog_LinesCarryTimeLevelAndText_FormattedOnlyWithArguments()
        {
            Logger.Exception(LogTypes.Update, new InvalidOperationException("{not a format}"));
            Logger.Error(LogTypes.Update, "folder name is null    {0}", "x");

            string[] lines = File.ReadAllLines(Path.Combine(ProgramFolder, "Log", "Update.log"));
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d \[Error\] System.InvalidOperationException: \{not a format\}$", lines[lines.Length - 2]);
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d \[Error\] folder name is null    x$", lines.Last());
        }
    }
}
