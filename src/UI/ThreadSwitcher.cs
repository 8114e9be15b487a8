/*
 * Awaitable structs that move the rest of an async method onto a control's UI thread or onto the
 * thread pool. Each continues inline when it is already in the right place. Otherwise the
 * foreground switcher posts the continuation through BeginInvoke, and the background one queues it
 * as a work item.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LanneNia.UI
{
    internal struct ControlThreadSwitcher(Control control) : INotifyCompletion
    {
        private Control control = control;
        public ControlThreadSwitcher GetAwaiter() => this;

        public bool IsCompleted => !control.InvokeRequired;

        public void GetResult() { }

        public void OnCompleted(Action continuation) => control.BeginInvoke(continuation);
    }

    internal struct ThreadPoolThreadSwitcher : INotifyCompletion
    {
        public ThreadPoolThreadSwitcher GetAwaiter() => this;

        /// <summary>
        /// Having no synchronization context counts as already being in the background, so no
        /// switch is made.
        /// </summary>
        public bool IsCompleted => SynchronizationContext.Current is null;

        public void GetResult() { }

        public void OnCompleted(Action continuation) => ThreadPool.QueueUserWorkItem(_ => continuation());
    }

    internal class ThreadSwitcher
    {
        public static ControlThreadSwitcher ResumeForegroundAsync(Control control) => new(control);
        public static ThreadPoolThreadSwitcher ResumeBackgroundAsync() => new();
    }
}
