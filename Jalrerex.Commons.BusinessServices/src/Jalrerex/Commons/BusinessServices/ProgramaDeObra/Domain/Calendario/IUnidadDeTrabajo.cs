/*
 * Declares the shared base of work days and date ranges, along with an enum of schedule kinds.
 */
using System;
using System.Collections.Generic;

namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario
{
    public interface IUnidadDeTrabajo
    {
        /// <summary>
        /// As a set, it keeps each identical start-end pair only once.
        /// </summary>
        ISet<(DateTime inicio, DateTime fin)> HorariosDeTrabajo {get; set;}
    }

    public enum TipoDeHorario
    {
        Trabajable = 1,
        NoTrabajable = 2,
        MedioTrabajable = 3,
        Personalizado = 4
    }
}
