/*
 * Runs queued tasks on Revit's external-event callback so the work executes when Revit invokes the
 * handler, not on the thread that queued it. RunTask enqueues a task with an optional
 * continuation, raises the external event and sends a change notification. Revit later calls
 * Execute, which drains the queue in order and sends the notification again once the queue is
 * empty.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.Revit.UI;
using TaskRunners;
using TaskQueue;

namespace ExternalEvents
{
	public class TaskEventHandler : ITaskRunner, IExternalEventHandler
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public TaskEventHandler()
		{
			this.taskQueue = new ConcurrentQueue<QueuedTask>();
			this.externalEvent = ExternalEvent.Create(this);
		}

		public bool Busy
		{
			get
			{
				return !this.taskQueue.IsEmpty;
			}
		}

		public void Execute(UIApplication app)
		{
			QueuedTask queuedTask;
			// Drains every entry queued before or during this pass, so one Raise can serve several
			// RunTask calls.
			while (this.taskQueue.TryDequeue(out queuedTask))
			{
				try
				{
					Task task = queuedTask.GetTask();
					if (task == null)
					{
						continue;
					}
					task.RunSynchronously();
				}
				finally
				{
					// Runs in finally, so the continuation starts even when its task was skipped
					// or threw; an exception still leaves Execute and keeps later entries in the
					// queue.
					Task continuation = queuedTask.GetContinuation();
					if (continuation != null)
					{
						continuation.Start();
					}
				}
			}
			this.OnPropertyChanged(EncodedStrings.StringTable.Get(227856));
		}

		public string GetName()
		{
			return EncodedStrings.StringTable.Get(227868);
		}

		public void RunTask(Task task, Task continuation = null)
		{
			QueuedTask queuedTask = new QueuedTask(task, continuation);
			// A new QueuedTask is created on every call, so this check compares it with entries
			// already waiting in the queue.
			if (this.taskQueue.Contains(queuedTask))
			{
				return;
			}
			this.taskQueue.Enqueue(queuedTask);
			this.externalEvent.Raise();
			this.OnPropertyChanged(EncodedStrings.StringTable.Get(227856));
		}

		protected virtual void OnPropertyChanged(string propertyName = null)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged == null)
			{
				return;
			}
			propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private readonly ExternalEvent externalEvent;

		private readonly ConcurrentQueue<QueuedTask> taskQueue;
	}
}
