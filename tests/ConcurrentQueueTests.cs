/*
 * Checks that the queue hands items out first-in first-out, then fails once it is empty.
 */
using Xunit;

namespace SAP.VE.FileTransfer.Tests
{
    public class ConcurrentQueueTests
    {
        [Fact]
        public void TryDequeue_GivesItemsInOrderThenFalseWithDefault()
        {
            var queue = new ConcurrentQueue<string>();
            queue.Enqueue("first");
            queue.Enqueue("second");

            string item;
            Assert.True(queue.TryDequeue(out item));
            Assert.Equal("first", item);
            Assert.True(queue.TryDequeue(out item));
            Assert.Equal("second", item);
            // On an empty queue TryDequeue returns false and sets the out value to default, null
            // for strings.
            Assert.False(queue.TryDequeue(out item));
            Assert.Null(item);
        }
    }
}
