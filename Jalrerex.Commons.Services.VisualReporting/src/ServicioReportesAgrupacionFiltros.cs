/*
 * Turns the grid columns that a view is grouped and sorted by into groups and sorts on a report.
 * The report must be an AgrupadorReport, since every call casts to it and any other report throws
 * InvalidCastException. Both column lists are walked from last to first, and each column's
 * FieldName is mapped through the column-equivalence table and DevuelveCampoSinTablas before the
 * report uses it. After grouping, header sums can be added with the summary field list as given.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using JalreRex.Commons.Services.Reporting.Custom;

namespace Jalrerex.Commons.Services.VisualReporting
{
    public class ServicioReportesAgrupacionFiltros<TObject> where TObject : ReportTelrovikBase
    {

        ReportTelrovikBase reporte;
        List<GridColumn> agrupador;
        List<GridColumn> orden;
        List<string> camposSumarios;
        Dictionary<string, string> equivalenciasColumnas;
        Dictionary<string, string> equivalenciasAgrupacion;

        public ServicioReportesAgrupacionFiltros(TObject reporteBase, List<GridColumn> agrupadores, List<GridColumn> orden,Dictionary<string,string> equivalenciasAgrupacion, Dictionary<string, string> equivalenciasColumnas,List<string> camposSumarios)
        {

            this.reporte = reporteBase;
            this.agrupador = agrupadores;
            this.orden = orden;
            this.equivalenciasColumnas = equivalenciasColumnas;
            this.equivalenciasAgrupacion = equivalenciasAgrupacion;
            this.camposSumarios = camposSumarios;
        }


        public void ProcesaAgrupadoresSistema()
        {
            if (this.agrupador != null)
            {
                // Each grouping column gets a report group with its caption as display text and
                // "Genérico" as the last argument. A null list creates no groups, but the sums
                // below can still be added.
                for (int index = this.agrupador.Count - 1; index >= 0; index--)
                {
                    string campo = this.agrupador[index].FieldName;
                    string campoMostrado = this.agrupador[index].Caption;
                string campoParaAgrupar=ObtenCampoParaAgrupacionUOrden(campo);

                ((AgrupadorReport)reporte).CreatePersonalizableGroup(campoParaAgrupar, campoMostrado, null, "Genérico");
                }
            }

            if (((AgrupadorReport)reporte).AddSumaryInGroupHeader)
            {
                // The summary list is passed on unchanged and may be null.
                List<string> camposSumaryInHeaderAgrupador = this.camposSumarios;

                ((AgrupadorReport)reporte).CreateSumReportGroupHeader(camposSumaryInHeaderAgrupador);
            }
        }

        public void  ProcesaOrdenamientoSistema()
        {
            if (this.orden != null)
            {
                for (int index = this.orden.Count - 1; index >= 0; index--)
                {
                    string campoParaOrdenar = orden[index].FieldName;;
                    string ordenar = orden[index].SortOrder.ToString();

                    campoParaOrdenar=ObtenCampoParaAgrupacionUOrden(campoParaOrdenar);

                    // Only "Ascending" sorts ascending; any other order, None included, sorts
                    // descending.
                    if (ordenar.Equals("Ascending"))
                    {
                        ((AgrupadorReport)reporte).SortFieldAsc(campoParaOrdenar);
                    }
                    else
                    {
                        ((AgrupadorReport)reporte).SortFieldDesc(campoParaOrdenar);
                    }
                }

            }  

        }

        /// <summary>
        /// With a table present, the name must be one of its keys, or the indexer throws
        /// KeyNotFoundException. With no table the name is returned unchanged.
        /// </summary>
        private string ObtenCampoParaAgrupacionUOrden(string fieldName)
        {
            if (equivalenciasColumnas != null)
            {
                fieldName = this.equivalenciasColumnas[fieldName];
                fieldName = ((AgrupadorReport)reporte).DevuelveCampoSinTablas(fieldName);
            }
            return fieldName;
        }
    }    
}
