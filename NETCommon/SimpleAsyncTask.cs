/*
 * Runs a delegate through AsyncTask and adds a wait that ends only after the
 * AsyncOperationFinished handlers have run, since its own event is set after the base raises them.
 */
using System.Threading;

namespace NETCommon
{
    public class SimpleAsyncTask : AsyncTask
    {
        SimpleAsyncTaskDelegate asyncFunction;

        protected override void AsyncOperation(object data)
        {
            asyncFunction(data);
        }

        AutoResetEvent endEvent = new AutoResetEvent(false);

        protected override void OnAsyncOperationFinished(AsyncOperationFinishedEventArgs e)
        {
            base.OnAsyncOperationFinished(e);
            endEvent.Set();
        }

        public SimpleAsyncTask( SimpleAsyncTaskDelegate function)

            : base()
        {
            asyncFunction = function;
        }

        /// <summary>
        /// timeOut is in milliseconds, unlike the inherited WaitForEnd, which takes seconds;
        /// Timeout.Infinite waits without limit.
        /// </summary>
        public bool WaitForEnd(int timeOut)
        {
            if (timeOut == Timeout.Infinite)
                return endEvent.WaitOne();
            else
                return endEvent.WaitOne(timeOut, true);
        }

        public bool WaitForEnd()
        {
            return WaitForEnd( Timeout.Infinite );

        }

        /// <summary>
        /// Creates and starts the task in one call and returns it for waiting or cancelling.
        /// </summary>
        public static SimpleAsyncTask Start(SimpleAsyncTaskDelegate function, object data)
        {
            SimpleAsyncTask t = new SimpleAsyncTask(function);
            t.Start(data);
            return t;
        }

        public static SimpleAsyncTask Start(SimpleAsyncTaskDelegate function)
        {
            return Start(function, null);
        }

    }
}
