/*
 * Exposes a list of object-returning tasks, an Add that takes a Func<object>, and a ResetQueue
 * method.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prisarex.Controllers;
using WindowsDashboard.Controls.ThreadQueue.Models;

namespace WindowsDashboard.Controls.ThreadQueue.Controllers
{
    public interface IThreadQueueManager
    {
        IList<Task<object>> Queue { get; }

        void Add(Func<object> item);

        void ResetQueue();
    }
}
