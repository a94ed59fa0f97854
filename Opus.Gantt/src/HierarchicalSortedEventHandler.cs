using System;

namespace Opus.Gantt
{
    /// <summary>
    /// Maneja el fin del ordenamiento jerárquico de las tareas.
    /// </summary>
    public delegate void HierarchicalSortedEventHandler(object sender, TasksTreeGrid.HierarchicalSortedEventArgs e);
}
