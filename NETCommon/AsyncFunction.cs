/*
 * Runs one delegate on a dedicated thread and posts its started, status and completed callbacks to
 * the synchronization context captured when the instance was created, such as a UI thread. An
 * instance runs once: the thread's final step posts the completed callback through
 * PostOperationCompleted, sets completed and clears the operation, after which Run throws.
 * Cancellation is cooperative through CancellationPending, while Abort stops the thread with
 * Thread.Abort. A ManualResetEvent created by Run is set when the thread ends, and Cancel(waitSec)
 * polls it.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Activation;

namespace NETCommon
{
    public class AsyncFunction : IDisposable
    {
        public delegate void AsyncFunctionDelegate(object data);

        /// <summary>
        /// Created in the constructor; set to null after the completion post or by Dispose, after
        /// which Post calls throw and those exceptions are swallowed, so later status posts are
        /// dropped.
        /// </summary>
        AsyncOperation asyncOp;
        bool completed;
        /// <summary>
        /// Non-null from Run until the thread's final step; Run uses it to refuse a second start
        /// and Abort to refuse when nothing runs.
        /// </summary>
        Thread th;
        bool cancellationPending;
        /// <summary>
        /// Manual reset, so it stays set after the thread ends and a Cancel(waitSec) made
        /// afterwards returns at once.
        /// </summary>
        ManualResetEvent endEvent;

        /// <summary>
        /// Post de asynchronous function to the calling 'thread'
        /// </summary>
        /// <param name="fn"></param>
        /// <param name="postData"></param>
        private void Post(AsyncFunctionDelegate fn, object postData)
        {
            try
            {
                if (fn != null)

                    asyncOp.Post(new SendOrPostCallback(delegate(object data)
                    {
                        try
                        {
                            fn(data);
                        }
                        catch
                        {

                        }
                    }), postData);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Post the asynchronous function, and mark it as completed (inform of an error). No other posts will execute
        /// </summary>
        /// <param name="fn"></param>
        /// <param name="postData"></param>
        private void PostComplete(AsyncFunctionDelegate fn, object postData)
        {
            try
            {
                // Set before posting, so Run refuses a new start even if the post below fails.
                completed = true;

                if (fn != null)

                    asyncOp.PostOperationCompleted(new SendOrPostCallback(delegate(object data)
                        {
                            try
                            {
                                fn(data);
                            }
                            catch
                            {
                            }
                        }), postData);
            }
            catch
            {
            }
            finally
            {
                // Cleared in finally so the operation is dropped even when posting threw.
                asyncOp = null;
            }
        }

        AsyncFunctionDelegate fnStarted;
        AsyncFunctionDelegate fnStatus;
        AsyncFunctionDelegate fnCompleted;


        /// <summary>
        /// Start a new asynchronous function
        /// </summary>
        /// <param name="started">Called immediately as start (in the calling thread)</param>
        /// <param name="status">Called when the asynchronous function calls RaiseStatus (in the calling thread)</param>
        /// <param name="completed">Called when the asynchronous function terminates or aborts (in the calling thread)</param>
        public AsyncFunction( AsyncFunctionDelegate started, AsyncFunctionDelegate status, AsyncFunctionDelegate completed )

            {
            // AsyncOperationManager captures the context of the constructing thread, so the
            // instance must be created on the thread that should receive the callbacks.
            this.asyncOp = AsyncOperationManager.CreateOperation(this);

            this.fnCompleted = completed;
            this.fnStarted = started;
            this.fnStatus = status;
            }

        public AsyncFunction(AsyncFunctionDelegate status, AsyncFunctionDelegate completed)

            : this(null, status, completed)
        {
        }

        public AsyncFunction( AsyncFunctionDelegate completed )

            : this( null, completed )
            {
            }



        /// <summary>
        /// Dispose this instance, even if the AsyncFunction is in execution
        /// </summary>
        public void Dispose()

            {
            try
                {
                // Ends the operation without posting the completed callback when the run has not
                // finished. A thread still running is not stopped; its final post and endEvent.Set
                // then fail against the cleared operation and closed event, and those failures are
                // swallowed.
                if (asyncOp != null && !completed)

                    asyncOp.OperationCompleted();
                }
            catch
                {
                }
            finally
                {
                completed = true;
                asyncOp = null;
                th = null;
                if (endEvent != null)
                    endEvent.Close();
                }
            }


        /// <summary>
        /// Execute an AsyncFunction
        /// </summary>
        /// <param name="fnAsync">The async function</param>
        /// <param name="data">Optional data</param>
        public void Run(AsyncFunctionDelegate fnAsync, object data)

            {
            if (th != null)

                throw new InvalidOperationException("The async function is already in execution");

            if (fnAsync == null)

                throw new InvalidOperationException("The async function was not specified");

            if (completed)

                throw new InvalidOperationException("The operation was completed");

            try
                {
                // The event is created before the thread starts, so Cancel(waitSec) right after
                // Run finds it and waits.
                endEvent = new ManualResetEvent(false);
                }
            catch
                {
                }

            // A new Thread is foreground by default, so it keeps the process alive until the
            // delegate returns.
            th = new Thread(new ParameterizedThreadStart(delegate(object x)
                {
                // Only posted, so the started callback may run on its context after fnAsync has
                // already begun.
                Post(fnStarted, x);

                    try
                    {
                        fnAsync( x );
                    }
                    catch (ThreadAbortException)
                    {
                    }
                    catch (ThreadInterruptedException )
                    {
                    }
                    catch (Exception)
                    {
                        // An error of the function ends it like an abort: completion is still
                        // posted and the process goes on.
                    }
                    finally
                    {
                        // The same data goes to started and completed; completion is posted before
                        // the state below is cleared and the event set, so a waiter in
                        // Cancel(waitSec) wakes only after th is null.
                        PostComplete(fnCompleted, x);

                        th = null;
                        cancellationPending = false;
                        asyncOp = null;

                        try
                        {
                            endEvent.Set();
                        }
                        catch
                        {
                        }
                    }
                }));
            th.Start(data);
            }

        public void Run( AsyncFunctionDelegate fnAsync )

            {
            Run(fnAsync, null);
            }

        /// <summary>
        /// Raise the status event
        /// </summary>
        /// <param name="data"></param>
        public void RaiseStatus( object data )

            {
            Post(fnStatus, data);
            }

        public void Abort( )

            {
            if (th == null)

                throw new InvalidOperationException("The operation was not started or it was finished");

            try
                {
                th.Abort();
                }
            catch
                {
                }
            }

        /// <summary>
        /// Only sets the flag; fnAsync must poll CancellationPending to stop. The thread clears the
        /// flag when it ends.
        /// </summary>
        public void Cancel()

            {
            if (this.CancellationPending)

                return;

            cancellationPending = true;
            }

        /// <summary>
        /// Sets the flag and, when waitSec is above zero, waits up to that many seconds for the
        /// thread to end, without reporting whether it did. If cancellation was already pending it
        /// returns at once, even with a wait requested.
        /// </summary>
        public void Cancel( int waitSec )

            {
            if (this.CancellationPending)

                return;

            cancellationPending = true;

            if (waitSec == 0 || endEvent == null)

                return;

            try
                {
                // Up to waitSec * 100 polls of 10 ms each, so 3 seconds gives 300 polls, about 3
                // s; a negative waitSec skips the loop.
                int polls = waitSec * 100;


                while (polls > 0 && !endEvent.WaitOne(10, true))
                    {
                    try
                        {
                        Thread.Sleep(0);
                        }
                    catch
                        {
                        }
                    polls--;
                    }
                }
            catch
                {
                }
            }

        public bool CancellationPending

            {
            get
            {
                return cancellationPending;
            }
        }

        /// <summary>
        /// Callback properties are read each time a post is made, so setting them while a run is in
        /// progress affects the posts that follow.
        /// </summary>
        public AsyncFunctionDelegate Started

            {
            get
            {
                return fnStarted;
            }
            set
            {
                fnStarted = value;
            }
        }

        public AsyncFunctionDelegate Completed

            {
            get
            {
                return fnCompleted;
            }
            set
            {
                fnCompleted = value;
            }
        }

        public AsyncFunctionDelegate Status

            {
            get
            {
                return fnStatus;
            }
            set
            {
                fnStatus = value;
            }
        }

    }
}
