/*
 * Collects the tasks passed to AddTask in a public list, so tests can check membership.
 */
using System.Collections.Generic;

namespace SAP.VE.FileTransfer.Tests
{
    class TestTaskGroup : IDownloadTaskGroup, IDownloadTaskGroupInternal
    {
        public readonly List<IDownloadTask> Tasks = new List<IDownloadTask>();

        public void AddTask(IDownloadTask task)
        {
            Tasks.Add(task);
        }
    }
}
