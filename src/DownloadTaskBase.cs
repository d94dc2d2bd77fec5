/*
 * Base for download tasks. It exposes progress, status and message events and raises them through
 * DelegateHelper, so COM subscribers that fail are dropped. It also validates status transitions
 * before a subclass applies them. Subclasses must implement IDownloadTask, because thisTask and
 * AddToGroup cast this to it. ComSourceInterfaces exposes the events to COM clients through
 * IDownloadTaskProgressSink. Construction goes through ReferenceCountedObject, so each task holds
 * a lock on the COM server until it is finalized.
 */
using System;
using System.Runtime.InteropServices;

namespace SAP.VE.FileTransfer
{
    [ComSourceInterfaces(typeof(IDownloadTaskProgressSink))]
    public abstract class DownloadTaskBase : ReferenceCountedObject
    {
        public event DownloadTaskProgressChangedEventHandler ProgressChanged = null;
        public event DownloadTaskStatusChangedEventHandler StatusChanged = null;
        public event DownloadTaskMessageReportedEventHandler MessageReported = null;

        /// <summary>
        /// The cast throws InvalidCastException if the subclass does not implement IDownloadTask.
        /// </summary>
        private IDownloadTask thisTask
        {
            get { return (IDownloadTask)this; }
        }

        protected void FireProgressChanged(int progressPercentage, long bytesReceived, long totalBytesToReceive, long bytesPerSecond)
        {
            // Passing the event field by ref lets DelegateHelper remove failing handlers from the
            // event itself.
            DelegateHelper.Invoke(ref ProgressChanged, delegateCall => delegateCall(thisTask, progressPercentage, bytesReceived, totalBytesToReceive, bytesPerSecond));
        }

        protected void FireStatusChanged(DownloadTaskStatus oldStatus, DownloadTaskStatus newStatus)
        {
            DelegateHelper.Invoke(ref StatusChanged, delegateCall => delegateCall(thisTask, oldStatus, newStatus));
        }

        protected void FireMessageReported(string message)
        {
            DelegateHelper.Invoke(ref MessageReported, delegateCall => delegateCall(thisTask, message));
        }

        /// <summary>
        /// The group must implement IDownloadTaskGroupInternal, otherwise the cast throws.
        /// </summary>
        protected void AddToGroup(IDownloadTaskGroup group)
        {
            ((IDownloadTaskGroupInternal)group).AddTask((IDownloadTask)this);
        }

        /// <summary>
        /// Throws for refused transitions and returns silently otherwise. It changes no state, so
        /// the caller sets the status afterwards. A transition to NotStarted, or from an old status
        /// not listed under the new one, is accepted. For example, Queued to Running passes, while
        /// NotStarted to Running throws.
        /// </summary>
        protected void CheckStatusTransition(DownloadTaskStatus oldStatus, DownloadTaskStatus newStatus)
        {
            switch (newStatus)
            {
                // Queued is refused once a task is running, finished or cancelled. NotStarted to
                // Queued and Queued to Queued pass.
                case DownloadTaskStatus.Queued:
                    switch (oldStatus)
                    {
                        case DownloadTaskStatus.Running:
                            throw new InvalidOperationException(string.Format("Cannot enqueue task '{0}'. The task has started.", Name));

                        case DownloadTaskStatus.Finished:
                        case DownloadTaskStatus.FinishedWithErrors:
                            throw new InvalidOperationException(string.Format("Cannot enqueue task '{0}'. The task has finished.", Name));

                        case DownloadTaskStatus.Cancelled:
                            throw new InvalidOperationException(string.Format("Cannot enqueue task '{0}'. The task has been cancelled.", Name));
                    }
                    break;

                // A NotStarted task cannot run directly. Running to Running passes.
                case DownloadTaskStatus.Running:
                    switch (oldStatus)
                    {
                        case DownloadTaskStatus.NotStarted:
                            throw new InvalidOperationException(string.Format("Cannot execute task '{0}'. The task has not started.", Name));

                        case DownloadTaskStatus.Finished:
                        case DownloadTaskStatus.FinishedWithErrors:
                            throw new InvalidOperationException(string.Format("Cannot execute task '{0}'. The task has finished.", Name));

                        case DownloadTaskStatus.Cancelled:
                            throw new InvalidOperationException(string.Format("Cannot execute task '{0}'. The task has been cancelled.", Name));
                    }
                    break;

                // Cancelling is refused only for a NotStarted task. Cancelling a finished or an
                // already cancelled task passes.
                case DownloadTaskStatus.Cancelled:
                    switch (oldStatus)
                    {
                        case DownloadTaskStatus.NotStarted:
                            throw new InvalidOperationException(string.Format("Cannot cancel task '{0}'. The task has not started.", Name));
                    }
                    break;

                // Finishing requires the task to have been running. Finished to FinishedWithErrors
                // and repeated finishes pass.
                case DownloadTaskStatus.Finished:
                case DownloadTaskStatus.FinishedWithErrors:
                    switch (oldStatus)
                    {
                        case DownloadTaskStatus.NotStarted:
                            throw new InvalidOperationException(string.Format("Cannot finish task '{0}'. The task has not started.", Name));

                        case DownloadTaskStatus.Queued:
                            throw new InvalidOperationException(string.Format("Cannot finish task '{0}'. The task has not been running.", Name));

                        case DownloadTaskStatus.Cancelled:
                            throw new InvalidOperationException(string.Format("Cannot finish task '{0}'. The task has been cancelled.", Name));
                    }
                    break;
            }
        }

        /// <summary>
        /// Identifies the task in the exception messages above.
        /// </summary>
        protected abstract string Name { get; }
    }
}
