/*
 * Base class for a background operation that subclasses supply in AsyncOperation and that can run
 * again after each run ends. Start builds a fresh BackgroundWorker per run and forwards its
 * progress and completion to the AsyncProgressChanged and AsyncOperationFinished events, which
 * BackgroundWorker raises on the context of the thread that called Start. A shared AutoResetEvent
 * is signalled when AsyncOperation returns or throws, before the completion event, and Cancel and
 * WaitForEnd block on it. Cancellation is cooperative: Cancel only sets the worker's flag, and the
 * operation must check IsCancellationPending.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace NETCommon
{
    public abstract class AsyncTask
    {
        #region Private data

        /// <summary>
        /// Holds the current run's worker; null before the first Start and after a run's completion
        /// handler has cleared it.
        /// </summary>
        BackgroundWorker worker;

        #endregion

        #region Protected/Private methods

        protected abstract void AsyncOperation(object data);

        #endregion

        /// <summary>
        /// Auto-reset, so each signal releases only one waiter: a Cancel(true) and a WaitForEnd
        /// waiting at the same time cannot both see the same end.
        /// </summary>
        private AutoResetEvent endEvent = new AutoResetEvent(false);


        #region Public Interface

        public virtual void Start(object data)
        {
            if (IsBusy)

                throw new InvalidOperationException();

            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;

            worker.DoWork += new DoWorkEventHandler(delegate(object sender, DoWorkEventArgs e)
            {
                try
                {
                    // An exception here still reaches the finally below and is then handed by
                    // BackgroundWorker to the completion handler as e.Error.
                    AsyncOperation(e.Argument);
                }
                finally
                {
                    endEvent.Set();
                }
            });

            worker.ProgressChanged += new ProgressChangedEventHandler(delegate(object sender, ProgressChangedEventArgs e)
            {
                OnAsyncProgressChanged(new AsyncProgressEventArgs(e.ProgressPercentage, e.UserState));
            });

            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                // Reports the data given to Start, not a result, together with the exception
                // AsyncOperation threw or null.
                OnAsyncOperationFinished(new AsyncOperationFinishedEventArgs(data, e.Error));
                try
                {
                    ((BackgroundWorker)sender).Dispose();
                }
                catch
                {
                }

                // A finished handler may have started the next run, whose worker stays.
                if (worker == sender)
                    worker = null;

            }
            );

            // An end left signalled by an earlier run that nobody waited for must not end this one.
            endEvent.Reset();
            worker.RunWorkerAsync(data);
        }

        public bool IsBusy
        {
            get
            {
                try
                {
                    // Copied to a local so the null check and the IsBusy read use one instance
                    // while the completion handler may clear the field.
                    BackgroundWorker w = worker;
                    return w != null && w.IsBusy;
                }
                catch
                {
                    // An exception counts as busy, which makes Start throw.
                    return true;
                }
            }
        }
        public bool IsCancellationPending
        {
            get
            {
                return worker != null && worker.CancellationPending;
            }
        }

        /// <summary>
        /// Returns false when there is no current worker and true otherwise. With wait set and the
        /// worker busy, it blocks without timeout until AsyncOperation returns, which needs the
        /// operation to notice IsCancellationPending; completion handlers may still be pending when
        /// it returns.
        /// </summary>
        public bool Cancel(bool wait)
        {
            if (worker != null)
            {
                if (worker.IsBusy)
                {
                    worker.CancelAsync();
                    if (wait)
                        return endEvent.WaitOne();
                }

                return true;
            }
            else
                return false;
        }

        public bool Cancel()
        {
            return Cancel(false);
        }

        #endregion

        #region Events

        public event EventHandler<AsyncProgressEventArgs> AsyncProgressChanged;

        protected virtual void OnAsyncProgressChanged(AsyncProgressEventArgs e)
        {
            try
            {
                if (AsyncProgressChanged != null)

                    AsyncProgressChanged(this, e);
            }
            catch
            {
            }
        }

        public event EventHandler<AsyncOperationFinishedEventArgs> AsyncOperationFinished;

        /// <summary>
        /// Hands handlers a new args object built from e's Data and Error, and swallows their
        /// exceptions so the completion handler in Start still goes on to dispose the worker.
        /// </summary>
        protected virtual void OnAsyncOperationFinished(AsyncOperationFinishedEventArgs e)
        {
            try
            {
                if (AsyncOperationFinished != null)

                    AsyncOperationFinished(this, new AsyncOperationFinishedEventArgs(e.Data, e.Error));
            }
            catch
            {
            }
        }

        #endregion

        #region Protected 

        /// <summary>
        /// Does nothing when no run is current; otherwise BackgroundWorker posts the values to
        /// ProgressChanged on the starting context, so handlers run after this call returns.
        /// </summary>
        protected void ReportProgress(int percent, object data)
        {
            if (worker != null)

                worker.ReportProgress(percent, data);

        }

        protected void ReportProgress(int percent)
        {
            ReportProgress(percent, null);
        }

        protected void ReportProgress()
        {
            ReportProgress(0);
        }

        /// <summary>
        /// Blocks until the current run's AsyncOperation ends, returning true, or until the timeout
        /// passes, returning false. timeOutSec is in seconds and zero means wait forever; doEvents
        /// pumps the calling thread's message queue between 10 ms polls so a UI thread keeps
        /// handling progress and completion posts while it waits.
        /// </summary>
        public bool WaitForEnd(int timeOutSec, bool doEvents)
        {
            try
            {
                if (timeOutSec == 0)
                {
                    if (!doEvents)
                        return endEvent.WaitOne();
                    else
                        while (true)
                        {
                            try
                            {
                                // Exceptions from a wait or from DoEvents are ignored and polling
                                // continues, so this branch returns only when the event is
                                // signalled.
                                if (endEvent.WaitOne(10, true))
                                    return true;
                            }
                            catch
                            {
                            }
                            try
                            {
                                Application.DoEvents();
                            }
                            catch
                            {
                            }
                        }
                }
                else
                {
                    // Each poll waits up to 10 ms and the loop runs while polls is zero or more,
                    // so 2 seconds gives 200 polls and 201 waits, about 2.01 s plus time spent in
                    // DoEvents. A negative timeOutSec makes polls negative, and the method returns
                    // false without waiting.
                    int polls = timeOutSec * 100;

                    while (polls >= 0)
                    {
                        try
                        {
                            try
                            {
                                if (endEvent.WaitOne(10, true))
                                    return true;

                                try
                                {
                                    if (doEvents)

                                        Application.DoEvents();
                                }
                                catch
                                {
                                }
                            }
                            catch
                            {
                            }
                        }
                        finally
                        {
                            polls--;
                        }
                    }

                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Progress data passed from ReportProgress to AsyncProgressChanged handlers: the percent and
    /// the optional user object.
    /// </summary>
    public class AsyncProgressEventArgs : EventArgs
    {
        #region Private data

        int percentage;
        object data;

        #endregion

        #region Protected interface

        internal AsyncProgressEventArgs(int percentageComplete, object data)
        {
            percentage = percentageComplete;
            this.data = data;
        }


        #endregion

        #region Public properties

        public int PercentComplete
        {
            get
            {
                return percentage;
            }
        }

        public object Data
        {
            get
            {
                return data;
            }
        }

        #endregion
    }

    /// <summary>
    /// Completion data for AsyncOperationFinished: the object given to Start and the exception from
    /// AsyncOperation, null when it returned normally.
    /// </summary>
    public class AsyncOperationFinishedEventArgs : EventArgs
    {
        #region Private data

        object data;
        Exception ex;

        #endregion

        #region Protected interface

        internal AsyncOperationFinishedEventArgs(object data)
        {
            this.data = data;
        }

        internal AsyncOperationFinishedEventArgs(object data, Exception ex)

            : this(data)
        {
            this.ex = ex;
        }

        #endregion

        #region Public properties

        public object Data
        {
            get
            {
                return data;
            }
        }

        public Exception Error
        {
            get
            {
                return ex;
            }
        }

        #endregion
    }
}
