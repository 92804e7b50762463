/*
 * Starts a task without awaiting it, attaching a continuation that does nothing.
 */
using System.Threading.Tasks;

internal static class TaskExtensions
{
    public static void FireAndForget(this Task task)
    {
        task.ContinueWith(IgnoreCompletion);
    }

    internal static void IgnoreCompletion(Task task)
    {
    }
}
