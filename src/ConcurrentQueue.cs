/*
 * A first-in, first-out queue guarded by one lock. Every member takes the same private lock, so
 * producers and consumers on different threads can share one instance.
 */
using System;
using System.Collections.Generic;

namespace SAP.VE.FileTransfer
{
    public class ConcurrentQueue<T>
    {
        public int Count
        {
            get
            {
                lock (syncRoot)
                {
                    return queue.Count;
                }
            }
        }

        public bool IsEmpty
        {
            get
            {
                lock (syncRoot)
                {
                    return queue.Count == 0;
                }
            }
        }

        public void Enqueue(T item)
        {
            lock (syncRoot)
            {
                queue.Enqueue(item);
            }
        }

        public bool TryDequeue(out T item)
        {
            lock (syncRoot)
            {
                // Queue.Dequeue throws InvalidOperationException on an empty queue. The catch
                // turns that into a false return with item set to default(T), so callers never see
                // the exception.
                try
                {
                    item = queue.Dequeue();
                    return true;
                }
                catch (InvalidOperationException)
                {
                    item = default(T);
                    return false;
                }
            }
        }

        private readonly Queue<T> queue = new Queue<T>();
        private readonly object syncRoot = new object();
    }
}
