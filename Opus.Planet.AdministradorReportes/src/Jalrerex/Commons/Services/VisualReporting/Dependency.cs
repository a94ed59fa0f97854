/*
 * Plain data holder that links a predecessor id to a successor id, with a time lag and an integer
 * dependency type.
 */
using System;
namespace Jalrerex.Commons.Services.VisualReporting
{
    /// <summary>
    /// Dependecia
    /// </summary>
    public class Dependency
    {
        //predecesor
        public int PredecessorID { get; set; }

        public int SuccessorID { get; set; }

        public TimeSpan Lag { get; set; }

        public int DependencyType { get; set; }

    }
}
