/*
 * Pairs a required task with an optional continuation for the queue, which runs the continuation
 * after the task.
 */
using System.Threading.Tasks;

namespace TaskQueue
{
	public class QueuedTask
	{
		public Task GetTask()
		{
			return this.task;
		}

		public Task GetContinuation()
		{
			return this.continuation;
		}

		public QueuedTask(Task task, Task continuation)
		{
			// Only the task is guarded, so a null continuation is allowed and means no follow-up
			// work.
			Validation.Guard.AgainstNull(task);
			this.task = task;
			this.continuation = continuation;
		}

		private readonly Task task;

		private readonly Task continuation;
	}
}
