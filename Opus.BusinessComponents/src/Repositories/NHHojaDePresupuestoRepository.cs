using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.ProgramaDeObra;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Repositories;

namespace Opus.BusinessComponents.Repositories
{
    /// <summary>
    /// The budget sheet of a project session and its tree of rows. A row's Indice is its place in the
    /// sheet read top to bottom (a group, then its rows, then the next group), so inserting or removing
    /// rows renumbers the rows after them.
    /// </summary>
    public class NHHojaDePresupuestoRepository : NHBaseRepository, IHojaDePresupuestoRepository
    {
        public NHHojaDePresupuestoRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        public HojaDePresupuesto ObtenerHojaDePresupuesto()
        {
            return Session.Query<HojaDePresupuesto>().FirstOrDefault();
        }

        public IList<RenglonDePresupuesto> ObtenerAgrupadoresDePrimerNivel(int hojaDePresupuestoOid)
        {
            return Session.Query<RenglonDePresupuesto>()
                .Where(r => r.HojaDePresupuesto.Oid == hojaDePresupuestoOid && r.Tipo == TipoDeRenglonPresupuesto.Agrupador && r.Nivel == 0)
                .OrderBy(r => r.Indice).ToList();
        }

        public void GuardarRenglon(RenglonDePresupuesto renglon, bool sinGuardarMatriz)
        {
            if (sinGuardarMatriz || renglon.Concepto == null)
                GuardarEntidad(renglon);
            else
                GuardarEntidades(new object[] { renglon.Concepto, renglon });
        }

        public void GuardarRenglones(RenglonDePresupuesto[] renglones)
        {
            GuardarEntidades(renglones);
        }

        /// <summary>
        /// The new row goes right after the reference row and everything under it, whether it is the
        /// reference's last child or its next sibling; the rows below move down one place.
        /// </summary>
        public void InsertaRenglon(RenglonDePresupuesto renglon, int oidRenglonReferencia, bool esHijo, out IList<RenglonDePresupuesto> updatedRows)
        {
            var referencia = Session.Get<RenglonDePresupuesto>(oidRenglonReferencia);
            var renglones = RenglonesDeLaHoja(referencia.HojaDePresupuesto);
            var subarbol = Descendientes(referencia, renglones);
            var indice = (subarbol.Count > 0 ? subarbol.Max(r => r.Indice) : referencia.Indice) + 1;

            updatedRows = renglones.Where(r => r.Indice >= indice).ToList();
            foreach (var siguiente in updatedRows)
                siguiente.Indice++;

            renglon.Indice = indice;
            renglon.HojaDePresupuesto = referencia.HojaDePresupuesto;
            GuardarEntidades(new[] { renglon }.Concat(updatedRows).ToList());
        }

        /// <summary>
        /// Removes the rows with every row under them; the rows below close the gap.
        /// </summary>
        public void EliminarRenglones(RenglonDePresupuesto[] renglones, out IList<RenglonDePresupuesto> updatedRows)
        {
            updatedRows = new List<RenglonDePresupuesto>();
            if (renglones.Length == 0)
                return;

            var hoja = RenglonesDeLaHoja(renglones[0].HojaDePresupuesto);
            var eliminados = new HashSet<RenglonDePresupuesto>(renglones.SelectMany(r => new[] { r }.Concat(Descendientes(r, hoja))));

            using (var transaccion = Session.BeginTransaction())
            {
                foreach (var renglon in eliminados)
                    Session.Delete(renglon);

                var indice = 0;
                foreach (var renglon in hoja.Where(r => !eliminados.Contains(r)))
                {
                    indice++;
                    if (renglon.Indice == indice)
                        continue;
                    renglon.Indice = indice;
                    Session.SaveOrUpdate(renglon);
                    updatedRows.Add(renglon);
                }
                transaccion.Commit();
            }
        }

        public void EliminarRenglones(int[] renglonesId, out IList<RenglonDePresupuesto> updatedRows)
        {
            EliminarRenglones(renglonesId.Select(ObtenerRenglonDePresupuestoPorId).Where(r => r != null).ToArray(), out updatedRows);
        }

        public IList<RenglonDePresupuesto> ObtenerConceptosDelAgrupador(int oidRenglonPadre)
        {
            return Session.Query<RenglonDePresupuesto>()
                .Where(r => r.RenglonPadre.Oid == oidRenglonPadre && r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario)
                .OrderBy(r => r.Indice).ToList();
        }

        public IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuesto()
        {
            return Session.Query<RenglonDePresupuesto>().OrderBy(r => r.Indice).ToList();
        }

        public IList<RenglonDePresupuesto> ObtenerRenglonesPorAgrupador(RenglonDePresupuesto agrupador)
        {
            return Descendientes(agrupador, RenglonesDeLaHoja(agrupador.HojaDePresupuesto));
        }

        public RenglonDePresupuesto ObtenerRenglonDePresupuestoPorId(int oid)
        {
            return Session.Get<RenglonDePresupuesto>(oid);
        }

        public IList<RenglonDePresupuesto> ObtenerRenglonesPorTipo(TipoDeRenglonPresupuesto tipo)
        {
            return Session.Query<RenglonDePresupuesto>().Where(r => r.Tipo == tipo).OrderBy(r => r.Indice).ToList();
        }

        public IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuestoPorMatriz(RecursoConcepto matriz, HojaDePresupuesto hojaPresupuesto)
        {
            return Session.Query<RenglonDePresupuesto>()
                .Where(r => r.Concepto == matriz && r.HojaDePresupuesto == hojaPresupuesto)
                .OrderBy(r => r.Indice).ToList();
        }

        /// <summary>
        /// From the row's parent up to the top of the tree.
        /// </summary>
        public IList<RenglonDePresupuesto> ObtenerJerarquiaSuperior(RenglonDePresupuesto destino)
        {
            var jerarquia = new List<RenglonDePresupuesto>();
            for (var padre = destino.RenglonPadre; padre != null; padre = padre.RenglonPadre)
                jerarquia.Add(padre);
            return jerarquia;
        }

        public IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuestoHijos(RenglonDePresupuesto renglonPadre)
        {
            return Session.Query<RenglonDePresupuesto>().Where(r => r.RenglonPadre == renglonPadre).OrderBy(r => r.Indice).ToList();
        }

        public IList<RenglonDePresupuesto> ObtenerActividadesPredecesoras(RenglonDePresupuesto renglon)
        {
            return Session.Query<Vinculo>().Where(v => v.RenglonFin == renglon).Select(v => v.RenglonInicio).ToList();
        }

        public IList<RenglonDePresupuesto> ObtenerActividadesSucesoras(RenglonDePresupuesto renglon)
        {
            return Session.Query<Vinculo>().Where(v => v.RenglonInicio == renglon).Select(v => v.RenglonFin).ToList();
        }

        public IList<RenglonDePresupuesto> ObtenerRenglonesPorNivel(int nivel)
        {
            return Session.Query<RenglonDePresupuesto>().Where(r => r.Nivel == nivel).OrderBy(r => r.Indice).ToList();
        }

        /// <summary>
        /// The grouping rows of the sheet down to the given level (every level when maxNivel is 0),
        /// in sheet order.
        /// </summary>
        public IList<RenglonDePresupuesto> ObtenerAgrupadoresPorNivel(string projectSessionId, int maxNivel)
        {
            return Session.Query<RenglonDePresupuesto>()
                .Where(r => r.Tipo == TipoDeRenglonPresupuesto.Agrupador && (maxNivel == 0 || r.Nivel <= maxNivel))
                .OrderBy(r => r.Indice).ToList();
        }

        /// <summary>
        /// The rows down to the given level, and among them the grouping rows that hold concepts
        /// (only out-of-catalogue concepts when soloConceptosFueraDeCatalogo) with those concepts.
        /// </summary>
        public (IList<RenglonDePresupuesto> renglonesCompletos, IList<RenglonDePresupuesto> renglonesDeConceptos) ObtenerAgrupadoresConceptosFueraDeCatalogoPorNivel(string projectSessionId, int maxNivel, bool soloConceptosFueraDeCatalogo)
        {
            var renglones = ObtenerRenglonesDePresupuesto();
            var conceptos = renglones.Where(r => r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario
                                                 && (!soloConceptosFueraDeCatalogo || r.Origen == OrigenRenglon.FueraDeCatalogo)).ToList();
            var conAgrupadores = new HashSet<RenglonDePresupuesto>(conceptos);
            foreach (var concepto in conceptos)
            {
                foreach (var agrupador in concepto.ObtenerAgrupadoresDeSuLinea())
                {
                    conAgrupadores.Add(agrupador);
                }
            }
            var completos = renglones.Where(r => maxNivel == 0 || r.Nivel <= maxNivel).ToList();
            return (completos, renglones.Where(conAgrupadores.Contains).ToList());
        }

        /// <summary>
        /// Numbers the rows by their place in the tree, into WBS: "2.3" is the third row under the
        /// second root row; the rows under a concept (its breakdown) take brackets, "2.3.[1]".
        /// </summary>
        public static void AssignNumeroPorPosicion(string projectSessionId, IList<RenglonDePresupuesto> agrupadores, IList<RenglonDePresupuesto> renglones)
        {
            var hijosPorPadre = new Dictionary<RenglonDePresupuesto, int>();
            var raices = 0;
            foreach (var renglon in agrupadores.Union(renglones).OrderBy(r => r.Indice))
            {
                var padre = renglon.RenglonPadre;
                if (padre == null)
                {
                    renglon.WBS = (++raices).ToString();
                    continue;
                }
                hijosPorPadre.TryGetValue(padre, out int numero);
                hijosPorPadre[padre] = ++numero;
                renglon.WBS = padre.WBS + "." + (padre.Agrupador ? numero.ToString() : "[" + numero + "]");
            }
        }

        public IList<RenglonDePresupuesto> ObtenerRenglonesPorOids(string projectSessionId, IList<int> oids)
        {
            var buscados = new HashSet<int>(oids);
            return ObtenerRenglonesDePresupuesto().Where(r => buscados.Contains(r.Oid)).ToList();
        }

        /// <summary>
        /// The amounts of the first-level groups and rows, as the sheet totals them.
        /// </summary>
        public decimal ObtenerTotalDePresupuesto()
        {
            return Session.Query<RenglonDePresupuesto>()
                .Where(r => r.Nivel == 0 && (r.Tipo == TipoDeRenglonPresupuesto.Agrupador || r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario))
                .ToList().Sum(r => r.Total);
        }

        public void ActualizaRequiereRecalculo(bool activar)
        {
            var hoja = ObtenerHojaDePresupuesto();
            hoja.RequiereRecalculo = activar;
            GuardarEntidad(hoja);
        }

        /// <summary>
        /// The scheduled amounts of the first-level groups and rows, as the sheet totals them.
        /// </summary>
        public decimal ObtenerTotalDePresupuestoProgramado()
        {
            return Session.Query<RenglonDePresupuesto>()
                .Where(r => r.Nivel == 0 && (r.Tipo == TipoDeRenglonPresupuesto.Agrupador || r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario))
                .ToList().Sum(r => r.TotalProgramado);
        }

        /// <summary>
        /// The sheet's rows as the report pickers list them, in sheet order.
        /// </summary>
        public IList<RenglonDePresupuestoViewReport> ObtenerRenglonesDePresupuestoViewReport()
        {
            return Session.Query<RenglonDePresupuestoViewReport>().OrderBy(r => r.Indice).ToList();
        }

        /// <summary>
        /// The out-of-catalogue concepts as the report pickers list them; unless soloConceptos,
        /// with the grouping rows of their line, so the WBS can be built.
        /// </summary>
        public IList<RenglonDePresupuestoViewReport> ObtenerConceptosFueraDeCatalogoViewReport(bool soloConceptos)
        {
            var renglones = ObtenerRenglonesDePresupuestoViewReport();
            var elegidos = new HashSet<RenglonDePresupuestoViewReport>(renglones.Where(r => r.Origen == OrigenRenglon.FueraDeCatalogo && r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario));
            if (!soloConceptos)
            {
                foreach (var concepto in elegidos.ToList())
                {
                    for (var padre = concepto.RenglonPadre; padre != null; padre = padre.RenglonPadre)
                        elegidos.Add(padre);
                }
            }
            return renglones.Where(elegidos.Contains).ToList();
        }

        public RenglonDePresupuestoVista ObtenerRenglonDePresupuestoVistaPorId(int oid)
        {
            return Session.Get<RenglonDePresupuestoVista>(oid);
        }

        public IList<RenglonDePresupuestoVista> ObtenerRenglonesDePresupuestoVista(HojaDePresupuesto hojaDePresupuesto)
        {
            var oids = new HashSet<int>(RenglonesDeLaHoja(hojaDePresupuesto).Select(r => r.Oid));
            return Session.Query<RenglonDePresupuestoVista>().ToList().Where(v => oids.Contains(v.Oid)).ToList();
        }

        /// <summary>
        /// Every row of the sheet in sheet order; their overheads load with them in the session.
        /// </summary>
        public IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuestoConSobrecostos()
        {
            return ObtenerRenglonesDePresupuesto();
        }

        public IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuestoConSobrecostosPorId(int[] oids)
        {
            return ObtenerRenglonesPorOids(ProjectId, oids);
        }

        /// <summary>
        /// The distinct values the rows hold in the named characteristic (Caracteristica1..3),
        /// in order, blanks left out.
        /// </summary>
        public IList<string> ObtenerCaracteristicas(string caracteristica)
        {
            var propiedad = typeof(RenglonDePresupuesto).GetProperty(caracteristica);
            return ObtenerRenglonesDePresupuesto().Select(r => (string)propiedad.GetValue(r, null))
                .Where(v => !string.IsNullOrEmpty(v)).Distinct().OrderBy(v => v).ToList();
        }

        /// <summary>
        /// The rows with those ids; with soloFueraDeCatalogo, the concepts among them only where
        /// they are out of the catalogue.
        /// </summary>
        public IList<RenglonDePresupuesto> ObtenerRenglonesDePresupuestoConSobrecostosPorId(int[] oids, bool soloFueraDeCatalogo)
        {
            return ObtenerRenglonesDePresupuestoConSobrecostosPorId(oids)
                .Where(r => !soloFueraDeCatalogo || r.Tipo != TipoDeRenglonPresupuesto.PrecioUnitario || r.Origen == OrigenRenglon.FueraDeCatalogo).ToList();
        }

        /// <summary>
        /// The out-of-catalogue concepts in sheet order; with incluirPadres, the grouping rows of
        /// their line too; with soloConceptos, price rows only (no extra concepts).
        /// </summary>
        public IList<RenglonDePresupuesto> ObtenerConceptosFueraDeCatalogoConSobrecostos(bool incluirPadres, bool soloConceptos)
        {
            var renglones = ObtenerRenglonesDePresupuestoConSobrecostos();
            var elegidos = new HashSet<RenglonDePresupuesto>(renglones.Where(r => r.Origen == OrigenRenglon.FueraDeCatalogo
                && (r.Tipo == TipoDeRenglonPresupuesto.PrecioUnitario || (!soloConceptos && r.Tipo == TipoDeRenglonPresupuesto.ConceptoExtra))));
            if (incluirPadres)
            {
                foreach (var concepto in elegidos.ToList())
                {
                    foreach (var agrupador in concepto.ObtenerAgrupadoresDeSuLinea())
                    {
                        elegidos.Add(agrupador);
                    }
                }
            }
            return renglones.Where(elegidos.Contains).ToList();
        }

        /// <summary>
        /// The ids of every row under the given rows, at any depth.
        /// </summary>
        public IList<RenglonDePresupuestoIdDto> ObtenerIdsJerarquiaInferior(int[] oids)
        {
            var renglones = ObtenerRenglonesDePresupuesto();
            return renglones.Where(r => oids.Contains(r.Oid))
                .SelectMany(r => Descendientes(r, renglones))
                .Select(r => r.Oid).Distinct()
                .Select(oid => new RenglonDePresupuestoIdDto(oid)).ToList();
        }

        /// <summary>
        /// The ids of every row above the given rows, up to the top of the tree.
        /// </summary>
        public IList<RenglonDePresupuestoIdDto> ObtenerIdsJerarquiaSuperior(int[] oids)
        {
            return ObtenerRenglonesDePresupuesto().Where(r => oids.Contains(r.Oid))
                .SelectMany(ObtenerJerarquiaSuperior)
                .Select(r => r.Oid).Distinct()
                .Select(oid => new RenglonDePresupuestoIdDto(oid)).ToList();
        }

        private List<RenglonDePresupuesto> RenglonesDeLaHoja(HojaDePresupuesto hoja)
        {
            return Session.Query<RenglonDePresupuesto>().Where(r => r.HojaDePresupuesto == hoja).OrderBy(r => r.Indice).ToList();
        }

        private static List<RenglonDePresupuesto> Descendientes(RenglonDePresupuesto renglon, IList<RenglonDePresupuesto> renglones)
        {
            var descendientes = new List<RenglonDePresupuesto>();
            foreach (var hijo in renglones.Where(r => r.RenglonPadre == renglon))
            {
                descendientes.Add(hijo);
                descendientes.AddRange(Descendientes(hijo, renglones));
            }
            return descendientes.OrderBy(r => r.Indice).ToList();
        }
    }
}
