/*
 * Caches the value supplied by GetData handlers and asks for it again only when more than Timeout
 * milliseconds have passed since the last fetch.
 */
using System;

namespace NETCommon

{
    public class SmartCacheDependency

        {
        private int last;
        private object data;

        public int Timeout

            {
            get
                {
                return timeout;
                }

            set
                {
                timeout = value;
                }
            }

        public object GetCurrentData()

            {
            int now = Environment.TickCount;
            // last is zero before the first fetch, and int subtraction keeps the elapsed time
            // right across TickCount wrap. With timeout 1000 and a fetch at 5000, a call at 5800
            // returns the cache and one at 6001 fetches again.
            if( last == 0 || now - last > timeout )
                {
                last = now;
                data = FireGetData();
                }
            return data;
            }

        int timeout = 1000;

        public SmartCacheDependency( int timeout )

            {
            this.timeout = timeout;
            }

        public SmartCacheDependency()

            {
            }
        
        public event EventHandler<SmartCacheDependencyEventArgs> GetData;

        protected virtual void OnGetData( SmartCacheDependencyEventArgs e )

            {
            try
                {
                if( GetData != null )

                    GetData( this, e );
                }
            catch
                {
                }
            }

        /// <summary>
        /// Returns null when no handler sets Data; a handler's exception is swallowed by OnGetData.
        /// </summary>
        object FireGetData()

            {
            SmartCacheDependencyEventArgs e = new SmartCacheDependencyEventArgs();
            OnGetData( e );
            return e.Data;
            }
        }
}
