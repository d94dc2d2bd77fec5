/*
 * Invokes each handler of a multicast delegate one by one. Any handler whose call throws
 * COMException is dropped, and the trimmed delegate is written back through the ref parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace SAP.VE.FileTransfer
{
    public static class DelegateHelper
    {
        public static void Invoke<T>(ref T @delegate, Action<T> action)
        {
            if (@delegate != null)
            {
                // Failing handlers are gathered into one combined delegate and removed after every
                // handler has been called. Exceptions other than COMException are not caught, so
                // they propagate and skip the remaining handlers.
                Delegate singledCallbacksToRemove = null;

                foreach (Delegate singledDelegate in (@delegate as Delegate).GetInvocationList())
                {
                    try
                    {
                        action((T) (object) singledDelegate);
                    }
                    catch (COMException ex)
                    {
                        singledCallbacksToRemove = Delegate.Combine(singledCallbacksToRemove, singledDelegate);
                        Logger.Write(LogSeverity.Error, thisClassName, string.Format("Error happened while calling callback: {0}. The callback is removed from the list of listeners.", ex.Message));
                    }
                }

                if (singledCallbacksToRemove != null)
                {
                    foreach (Delegate singledDelegate in singledCallbacksToRemove.GetInvocationList())
                    {
                        // RemoveAll drops every occurrence of that handler, so a handler
                        // subscribed twice is removed completely.
                        @delegate = (T) (object) Delegate.RemoveAll((@delegate as Delegate), singledDelegate);
                    }
                }
            }
        }

        private static readonly string thisClassName = typeof(DelegateHelper).Name;
    }
}
