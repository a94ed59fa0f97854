/*
 * Defines the contracts shared by domain entities, all built on an integer Id from IEntityDTO,
 * which IEntity and ITreeEntity extend. It also defines two enums that classify tree rows and
 * resource kinds, each with many alias names.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using JalreRex.Commons;

namespace JalreRex.Domain
{
    #region Interface
    public interface IEntity : IEntityDTO
    {
        string Guid { get; set; } 
        int Version { get; set; }
        string Clave { get; set; }
    }
    public interface IEntityDTO
    {
        int Id { get; set; } 
    }

    public interface ITreeEntity : IEntityDTO
    {
        string Clave { get; set; }
        int Nivel { get; set; }
        int LeftIndex { get; set; }
        int RightIndex { get; set; }
        TipoRenglon Tipo { get; set; }
        ITreeEntity Padre { get; set; }
        int PadreId { get; set; }
        string WorkBreakdownStructure { get; set; }
    }


    public interface IAttachable
    {
        int AttachId { get; set; }
        int TotalAdjuntos { get; set; }        
    }
    #endregion
    #region Helper

    [TypeConverter(typeof(JalreRex.Commons.Localization.LocalizedEnumConverter))]
    public enum TipoRenglon
    {
        /// <summary>
        /// Only three distinct values exist here, 0 to 2, and every later name is an alias of one
        /// of them. For example, Partida equals Group and Tarea equals Leaf, so ToString may print
        /// any of a value's names.
        /// </summary>
        Root, Group, Leaf,
        Raiz = Root, Agrupador = Group, Hoja = Leaf, Item = Leaf,
        Obra = Root, SubTitulo = Group, SubtituloOTitulo = Group, Cuenta = Group, Partida = Group, UnidadDeObra = Group,
        Tarea = Leaf, Concepto = Leaf, Renglon = Leaf, Analizable = Leaf
    }

    [TypeConverter(typeof(JalreRex.Commons.Localization.LocalizedEnumConverter))]
    public enum TipoRecurso
    {
        /// <summary>
        /// Names from Desconocido on are aliases, so Contrato, Servicio and Subcontratos all equal
        /// 5. Ninguno, at 0, is the default value of an unassigned field.
        /// </summary>
        Ninguno = 0,
        Material = 1,
        ManoDeObra = 2,
        Equipo = 3,
        Flete = 4,
        SubContrato = 5,
        Concepto = 6,
        Matriz = 7,
        Avance = 8,
        Generico = 9,
        ServicioSubContratado = 10,
        Indirecto = 11,
        BB = 12,
        Desconocido = Ninguno,
        Mano = ManoDeObra,
        Mano_de_obra = ManoDeObra,
        Empleado = ManoDeObra,
        Maquinaria = Equipo,
        Subcontrato = SubContrato,
        ActividadSubContratada = SubContrato,
        AvanceTarea = Avance,
        Contrato = SubContrato,
        ManoObra = ManoDeObra,
        Subcontratos = SubContrato,
        Servicio = SubContrato,
        Maniobras = Flete
    }
    #endregion
}
