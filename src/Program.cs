using System;

namespace _5DtoRGBbatch
{
    /// <summary>
    /// Converts the video files given as arguments with the stored settings and writes the
    /// converters' output to the console; Ctrl+C cancels the batch.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            MultiRun run = new MultiRun(args);
            run.ProcessOutput += (sender, a) => Console.WriteLine("[{0}] {1}", a.ThreadIndex, a.Message);
            run.Progress += (sender, index) => Console.WriteLine("[{0}] done", index);
            run.Finished += sender => Console.WriteLine("Finished");
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                run.Cancel = true;
            };
            run.Convert();
        }
    }
}
