/*
 * Report row for a resource with its unit, planning cost, family grouping, quantity and total;
 * rows can nest other rows as components.
 */
using System;
using System.Collections.Generic;
using JalreRex.Domain;

namespace Opus.Control.Domain.Recursos.Reportes;

public class VistaReporteRecurso : Entity
{
    public VistaReporteRecurso()
    {
    }

    public string? ClaveUnidad { get; set; }
    public decimal CostoPlaneacion { get; set; }
    public DateTime Actualizacion { get; set; }
    public string? Familia { get; set; }
    public string? SubFamilia { get; set; }
    /// <summary>
    /// Same type as the parent row, so component rows form a tree of any depth.
    /// </summary>
    public List<VistaReporteRecurso>? Componentes { get; set; }
    public decimal Cantidad { get; set; }
    public decimal Total { get; set; }
    public string? Composicion { get; set; }
}
