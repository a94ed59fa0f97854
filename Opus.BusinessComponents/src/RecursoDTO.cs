/*
 * Carries a project or proposal id, a list of resource ids and two flags about replacing existing
 * resources. The id is fixed by the constructor. The id list can only be set through the SetIds
 * overloads, each of which builds a new list on every call, so Recursos stays null until one of
 * them runs.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Opus.BusinessComponents
{
    [Serializable]
    public class RecursoDTO
    {
        #region Fields

        private int proyectoPropuestaId;
        private IList<int> recursos;
        private bool reemplazarRecursos;
        private bool recursosConfirmados;

        #endregion Fields

        #region Propiedades

        public int ProyectoPropuestaId
        {
            get => proyectoPropuestaId;
            private set => proyectoPropuestaId = value;
        }

        public IList<int> Recursos
        {
            get => recursos;
            private set => recursos = value;
        }

        public bool ReemplazarRecursosExistentes
        {
            get => reemplazarRecursos;
            set => reemplazarRecursos = value;
        }

        public bool ConfirmarReemplazoDeRecursos
        {
            get => recursosConfirmados;
            set => recursosConfirmados = value;
        }

        #endregion Propiedades

        #region Constructors

        public RecursoDTO(int proyectoPropuestaId)
        {
            this.proyectoPropuestaId = proyectoPropuestaId;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Reads the first column of each row as an int, so that value must be a boxed int or the
        /// cast throws. The list's capacity is set to the row count.
        /// </summary>
        public void SetIds(DataRowView[] rows)
        {
            recursos = new List<int>(rows.Length);
            foreach (var row in rows)
                recursos.Add((int)row[0]);
        }

        /// <summary>
        /// Copies the sequence into a new list, so later changes to the source do not reach
        /// Recursos.
        /// </summary>
        public void SetIds(IEnumerable<int> rows)
        {
            recursos = new List<int>(rows);
        }
        #endregion Methods
    }
}
