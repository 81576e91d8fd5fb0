/*
 * Work receives a result-reporting Action<object>, such as CallBack.
 */
using System;

namespace WindowsDashboard.Controls.ThreadQueue.Models
{
    public interface IThreadQueueItem
    {
        Action<Action<object>> Work { get; set; }

        Action<object> CallBack { get; set; }
    }
}
