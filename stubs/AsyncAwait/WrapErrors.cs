// Stand-in for the async helper WrapErrors: a task's exception is logged instead of lost.
using System.Threading.Tasks;
using UnityEngine;

public static class TaskErrorExtensions
{
    public static void WrapErrors(this Task task)
    {
        task.ContinueWith(t => Debug.LogException(t.Exception.GetBaseException()),
            TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
    }
}
