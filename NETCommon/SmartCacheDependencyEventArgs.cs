/*
 * Carries the value a GetData handler writes into Data for SmartCacheDependency to cache and
 * return.
 */
using System;

namespace NETCommon

{
    public class SmartCacheDependencyEventArgs : EventArgs

        {
        private object data;

        public object Data

            {
            get
                {
                return data;
                }
            set
                {
                data = value;
                }
            }
        }
}
