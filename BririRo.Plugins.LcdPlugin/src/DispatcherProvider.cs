/*
 * Runs queued callbacks one after another on a single background thread that Initialize starts.
 * Add appends a Dispatch and signals the thread. The thread waits for the signal, takes and clears
 * the whole queue, then calls each callback with its argument. Unload clears the running flag and
 * signals, so the thread wakes and returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

// This class implements function dispatching
// Dispatched functions execute within this thread context

namespace BririRo.Plugins.LcdPlugin
{
	class DispatcherProvider : AbstractLcdStudioService, IDispatchService
	{
		readonly IList<Dispatch> DispatchArray = new List<Dispatch>();
		readonly ManualResetEvent _DispatchEvent = new ManualResetEvent(false);
		readonly ManualResetEvent _endEvent = new ManualResetEvent(false);
        volatile bool _bRunning;

        public override string Description
        {
            get { return "Handles dispatching of events"; }
        }

        public void Add(Dispatch dispatch)
        {
            lock (DispatchArray)
            {
                DispatchArray.Add(dispatch);
                _DispatchEvent.Set();
            }
        } 

        private void DispatchThreadFunc()
        {
            do 
            {  
                _DispatchEvent.WaitOne();
                Dispatch[] ditype;
                lock (DispatchArray)
                {
                    ditype = DispatchArray.ToArray();
                    DispatchArray.Clear();
                    // The reset happens inside the same lock that Add uses to set the signal. An
                    // item added after the snapshot therefore signals again and is not left
                    // waiting.
                    _DispatchEvent.Reset();
                }

                // The flag is checked after the batch is taken, so when stopping, the callbacks in
                // that batch are dropped.
                if (!_bRunning) return;

                foreach (Dispatch d in ditype)
                {
                    // An exception thrown by a callback does not end the dispatch thread.
                    try
                    {
                        d.Callback(d.Argument);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
    		while (true); 
        }

        public override void Initialize()
        {
            _bRunning = true;

            Thread DispatchThread;
            DispatchThread = new Thread(DispatchThreadFunc);
            DispatchThread.Priority = ThreadPriority.AboveNormal;
            DispatchThread.Name = "Logging Thread";
            DispatchThread.IsBackground = true;
            DispatchThread.Start();
        }

        public override void Unload()
        {
            _bRunning = false;
            _DispatchEvent.Set();
        }
	}
}
