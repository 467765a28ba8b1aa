using System.Threading.Tasks;

namespace TaskRunners
{
    public interface ITaskRunner
    {
        bool Busy { get; }
        /// <summary>
        /// The previous task is optional and defaults to null.
        /// </summary>
        void RunTask(Task newTask, Task prevTask = null);
    }
}
