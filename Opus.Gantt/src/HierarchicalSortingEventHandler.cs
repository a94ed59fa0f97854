using System;

namespace Opus.Gantt
{
    /// <summary>
    /// Maneja el inicio del ordenamiento jerárquico de las tareas.
    /// </summary>
    public delegate void HierarchicalSortingEventHandler(object sender, TasksTreeGrid.HierarchicalSortingEventArgs e);
}
