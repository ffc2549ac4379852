/*
 * Tests run MultiRun end to end against a shell script written to a temp directory in place of the
 * real converter. Each test fills the shared settings before constructing MultiRun, collects
 * events into lists, and asserts on them after Convert returns, which blocks until the batch ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Runtime.Versioning;
using Xunit;

namespace _5DtoRGBbatch.Tests
{
    /// <summary>
    /// Every test sets Current.Default, so they stay in one class, which xunit never runs in parallel.
    /// The converter they run is a sh script.
    /// </summary>
    [UnsupportedOSPlatform("windows")]
    public class MultiRunTests
    {
        /// <summary>
        /// Each call makes a fresh temp directory, so every script gets its own path. The
        /// owner-only execute bit lets the script be started directly through its shebang.
        /// </summary>
        private static string WriteTool(string script)
        {
            string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "5DtoRGB");
            File.WriteAllText(path, "#!/bin/sh\n" + script + "\n");
            File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            return path;
        }

        [Fact]
        public void BatchPassesEachFileAndTheSettingsToTheConverter()
        {
            // A name split at its space would make printf start a second line.
            Current.Default.FiveToRGBPath = WriteTool("printf '\"%s\" %s %s %s %s\\n' \"$@\"; sleep 0.3");
            Current.Default.Compression = 5;
            Current.Default.Container = 1;
            Current.Default.DecodingMatrix = 1;
            Current.Default.LumminanceRange = 1;
            // With two threads allowed, the index check below bounds every ThreadIndex to 0 or 1.
            Current.Default.Multihreading = 2;
            string[] files = { "one.MOV", "two words.MOV", "three.MOV" };
            List<string> lines = new List<string>();
            List<int> indexes = new List<int>();
            int progress = 0, finished = 0;

            MultiRun run = new MultiRun(files);
            run.ProcessOutput += (sender, a) => { lines.Add(a.Message); indexes.Add(a.ThreadIndex); };
            run.Progress += (sender, index) => progress++;
            run.Finished += sender => finished++;
            run.Convert();

            // Each file must arrive whole and quoted, followed by the four numeric settings, for
            // example "\"two words.MOV\" 5 1 1 1".
            foreach (string file in files) Assert.Contains("\"" + file + "\" 5 1 1 1", lines);
            Assert.All(indexes, i => Assert.InRange(i, 0, 1));
            // Progress fires once per file and Finished once per batch.
            Assert.Equal(3, progress);
            Assert.Equal(1, finished);
        }

        [Fact]
        public void CancelKillsTheConverterAndTheBatchCanRunAgain()
        {
            // The script appends its first argument to a log beside itself every 0.1 s, so a
            // surviving process would keep growing that log.
            string tool = WriteTool("i=0; while [ $i -lt 300 ]; do echo \"$1\" >> \"$0.log\"; echo \"$1\"; sleep 0.1; i=$((i+1)); done");
            Current.Default.FiveToRGBPath = tool;
            Current.Default.Multihreading = 1;
            ManualResetEventSlim firstLine = new ManualResetEventSlim();
            List<string> lines = new List<string>();
            int finished = 0;

            MultiRun run = new MultiRun(new[] { "one.MOV", "two.MOV" });
            run.ProcessOutput += (sender, a) => { lines.Add(a.Message); firstLine.Set(); };
            run.Finished += sender => finished++;
            Thread convert = new Thread(run.Convert);
            convert.Start();
            // Waiting for the first output line makes sure the cancel hits a running converter.
            Assert.True(firstLine.Wait(10000));
            run.Cancel = true;

            // The tool would run for 30 seconds.
            Assert.True(convert.Join(10000));
            // A cancelled batch must not raise Finished.
            Assert.Equal(0, finished);
            // If the log's size stays the same across 500 ms, no converter is still writing to it.
            long logged = new FileInfo(tool + ".log").Length;
            Thread.Sleep(500);
            Assert.Equal(logged, new FileInfo(tool + ".log").Length);

            // Cancel is still true here, so both files finishing requires Convert to start again
            // after the earlier cancellation.
            Current.Default.FiveToRGBPath = WriteTool("echo \"done $1\"");
            run.Convert();
            Assert.Contains("done one.MOV", lines);
            Assert.Contains("done two.MOV", lines);
            Assert.Equal(1, finished);
        }
    }
}
