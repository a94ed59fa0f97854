using System;
using System.Collections.Generic;
using Opus.Control.Aplicacion.Services.ExplosionDeRecursos.Interfaces;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    /// <summary>
    /// Adds each basic resource reached by the explosion into the line kept under its id: the
    /// quantity in the price unit, the quantity through matrices and the amount times fsi. A new
    /// line takes its resource's key, description, unit and family.
    /// </summary>
    public class AcumuladorDeRecursos<TRecurso> : IAcumuladorDeRecursos<TRecurso> where TRecurso : RecursoAnalizado
    {
        public void Acumular(Recurso recurso, decimal cantidadEnPrecioUnitario, decimal cantidad, decimal cantidadAcumuladaEnMatrices, decimal cantidadEnAgrupadores, decimal precioUnitario, decimal montoTotal, Dictionary<int, TRecurso> recursosAnalizados, decimal fsi)
        {
            TRecurso analizado;
            if (!recursosAnalizados.TryGetValue(recurso.Id, out analizado))
            {
                analizado = Activator.CreateInstance<TRecurso>();
                analizado.Id = recurso.Id;
                analizado.Recurso = recurso;
                analizado.Clave = recurso.Clave;
                analizado.Descripcion = recurso.Descripcion;
                analizado.TipoRecurso = recurso.TipoRecurso;
                analizado.Unidad = recurso.UnidadMedida;
                analizado.Familia = recurso.Familia;
                analizado.CostoUnitario = precioUnitario;
                recursosAnalizados.Add(recurso.Id, analizado);
            }

            analizado.Cantidad += cantidadEnPrecioUnitario;
            analizado.CantidadEnMatriz += cantidadAcumuladaEnMatrices;
            analizado.Total += cantidadEnPrecioUnitario * precioUnitario * fsi;
        }
    }
}
