using System;

using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace FentaNex.Sys
{
    public class TaskUtils
    {

        /// <summary>
        /// Runs the function on a new task, continuations do not capture the current context.
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="funAsyncAction"></param>
        /// <returns></returns>
        public static ConfiguredTaskAwaitable<TResult> AsyncMT<TResult>(Func<TResult> funAsyncAction)
        {
            // RunContinuationsAsynchronously stops awaiting code from running inline on the thread
            // that completes this task.
            Task<TResult> task = new Task<TResult>(funAsyncAction, TaskCreationOptions.RunContinuationsAsynchronously);
            task.Start();
            // ConfigureAwait(false) means code after an await of this result does not go back to
            // the caller's synchronization context.
            return task.ConfigureAwait(false);
        }

        /// <summary>
        /// Reccomended usage:
        /// public async Task<string> ZuctiniskoidPlyn1()
        /// {
        ///     Task<string> taskST = ST_Task();
        ///     // No computation here, the result <= taskST has been already computated by the time it arrives here
        ///     return await MT_Task(taskST);
        /// }
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="taskST"></param>
        /// <returns></returns>
        public static ConfiguredTaskAwaitable<TResult> AsyncMT<TResult>(Task<TResult> taskST)
        {
            // The wrapped task is waited on from a pool thread, so a blocking wait does not hold
            // the caller's thread.
            return AsyncMT<TResult>(() => Await(taskST));
        }


        /// <summary>
        /// Reccomended usage: 
        /// public async Task<string> ZuctiniskoidPlyn1()
        /// {
        ///     Task<string> taskST = ST_Task();
        ///     // No computation here, the result <= taskST has been already computated by the time it arrives here
        ///     return await MT_Task(taskST);
        /// }
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="funAsyncAction"></param>
        /// <returns></returns>
        public static Task<TResult> AsyncST<TResult>(Func<TResult> funAsyncAction)
        {
            // Created and started explicitly on the default scheduler, so the work always runs on
            // a new task rather than inline.
            Task<TResult> task = new Task<TResult>(funAsyncAction);
            task.Start();
            return task;
        }


        /// <summary>
        /// Same pattern as AsyncST with action, not function.
        /// </summary>
        /// <param name="funAsyncAction"></param>
        /// <returns></returns>
        public static Task AsyncST(Action funAsyncAction)
        {
            Task task = new Task(funAsyncAction);
            task.Start();
            return task;
        }


        /// <summary>
        /// http://msdn.microsoft.com/en-us/magazine/dn520259.aspx
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="awaitableFunction"></param>
        /// <returns></returns>
        public static T Await<T>(ConfiguredTaskAwaitable<T> awaitableFunction)
        {
            ConfiguredTaskAwaitable<T> awaitable = awaitableFunction;

            // Blocks until the result is ready; GetResult rethrows the original exception rather
            // than an AggregateException.
            return awaitable.GetAwaiter().GetResult();
        }


        private static T Await<T>(Task<T> task)
        {
            // Wait and Result throw AggregateException if the task faulted, unlike the public
            // overload above.
            task.Wait();
            return task.Result;
        }


    } // End Class TaskUtils
} // End Namespace FentaNex.Sys
