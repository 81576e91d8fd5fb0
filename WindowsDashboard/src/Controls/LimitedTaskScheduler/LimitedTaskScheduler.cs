using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace WindowsDashboard.Controls.LimitedTaskScheduler
{
    /// <summary>
    /// Runs queued tasks on the thread pool with at most MaximumConcurrencyLevel of them running
    /// at the same time; the rest wait in order.
    /// </summary>
    public class LimitedTaskScheduler : TaskScheduler, ILimitedTaskScheduler
    {
        [ThreadStatic]
        private static bool _currentThreadIsProcessingItems;

        private readonly LinkedList<Task> _tasks = new LinkedList<Task>();
        private readonly int _maxDegreeOfParallelism;
        private int _delegatesQueuedOrRunning;

        public LimitedTaskScheduler(int maxDegreeOfParallelism)
        {
            _maxDegreeOfParallelism = maxDegreeOfParallelism;
        }

        public sealed override int MaximumConcurrencyLevel => _maxDegreeOfParallelism;

        protected sealed override void QueueTask(Task task)
        {
            lock (_tasks)
            {
                _tasks.AddLast(task);
                if (_delegatesQueuedOrRunning >= _maxDegreeOfParallelism) return;
                ++_delegatesQueuedOrRunning;
            }
            ThreadPool.UnsafeQueueUserWorkItem(_ => ProcessItems(), null);
        }

        /// <summary>
        /// Each pool worker drains the queue, so no more than the limit of workers ever run.
        /// </summary>
        private void ProcessItems()
        {
            _currentThreadIsProcessingItems = true;
            try
            {
                while (true)
                {
                    Task item;
                    lock (_tasks)
                    {
                        if (_tasks.Count == 0)
                        {
                            --_delegatesQueuedOrRunning;
                            break;
                        }
                        item = _tasks.First.Value;
                        _tasks.RemoveFirst();
                    }
                    TryExecuteTask(item);
                }
            }
            finally
            {
                _currentThreadIsProcessingItems = false;
            }
        }

        /// <summary>
        /// Inline execution is allowed only on a thread already counted against the limit.
        /// </summary>
        protected sealed override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            if (!_currentThreadIsProcessingItems) return false;
            if (taskWasPreviouslyQueued && !TryDequeue(task)) return false;
            return TryExecuteTask(task);
        }

        protected sealed override bool TryDequeue(Task task)
        {
            lock (_tasks) return _tasks.Remove(task);
        }

        protected sealed override IEnumerable<Task> GetScheduledTasks()
        {
            lock (_tasks) return _tasks.ToArray();
        }
    }
}
