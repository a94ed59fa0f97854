using System;
using System.Collections.Generic;


namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain
{
    /// <summary>
    /// Representa un objeto que contiene la programación en el tiempo de una actividad.
    /// </summary>
    public interface IProgramable<TProgramable, TVinculo, TComponenteDeProgramable>
        where TProgramable : class, IProgramable<TProgramable, TVinculo, TComponenteDeProgramable>
        where TVinculo : class, IVinculo<TProgramable, TVinculo, TComponenteDeProgramable>
        where TComponenteDeProgramable : IComponenteDeProgramable
    {
        /// <summary>
        /// Obtiene el id del objeto programable.
        /// </summary>
        int Oid { get; }
        /// <summary>
        /// Obtiene o establece la clave de renglón del objeto programable.
        /// </summary>
        /// <remarks>
        /// La Clave de Renglón es la ruta que permite identificar de manera única
        /// la posición de un renglón en un árbol.
        /// </remarks>
        string ClaveDeRenglon { get; set; }
        /// <summary>
        /// Obtiene o establece si el renglón se ha programado.
        /// </summary>
        /// <remarks>Este valor no es recursivo, es decir, se refiere al estado de programación
        /// del renglón en cuestión.</remarks>
        bool EstaProgramada { get; set; }
        /// <summary>
        /// Obtiene el <see cref="IProgramable{TProgramable,TVinculo,TComponenteDeProgramable}"/> padre.
        /// </summary>
        /// <remarks>
        /// Este renglón padre es el objeto en el árbol que es el antecesor directo
        /// en la jerarquía de obra.
        /// </remarks>
        TProgramable RenglonPadre { get; }
        /// <summary>
        /// Obtiene o establece la Fecha de Inicio del evento programado.
        /// </summary>
        /// <remarks>
        /// La fecha de inicio es la fecha en la que comienza el evento programable.
        /// </remarks>
        DateTime FechaInicio { get; set; }
        /// <summary>
        /// Obtiene o establece la fecha fin del evento programable.
        /// </summary>
        /// <remarks>
        /// La fecha de fin es la fecha en la que termina el evento programable.
        /// </remarks>
        DateTime FechaFin { get; set; }
        /// <summary>
        /// Obtiene o establece la fecha inicio del evento programable.
        /// </summary>
        /// <remarks>
        /// La fecha de inicio programado original es la fecha utilizada como referencia
        /// a la hora en la que se inicia o se aplaza el evento programable.
        /// </remarks>
        DateTime FechaInicioOriginal { get; set; }
        /// <summary>
        /// Obtiene la colección de renglones hijo del objeto programable.
        /// </summary>
        /// <remarks>
        /// Los renglones hijos de un <see cref="IProgramable{TProgramable,TVinculo,TComponenteDeProgramable}"/> prográmable
        /// son aquellos que dependen directamente de este renglón en la jerarquía de obra.
        /// </remarks>
        IList<TProgramable> RenglonesHijos { get; }
        /// <summary>
        /// Obtiene el tipo de la actividad en el programa.
        /// </summary>
        /// <remarks>
        /// Es posible programar eventos adicionales que no se encontraban originalmente programados. A estos
        /// se les conoce como extraordinarios.
        /// </remarks>
        TipoOrigenEnPrograma OrigenEnPrograma { get; }
        /// <summary>
        /// Obtiene la cantidad que abarca el renglón.
        /// </summary>
        decimal Cantidad { get; }
        /// <summary>
        /// Obtiene o establece el PrecioUnitario del renglón.
        /// </summary>
        decimal PrecioUnitario { get; set; }
        /// <summary>
        /// Obtiene o establece la cantidad que se planea programar el renglón.
        /// </summary>
        /// <remarks>
        /// Esta cantidad proviene directa o indirectamente del usuario.
        /// </remarks>
        decimal CantidadProgramada { get; set; }
        /// <summary>
        /// Obtiene o establece el total de la cantidad programada.
        /// </summary>
        decimal TotalProgramado { get; set; }
        /// <summary>
        /// Obtiene o establece la cantidad programada anterior.
        /// </summary>
        /// <remarks>
        /// Esta cantidad es utilizada en caso de que el usuario decida cancelar los cambios
        /// realizados a la cantidad programada.
        /// </remarks>
        decimal CantidadProgramadaAnterior { get; set; }
        /// <summary>
        /// Obtiene o establece si las cantidades a programar de la actividad han sido distribuidas.
        /// <remarks>
        /// Si las cantidades de la actividad han sido distribuidas, entonces existen
        /// distribuciones que determinan a su vez la cantidad a programar diaria. En caso contrario, la
        /// cantidad diaria se calcula a partir de componentes que definen un rendimiento.
        /// </remarks>
        /// </summary>
        bool CantidadesDistribuidas { get; set; }
        /// <summary>
        /// Obtiene o establece las unidades ejecutoras del renglón.
        /// </summary>
        decimal UEjecutoras { get; set; }
        /// <summary>
        /// Obtiene la cantidad de días calendario que dura el renglón.
        /// </summary>
        decimal DiasCalendario { get; set; }
        /// <summary>
        /// Obtiene la cantidad de días trabajables que dura el renglón.
        /// </summary>
        /// <remarks>
        /// Esta cantidad es proporcionada por el calendario.
        /// </remarks>
        decimal DiasTrabajables { get; set; }
        /// <summary>
        /// Obtiene o establece el valor de esfuerzo calculado a partir 
        /// de la cantidad programada y los componentes de la misma.
        /// </summary>
        double Esfuerzo { get; set; }
        /// <summary>
        /// Obtiene o establece las interrupciones que generaron la programación de este evento.
        /// </summary>
        IDictionary<double, double> Interrupciones { get; set; }
        /// <summary>
        /// Obtiene o establece las interrupciones en formato DateTime. Esta propiedad es
        /// útil para programar días reales, dado que cada valor llave representa el instante en el que
        /// se ha iniciado un periodo de suspensión, y el valor representa el fin de la suspensión.
        /// </summary>
        IDictionary<DateTime, DateTime> InterrupcionesFechas { get; set; }
        /// <summary>
        /// Obtiene o establece si el objeto programable ha sido modificado a mano (ediciones
        /// en el grid de distribución).
        /// </summary>
        /// <remarks>
        /// En caso de que este miembro se settee en verdadero, su información no puede ser
        /// sobreescrita por la recursión de programa, debido a su naturaleza invariable.
        /// </remarks>
        bool DistribucionesEditadas { get; set; }
        /// <summary>
        /// Obtiene la entidad que determina el tipo de renglón de programa.
        /// </summary>
        TipoRenglonPrograma TipoRenglonPrograma { get; }
        /// <summary>
        /// Obtiene o establece la distribución de de las cantidades programadas por día.
        /// </summary>
        /// <remarks>
        /// Esta distribución de datos refleja el día en el que el evento programable tendrá actividad en el
        /// programa.
        /// </remarks>
        IDictionary<DateTime, decimal> CantidadesPorDia { get; set; }
        /// <summary>
        /// Obtiene la distribución de la cantidad programada en el renglón por día.
        /// </summary>
        IDictionary<DateTime, decimal> DistribucionDiaria { get; }
        /// <summary>
        /// Obtiene o establece la distribución semanal de la cantidad programada en el renglón.
        /// </summary>
        IDictionary<DateTime, decimal> DistribucionSemanal { get; set; }
        /// <summary>
        /// Obtiene o establece la distribución quincenal de la cantidad programada en el renglón.
        /// </summary>
        IDictionary<DateTime, decimal> DistribucionQuincenal { get; set; }
        /// <summary>
        /// Obtiene o establece la distribución mensual de la cantidad programada en el renglón.
        /// </summary>
        IDictionary<DateTime, decimal> DistribucionMensual { get; set; }
        /// <summary>
        /// Obtiene los vínculos del renglón cuando éste
        /// es una predecesora en otro.
        /// </summary>
        /// <remarks>
        /// La lógica de programa tiene relaciones de precedencia y parentisco. En este caso, los
        /// vínculos de predecesora dictan el comportamiento de intercambio de información
        /// entre dos renglones a la hora de programar cuando éste objeto programable es el renglón predecesor.
        /// </remarks>
        IList<TVinculo> VinculosPredecesoras { get; }
        /// <summary>
        /// Obtiene los vínculos del renglón cuando éste
        /// es una sucesora en otro.
        /// </summary>
        /// <remarks>
        /// La lógica de programa tiene relaciones de precedencia y parentisco. En este caso, los
        /// vínculos de sucesora dictan el comportamiento de intercambio de información
        /// entre dos renglones a la hora de programar cuando éste objeto programable es el renglón sucesora.
        /// </remarks>
        IList<TVinculo> VinculosSucesoras { get; }
        /// <summary>
        /// Agrega una referencia a la colección de sucesoras del renglón programable.
        /// </summary>
        void AddSucesora(TVinculo vinculo);
        /// <summary>
        /// Agrega una relación a la colección de referencias a predecesoras del renglón programable.
        /// </summary>
        void AddPredecesora(TVinculo vinculo);
        /// <summary>
        /// Regresa una colección de componentes que definen el rendimiento de la actividad.
        /// </summary>
        IList<TComponenteDeProgramable> ObtieneComponentesQueDefinenRendimiento();
        /// <summary>
        /// Obtiene el rendimiento del renglón.
        /// </summary>
        decimal Rendimiento { get; }
        /// <summary>
        /// Obtiene o establece la cantidad de trabajo restante en el renglón con respecto a lo programado.
        /// </summary>
        decimal Remanente { get; set; }
        /// <summary>
        /// Obtiene o establece la WBS del renglón. La representació numérica de la clave de renglón
        /// en caso de que el programa esté ordenado.
        /// </summary>
        string WBS { get; set; }
        /// <summary>
        /// Obtiene o establece si el renglón a programar debe de aplicar el rendimiento
        /// para su duración.
        /// </summary>
        /// <remarks>
        /// Este flag aplica para los renglones que tienen cantidades distribuidas y no están siendo
        /// modificados por el usuario mediante el grid de distribuciones. En este caso el
        /// algoritmo de programa genera la distribución en base a su rendimiento.
        /// </remarks>
        bool ProgramaSegunRendimiento { get; set; }
    }
}
