/*
 * Runs one delegate on a BackgroundWorker as soon as an AsyncOp is constructed, passing the data
 * argument through RunWorkerAsync. When the work ends, the completion handler disposes the worker,
 * clears the field and calls the finished callback with the same data and any exception the work
 * threw. Syncronize lets the running work raise the Sync event through ProgressChanged, which
 * BackgroundWorker delivers on the context that started it. Exceptions from Sync and finished
 * handlers are swallowed.
 */
using System;
using System.ComponentModel;

namespace NETCommon

{
    public class AsyncOp

        {
        /// <summary>
        /// Non-null only from construction until the completion handler runs; IsBusy and
        /// IsCancellationPending read false once it is cleared.
        /// </summary>
        BackgroundWorker worker;

        public AsyncOp( AsyncOpFunctionDelegate asyncFunction, object data, AsyncOpFinishedDelegate finished)

            {
            worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            worker.WorkerReportsProgress = true;

            worker.DoWork += new DoWorkEventHandler(delegate(object sender, DoWorkEventArgs e)
                 {
                     asyncFunction(e.Argument);
                 }
            );

            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                BackgroundWorker w = sender as BackgroundWorker;

                try
                    {
                    try
                        {
                        w.Dispose();
                        }
                    catch
                        {
                        }
                    }
                finally
                    {
                    // Cleared even if Dispose threw, so IsBusy already reports false when the
                    // finished callback runs.
                    worker = null;

                    if (finished != null)
                        {
                        try
                            {
                            finished(data, e.Error);
                            }
                        catch
                            {
                            }
                        }
                    }

            }
            );

            worker.ProgressChanged += new ProgressChangedEventHandler(delegate(object sender, ProgressChangedEventArgs e)
            {
                try
                    {
                    if (Sync != null)

                        Sync(this, new EventArgs());
                    }
                catch
                    {
                    }
            }
            );

            worker.RunWorkerAsync( data );

            }

        public AsyncOp(AsyncOpFunctionDelegate function, AsyncOpFinishedDelegate finished)

            : this( function, null, finished )
            {

            }

        public AsyncOp(AsyncOpFunctionDelegate function, object data )

            : this( function, data, null )
            {

            }

        public AsyncOp( AsyncOpFunctionDelegate function )

            : this( function, null )
            {

            }

        public bool IsBusy
            {
            get
                {
                return worker != null && worker.IsBusy;
                }
            }

        public bool IsCancellationPending
            {
            get
                {
                return worker != null && worker.CancellationPending;
                }
            }

        public void Syncronize()
            {
            // Must be called while the work runs: once completion has cleared the worker field,
            // this dereferences null.
            worker.ReportProgress( 0 );
            }

        public event EventHandler Sync;
        }
}
