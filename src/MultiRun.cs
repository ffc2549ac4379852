/*
 * Runs an external converter over a list of files while keeping at most a fixed number of child
 * processes alive, one per slot in an array where null marks a free slot. Convert blocks its
 * caller: for each file it waits, polling every 250 ms, for a free slot, then starts the process
 * with redirected standard output. Each poll reads one line from every running process and reports
 * it through ProcessOutput, then frees slots whose process has exited and raises Progress with
 * that slot's index. After the last file it drains the remaining slots and raises Finished. Cancel
 * may be set from another thread; Convert checks it between steps and calls CleanUp, which kills
 * running processes and empties every slot.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace _5DtoRGBbatch
{
    public class MultiRun
    {
        /// <summary>
        /// Guarded by _cancelLock because Cancel is set from another thread while Convert polls it.
        /// </summary>
        public bool Cancel { 
            get 
            {
                lock (_cancelLock)
                {
                    return _cancel;
                }
            }
            set
            {
                lock (_cancelLock)
                {
                    _cancel = value;
                }
            }
        }
        
        /// <summary>
        /// Poll interval in milliseconds for waiting on slots and reading output.
        /// </summary>
        private const int cPROC_WAIT = 250;
        private Process[] _processes;
        private string[] _files;
        
        private Object _cancelLock = new Object();
        private bool _cancel = false;

        public MultiRun(string[] filesList)
        {
            _files = filesList;
            // The slot count is the Multihreading setting cast to int, so the default of 4 gives
            // four slots.
            _processes = new Process[(int)Current.Default.Multihreading];
        }

        public void Convert()
        {
            foreach (string fileName in _files)
            {
                if (Cancel)
                {
                    CleanUp();
                    return;
                }

                string fivetorgbPath = Current.Default.FiveToRGBPath;
                string argument = GetCommandLineArguments(fileName);

                // GetFreeProcessIndex returns -1 while every slot is busy; the loop then sleeps,
                // reads output and frees ended processes before retrying.
                int pIndex = GetFreeProcessIndex();
                while (pIndex == -1)
                {
                    if (Cancel)
                    {
                        CleanUp();
                        return;
                    }
                    Thread.Sleep(cPROC_WAIT);
                    GetOutputs();
                    CloseEndedThreads();
                    pIndex = GetFreeProcessIndex();
                }

                _processes[pIndex] = new Process();
                ProcessStartInfo pStartInfo = new ProcessStartInfo(fivetorgbPath, argument);
                pStartInfo.UseShellExecute = false;
                pStartInfo.RedirectStandardOutput = true;
                pStartInfo.CreateNoWindow = true;
                _processes[pIndex].StartInfo = pStartInfo;
                _processes[pIndex].Start();

                // ReadLine blocks until the new process writes a line or closes its output.
                SendProcessOutput(pIndex, _processes[pIndex].StandardOutput.ReadLine());
                Thread.Sleep(cPROC_WAIT);
                CloseEndedThreads();
            }

            // Drain phase: keeps polling until every slot is null or Cancel is set.
            while(IsThereAnyThread() && !Cancel) 
            {
                Thread.Sleep(cPROC_WAIT);
                GetOutputs();
                CloseEndedThreads();
            }
            CleanUp();
            
            // Only reached here; the two cancel returns inside the file loop skip Finished.
            if (Finished != null) Finished(this);
        }

        private void GetOutputs()
        {
            int i = 0;
            // The counter i keeps the array position so output is tagged with its slot.
            foreach (Process p in _processes)
            {
                if (p != null)
                {
                    if (!p.HasExited)
                    {
                        SendProcessOutput(i, p.StandardOutput.ReadLine());
                    }
                }
                i++;
            }
        }

        private bool IsThereAnyThread() {

            foreach (Process p in _processes)
            {
                if (p != null) return true;
            }

            return false;
        }

        private void CloseEndedThreads()
        {
            int i = 0;
            foreach (Process p in _processes)
            {
                if (p != null && p.HasExited)
                {
                    p.StandardOutput.Close();
                    p.Close();
                    // Nulling the slot is what lets GetFreeProcessIndex reuse it; Progress gets
                    // the slot index, not a file count.
                    _processes[i] = null;
                    if (Progress != null) Progress(this, i);
                }

                i++;
            }
        }
        
        private void SendProcessOutput(int index, string text)
        {
            if (ProcessOutput != null)
            {
                ProcessOutputArgs a = new ProcessOutputArgs() { ThreadIndex = index, Message = text };
                ProcessOutput(this, a);
            }
        }

        /// <summary>
        /// Returns the lowest null slot, or -1 if none.
        /// </summary>
        private int GetFreeProcessIndex()
        {
            int i = 0;
            foreach (Process p in _processes)
            {
                if (p == null) return i;
                i++;
            }
            return -1;
        }

        /// <summary>
        /// With the default settings a file yields "path" 2 0 0 0: the quoted path, then
        /// compression, container, matrix and range values.
        /// </summary>
        private string GetCommandLineArguments(string fileName)
        {
            return String.Format("\"{0}\" {1} {2} {3} {4}", fileName, Current.Default.Compression, Current.Default.Container, 
                Current.Default.DecodingMatrix, Current.Default.LumminanceRange);
        }

        public void CleanUp()
        {
            if (_processes == null) return;

            foreach (Process p in _processes)
            {
                if (p != null)
                {
                    if (!p.HasExited) p.Kill();
                    p.Close();
                }
            }
            Array.Clear(_processes, 0, _processes.Length);
            // Resetting the flag lets a later Convert start uncancelled.
            _cancel = false;
        }

        public delegate void FinishedEventHandler(object sender);
        public delegate void ProcessOutputEventHandler(object sender, ProcessOutputArgs args);
        public delegate void ProgressEventHandler(object sender, int progressIndex);
        public event ProcessOutputEventHandler ProcessOutput;
        public event ProgressEventHandler Progress;
        public event FinishedEventHandler Finished;
    }

    public class ProcessOutputArgs
    {
        /// <summary>
        /// Message is null once the process has closed its output.
        /// </summary>
        public int ThreadIndex;
        public string Message;
    }
}
