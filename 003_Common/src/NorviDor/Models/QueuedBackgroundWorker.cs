/*
 * Runs work items one after another on BackgroundWorker threads, using a caller-owned Queue as the
 * shared schedule. QueueWorkItem wraps the work and completion callbacks in a new worker, enqueues
 * it, and starts it only if nothing else is queued. Each worker's completion handler reports its
 * result, removes itself from the head and starts the next item. The queue is read and changed
 * without locking, both from the caller and from the completion handler.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;

namespace NorviDor.Models
{
   public static class QueuedBackgroundWorker
    {
        public static void QueueWorkItem<Tin, Tout>(Queue<QueueItem<Tin>> queue,
           Tin inputArgument, Func<DoWorkArgument<Tin>, Tout> doWork, Action<WorkerResult<Tout>> workerCompleted)
        {
            if (queue == null)
            {
                throw new ArgumentNullException("queue");
            }
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = false;
            backgroundWorker.WorkerSupportsCancellation = false;

            backgroundWorker.DoWork += (sender, args) =>
            {
                if (doWork != null)
                {
                    args.Result = doWork(new DoWorkArgument<Tin>((Tin)args.Argument));
                }
            };

            backgroundWorker.RunWorkerCompleted += (sender, args) =>
            {
                if (workerCompleted != null)
                {
                    // If the work threw, the result is default(Tout) and the exception is handed
                    // to the callback instead of being rethrown.
                    workerCompleted(new WorkerResult<Tout>(args.Error == null ? (Tout)args.Result : default(Tout), args.Error));
                }
                // The finished worker is always the head, since only the head item is ever
                // started.
                queue.Dequeue();
                if (queue.Count > 0)
                {
                    var nextQueueItem = queue.Peek();
                    nextQueueItem.BackgroundWorker.RunWorkerAsync(nextQueueItem.Argument);
                }
            };

            queue.Enqueue(new QueueItem<Tin>(backgroundWorker, inputArgument));
            // A count of 1 means nothing else is running, so this item starts now; otherwise it
            // waits until the items ahead of it finish.
            if (queue.Count == 1)
            {
                var nextQueueItem = queue.Peek();
                nextQueueItem.BackgroundWorker.RunWorkerAsync(nextQueueItem.Argument);
            }
        }
    }

    public class DoWorkArgument<T>
    {
        public T Argument { get; private set; }

        public DoWorkArgument(T argument)
        {
            Argument = argument;
        }
    }

    public class WorkerResult<T>
    {
        public T Result { get; private set; }

        public System.Exception Error { get; private set; }

        public WorkerResult(T result, Exception error)
        {
            Result = result;
            Error = error;
        }
    }

    public class QueueItem<T>
    {
        public T Argument { get; private set; }

        public BackgroundWorker BackgroundWorker { get; private set; }

        public QueueItem(BackgroundWorker backgroundWorker, T argument)
        {
            BackgroundWorker = backgroundWorker;
            Argument = argument;
        }
    }
}
