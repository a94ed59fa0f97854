namespace Opus.Planet.AdministradorReportes.ReportesSistema
{
    partial class ReporteAnalisisPreciosUnitariosSistema
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReporteAnalisisPreciosUnitariosSistema));
            this.ImprimirRendimientosDeEquipo = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirRendimientosMO = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirColumnasEspeciales = new DevExpress.XtraReports.Parameters.Parameter();
            this.calculatedFieldTipo = new DevExpress.XtraReports.UI.CalculatedField();
            this.CalculateFieldRendimientoCantidad = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteConRendimiento = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldUnidadesEjecutoras = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldCantidad = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldCosto = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldTotal = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldComposicion = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldDefineRendimiento = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteParcial = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldTotalMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldTotalME = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldCostoMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldCostoME = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteParcialMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteConRendimientoMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteParcialME = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImporteConRendimientoME = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldPorcentaje = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldPorcentajeMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldPorcentajeME = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImportePUeImpuesto = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImporteImpuesto = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrTableRecursoPadre = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitClave = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellClave = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitClaveMatriz = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellClaveMatriz = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellDescripcion = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellConTable = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableValoresRecursoPadre = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitUnidad = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellUnidad = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitCantidad = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellCantidad = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitPrecioUnitario = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellPrecioUnitario = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellTotal = new DevExpress.XtraReports.UI.XRTableCell();
            this.calculatedFieldPorcentajeParticipacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldImportePorcentajeParticipacion = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldNoElementos = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldCostoBase = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldSalarioBase = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldSalarioReal = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedFieldRendimiento = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImporteImpuestoMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImporteImpuestoME = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImportePUeImpuestoMN = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImportePUeImpuestoME = new DevExpress.XtraReports.UI.CalculatedField();
            this.xrTableRow9 = new DevExpress.XtraReports.UI.XRTableRow();
            this.cellTitUnidadMatriz = new DevExpress.XtraReports.UI.XRTableCell();
            this.cellUnidadMatriz = new DevExpress.XtraReports.UI.XRTableCell();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableRecursoPadre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableValoresRecursoPadre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detalle
            // 
            this.Detalle.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableRecursoPadre});
            this.Detalle.HeightF = 206.9715F;
            // 
            // ImprimirRendimientosDeEquipo
            // 
            this.ImprimirRendimientosDeEquipo.Description = "ImprimirRendimientosDeEquipo";
            this.ImprimirRendimientosDeEquipo.Name = "ImprimirRendimientosDeEquipo";
            this.ImprimirRendimientosDeEquipo.Type = typeof(bool);
            this.ImprimirRendimientosDeEquipo.ValueInfo = "True";
            this.ImprimirRendimientosDeEquipo.Visible = false;
            // 
            // ImprimirRendimientosMO
            // 
            this.ImprimirRendimientosMO.Description = "ImprimirRendimientosMO";
            this.ImprimirRendimientosMO.Name = "ImprimirRendimientosMO";
            this.ImprimirRendimientosMO.Type = typeof(bool);
            this.ImprimirRendimientosMO.ValueInfo = "True";
            this.ImprimirRendimientosMO.Visible = false;
            //
            // ImprimirColumnasEspeciales
            //
            this.ImprimirColumnasEspeciales.Description = "ImprimirColumnasEspeciales";
            this.ImprimirColumnasEspeciales.Name = "ImprimirColumnasEspeciales";
            this.ImprimirColumnasEspeciales.Type = typeof(bool);
            this.ImprimirColumnasEspeciales.ValueInfo = "False";
            this.ImprimirColumnasEspeciales.Visible = false;
            //
            // calculatedFieldTipo
            //
            this.calculatedFieldTipo.DataMember = "Componente";
            this.calculatedFieldTipo.Expression = resources.GetString("calculatedFieldTipo.Expression");
            this.calculatedFieldTipo.Name = "calculatedFieldTipo";
            //
            // CalculateFieldRendimientoCantidad
            //
            this.CalculateFieldRendimientoCantidad.DataMember = "Componente";
            this.CalculateFieldRendimientoCantidad.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.CalculateFieldRendimientoCantidad.Name = "CalculateFieldRendimientoCantidad";
            this.CalculateFieldRendimientoCantidad.GetValue += CalculateFieldRendimientoCantidad_GetValue;
            //
            // calculatedFieldImporteConRendimiento
            //
            this.calculatedFieldImporteConRendimiento.DataMember = "Componente";
            this.calculatedFieldImporteConRendimiento.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.calculatedFieldImporteConRendimiento.Name = "calculatedFieldImporteConRendimiento";
            this.calculatedFieldImporteConRendimiento.GetValue += calculatedFieldImporteConRendimiento_GetValue;
            //
            // calculatedFieldUnidadesEjecutoras
            //
            this.calculatedFieldUnidadesEjecutoras.DataMember = "Componente";
            this.calculatedFieldUnidadesEjecutoras.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.calculatedFieldUnidadesEjecutoras.Name = "calculatedFieldUnidadesEjecutoras";
            this.calculatedFieldUnidadesEjecutoras.GetValue += calculatedFieldUnidadesEjecutoras_GetValue;
            //
            // calculatedFieldCantidad
            //
            this.calculatedFieldCantidad.DataMember = "Componente";
            this.calculatedFieldCantidad.Name = "calculatedFieldCantidad";
            this.calculatedFieldCantidad.GetValue += calculatedFieldCantidad_GetValue;
            //
            // calculatedFieldCosto
            //
            this.calculatedFieldCosto.DataMember = "Componente";
            this.calculatedFieldCosto.Name = "calculatedFieldCosto";
            this.calculatedFieldCosto.GetValue += calculatedFieldCosto_GetValue;
            //
            // calculatedFieldTotal
            //
            this.calculatedFieldTotal.DataMember = "Componente";
            this.calculatedFieldTotal.Name = "calculatedFieldTotal";
            this.calculatedFieldTotal.GetValue += calculatedFieldTotal_GetValue;
            //
            // calculatedFieldComposicion
            //
            this.calculatedFieldComposicion.DataMember = "Componente";
            this.calculatedFieldComposicion.DisplayName = "calculatedFieldComposicion";
            this.calculatedFieldComposicion.Name = "calculatedFieldComposicion";
            this.calculatedFieldComposicion.GetValue += calculatedFieldComposicion_GetValue;
            //
            // calculatedFieldDefineRendimiento
            //
            this.calculatedFieldDefineRendimiento.DataMember = "Componente";
            this.calculatedFieldDefineRendimiento.Expression = "Iif([DefineRendimientoActividad]==True, \'Si\', \'No\')";
            this.calculatedFieldDefineRendimiento.Name = "calculatedFieldDefineRendimiento";
            //
            // calculatedFieldImporteParcial
            //
			this.calculatedFieldImporteParcial.DataMember = "Componente";
            this.calculatedFieldImporteParcial.DisplayName = "calculatedFieldImporteParcial";
            this.calculatedFieldImporteParcial.Name = "calculatedFieldImporteParcial";
            this.calculatedFieldImporteParcial.GetValue += calculatedFieldImportParcial_GetValue;
            //
            // calculatedFieldTotalMN
            //
            this.calculatedFieldTotalMN.DataMember = "Componente";
            this.calculatedFieldTotalMN.Name = "calculatedFieldTotalMN";
            this.calculatedFieldTotalMN.GetValue += calculatedFieldTotal_GetValue;
            //
            // calculatedFieldTotalME
            //
            this.calculatedFieldTotalME.DataMember = "Componente";
            this.calculatedFieldTotalME.Name = "calculatedFieldTotalME";
            this.calculatedFieldTotalME.GetValue += calculatedFieldTotal_GetValue;
            //
            // calculatedFieldCostoMN
            //
            this.calculatedFieldCostoMN.DataMember = "Componente";
            this.calculatedFieldCostoMN.Name = "calculatedFieldCostoMN";
            this.calculatedFieldCostoMN.GetValue += calculatedFieldCosto_GetValue;
            //
            // calculatedFieldCostoME
            //
            this.calculatedFieldCostoME.DataMember = "Componente";
            this.calculatedFieldCostoME.Name = "calculatedFieldCostoME";
            this.calculatedFieldCostoME.GetValue += calculatedFieldCosto_GetValue;
            //
            // calculatedFieldImporteParcialMN
            //
            this.calculatedFieldImporteParcialMN.DataMember = "Componente";
            this.calculatedFieldImporteParcialMN.Name = "calculatedFieldImporteParcialMN";
            this.calculatedFieldImporteParcialMN.GetValue += calculatedFieldImportParcial_GetValue;
            //
            // calculatedFieldImporteConRendimientoMN
            //
            this.calculatedFieldImporteConRendimientoMN.DataMember = "Componente";
            this.calculatedFieldImporteConRendimientoMN.Name = "calculatedFieldImporteConRendimientoMN";
            this.calculatedFieldImporteConRendimientoMN.GetValue += calculatedFieldImporteConRendimiento_GetValue;
            //
            // calculatedFieldImporteParcialME
            //
            this.calculatedFieldImporteParcialME.DataMember = "Componente";
            this.calculatedFieldImporteParcialME.Name = "calculatedFieldImporteParcialME";
            this.calculatedFieldImporteParcialME.GetValue += calculatedFieldImportParcial_GetValue;
            //
            // calculatedFieldImporteConRendimientoME
            //
            this.calculatedFieldImporteConRendimientoME.DataMember = "Componente";
            this.calculatedFieldImporteConRendimientoME.Name = "calculatedFieldImporteConRendimientoME";
            this.calculatedFieldImporteConRendimientoME.GetValue += calculatedFieldImporteConRendimiento_GetValue;
            //
            // calculatedFieldPorcentaje
            //
            this.calculatedFieldPorcentaje.DataMember = "Sobrecosto";
            this.calculatedFieldPorcentaje.Name = "calculatedFieldPorcentaje";
            this.calculatedFieldPorcentaje.GetValue += calculatedFieldPorcentaje_GetValue;
            //
            // calculatedFieldPorcentajeMN
            //
            this.calculatedFieldPorcentajeMN.DataMember = "Sobrecosto";
            this.calculatedFieldPorcentajeMN.Name = "calculatedFieldPorcentajeMN";
            this.calculatedFieldPorcentajeMN.GetValue += calculatedFieldPorcentajeMN_GetValue;
            //
            // calculatedFieldPorcentajeME
            //
            this.calculatedFieldPorcentajeME.DataMember = "Sobrecosto";
            this.calculatedFieldPorcentajeME.Name = "calculatedFieldPorcentajeME";
            this.calculatedFieldPorcentajeME.GetValue += calculatedFieldPorcentajeME_GetValue;
            //
            // ImportePUeImpuesto
            //
            this.ImportePUeImpuesto.DataMember = "Concepto";
            this.ImportePUeImpuesto.Expression = "([PrecioUnitario]+[ImporteImpuesto])";
            this.ImportePUeImpuesto.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImportePUeImpuesto.Name = "ImportePUeImpuesto";
            //
            // ImporteImpuesto
            //
            this.ImporteImpuesto.DataMember = "Concepto";
            this.ImporteImpuesto.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImporteImpuesto.Name = "ImporteImpuesto";
            this.ImporteImpuesto.GetValue += ImporteImpuesto_GetValue;
            //
            // xrTableRecursoPadre
            //
            this.xrTableRecursoPadre.BorderWidth = 0F;
            this.xrTableRecursoPadre.Dpi = 254F;
            this.xrTableRecursoPadre.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.xrTableRecursoPadre.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableRecursoPadre.Name = "xrTableRecursoPadre";
            this.xrTableRecursoPadre.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
            this.xrTableRecursoPadre.SizeF = new System.Drawing.SizeF(1650.894F, 206.9715F);
            this.xrTableRecursoPadre.StylePriority.UseBorderWidth = false;
            this.xrTableRecursoPadre.StylePriority.UseFont = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1,
            this.cellConTable});
            this.xrTableRow2.Dpi = 254F;
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1.3072519953928416D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            this.xrTableCell1.Dpi = 254F;
            this.xrTableCell1.Multiline = true;
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Text = "xrTableCell1";
            this.xrTableCell1.Weight = 1.3579698489047154D;
            // 
            // xrTable1
            // 
            this.xrTable1.Dpi = 254F;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 96F);
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.xrTableRow8,
            this.xrTableRow7});
            this.xrTable1.SizeF = new System.Drawing.SizeF(1142.894F, 195.2006F);
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTitClave,
            this.cellClave});
            this.xrTableRow1.Dpi = 254F;
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 3.959933063176673D;
            // 
            // cellTitClave
            // 
            this.cellTitClave.Dpi = 254F;
            this.cellTitClave.Name = "cellTitClave";
            this.cellTitClave.Text = "Clave:";
            this.cellTitClave.Weight = 0.7026745733996826D;
            // 
            // cellClave
            // 
            this.cellClave.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.ClaveDeRenglon")});
            this.cellClave.Dpi = 254F;
            this.cellClave.Name = "cellClave";
            this.cellClave.Weight = 3.2130785417407677D;
            //
            // xrTableRow8
            //
            this.xrTableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTitClaveMatriz,
            this.cellClaveMatriz});
            this.xrTableRow8.Dpi = 254F;
            this.xrTableRow8.Name = "xrTableRow8";
            this.xrTableRow8.Weight = 3.959933063176673D;
            //
            // cellTitClaveMatriz
            //
            this.cellTitClaveMatriz.Dpi = 254F;
            this.cellTitClaveMatriz.Multiline = true;
            this.cellTitClaveMatriz.Name = "cellTitClaveMatriz";
            this.cellTitClaveMatriz.Text = "Clave de matriz:";
            this.cellTitClaveMatriz.Weight = 0.7026741551655415D;
            //
            // cellClaveMatriz
            //
            this.cellClaveMatriz.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.Clave")});
            this.cellClaveMatriz.Dpi = 254F;
            this.cellClaveMatriz.Multiline = true;
            this.cellClaveMatriz.Name = "cellClaveMatriz";
            this.cellClaveMatriz.Text = "cellClaveMatriz";
            this.cellClaveMatriz.Weight = 3.2130789599749088D;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellDescripcion});
            this.xrTableRow7.Dpi = 254F;
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 3.959933063176673D;
            // 
            // cellDescripcion
            // 
            this.cellDescripcion.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.Descripcion")});
            this.cellDescripcion.Dpi = 254F;
            this.cellDescripcion.Name = "cellDescripcion";
            this.cellDescripcion.Weight = 4.954184754392438D;
            // 
            // cellConTable
            // 
            this.cellConTable.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTableValoresRecursoPadre});
            this.cellConTable.Dpi = 254F;
            this.cellConTable.Name = "cellConTable";
            this.cellConTable.Weight = 0.6035985118432968D;
            // 
            // xrTableValoresRecursoPadre
            // 
            this.xrTableValoresRecursoPadre.Dpi = 254F;
            this.xrTableValoresRecursoPadre.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableValoresRecursoPadre.Name = "xrTableValoresRecursoPadre";
            this.xrTableValoresRecursoPadre.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow9,
            this.xrTableRow6,
            this.xrTableRow3,
            this.xrTableRow4,
            this.xrTableRow5});
            this.xrTableValoresRecursoPadre.SizeF = new System.Drawing.SizeF(508.0002F, 195.2006F);
            // 
            // xrTableRow9
            //
            this.xrTableRow9.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTitUnidadMatriz,
            this.cellUnidadMatriz});
            this.xrTableRow9.Dpi = 254F;
            this.xrTableRow9.Name = "xrTableRow9";
            this.xrTableRow9.Weight = 1D;
            //
            // cellTitUnidadMatriz
            //
            this.cellTitUnidadMatriz.Dpi = 254F;
            this.cellTitUnidadMatriz.Name = "cellTitUnidadMatriz";
            this.cellTitUnidadMatriz.Text = "Unidad matriz:";
            this.cellTitUnidadMatriz.Weight = 1.961568602290575D;
            //
            // cellUnidadMatriz
            //
            this.cellUnidadMatriz.DataBindings.AddRange(
            new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.UnidadMatriz.Oid")});
            this.cellUnidadMatriz.Dpi = 254F;
            this.cellUnidadMatriz.Name = "cellUnidadMatriz";
            this.cellUnidadMatriz.StylePriority.UseTextAlignment = false;
            this.cellUnidadMatriz.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellUnidadMatriz.Weight = 1.9615677787952783D;
            //
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTitUnidad,
            this.cellUnidad});
            this.xrTableRow6.Dpi = 254F;
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 1D;
            // 
            // cellTitUnidad
            // 
            this.cellTitUnidad.Dpi = 254F;
            this.cellTitUnidad.Name = "cellTitUnidad";
            this.cellTitUnidad.Text = "Unidad:";
            this.cellTitUnidad.Weight = 1.961568602290575D;
            // 
            // cellUnidad
            // 
            this.cellUnidad.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.Unidad.Oid")});
            this.cellUnidad.Dpi = 254F;
            this.cellUnidad.Name = "cellUnidad";
            this.cellUnidad.StylePriority.UseTextAlignment = false;
            this.cellUnidad.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellUnidad.Weight = 1.9615677787952783D;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTitCantidad,
            this.cellCantidad});
            this.xrTableRow3.Dpi = 254F;
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // cellTitCantidad
            // 
            this.cellTitCantidad.Dpi = 254F;
            this.cellTitCantidad.Name = "cellTitCantidad";
            this.cellTitCantidad.Text = "Cantidad:";
            this.cellTitCantidad.Weight = 1.5000002288816612D;
            // 
            // cellCantidad
            // 
            this.cellCantidad.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.Cantidad")});
            this.cellCantidad.Dpi = 254F;
            this.cellCantidad.Name = "cellCantidad";
            this.cellCantidad.StylePriority.UseTextAlignment = false;
            this.cellCantidad.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellCantidad.Weight = 1.4999997711183388D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTitPrecioUnitario,
            this.cellPrecioUnitario});
            this.xrTableRow4.Dpi = 254F;
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // cellTitPrecioUnitario
            // 
            this.cellTitPrecioUnitario.Dpi = 254F;
            this.cellTitPrecioUnitario.Name = "cellTitPrecioUnitario";
            this.cellTitPrecioUnitario.Text = "Precio unitario:";
            this.cellTitPrecioUnitario.Weight = 1.3381808670318682D;
            // 
            // cellPrecioUnitario
            // 
            this.cellPrecioUnitario.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.PrecioUnitario")});
            this.cellPrecioUnitario.Dpi = 254F;
            this.cellPrecioUnitario.Name = "cellPrecioUnitario";
            this.cellPrecioUnitario.StylePriority.UseTextAlignment = false;
            this.cellPrecioUnitario.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellPrecioUnitario.Weight = 1.3381803255391254D;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.cellTitTotal,
            this.cellTotal});
            this.xrTableRow5.Dpi = 254F;
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1D;
            // 
            // cellTitTotal
            // 
            this.cellTitTotal.Dpi = 254F;
            this.cellTitTotal.Name = "cellTitTotal";
            this.cellTitTotal.Text = "Total:";
            this.cellTitTotal.Weight = 1.5000002288816612D;
            // 
            // cellTotal
            // 
            this.cellTotal.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Concepto.Total")});
            this.cellTotal.Dpi = 254F;
            this.cellTotal.Name = "cellTotal";
            this.cellTotal.StylePriority.UseTextAlignment = false;
            this.cellTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            this.cellTotal.Weight = 1.4999997711183388D;
            //
            // calculatedFieldPorcentajeParticipacion
            //
            this.calculatedFieldPorcentajeParticipacion.DataMember = "Componente";
            this.calculatedFieldPorcentajeParticipacion.Name = "calculatedFieldPorcentajeParticipacion";
            this.calculatedFieldPorcentajeParticipacion.GetValue += calculatedFieldPorcentajeParticipacion_GetValue;
            //
            // calculatedFieldImportePorcentajeParticipacion
            //
            this.calculatedFieldImportePorcentajeParticipacion.DataMember = "Componente";
            this.calculatedFieldImportePorcentajeParticipacion.Name = "calculatedFieldImportePorcentajeParticipacion";
            this.calculatedFieldImportePorcentajeParticipacion.GetValue += calculatedFieldImportePorcentajeParticipacion_GetValue;
            //
            // calculatedFieldNoElementos
            //
            this.calculatedFieldNoElementos.DataMember = "Componente";
            this.calculatedFieldNoElementos.Name = "calculatedFieldNoElementos";
            this.calculatedFieldNoElementos.GetValue += calculatedFieldNoElementos_GetValue;
            //
            // calculatedFieldCostoBase
            //
            this.calculatedFieldCostoBase.DataMember = "Componente";
            this.calculatedFieldCostoBase.Name = "calculatedFieldCostoBase";
            this.calculatedFieldCostoBase.GetValue += calculatedFieldCostoBase_GetValue;
            //
            // calculatedFieldSalarioBase
            //
            this.calculatedFieldSalarioBase.DataMember = "Componente";
            this.calculatedFieldSalarioBase.Name = "calculatedFieldSalarioBase";
            this.calculatedFieldSalarioBase.GetValue += calculatedFieldSalarioBase_GetValue;
            //
            // calculatedFieldSalarioReal
            //
            this.calculatedFieldSalarioReal.DataMember = "Componente";
            this.calculatedFieldSalarioReal.Name = "calculatedFieldSalarioReal";
            this.calculatedFieldSalarioReal.GetValue += calculatedFieldSalarioReal_GetValue;
            //
            // calculatedFieldRendimiento
            //
            this.calculatedFieldRendimiento.DataMember = "Componente";
            this.calculatedFieldRendimiento.Name = "calculatedFieldRendimiento";
            this.calculatedFieldRendimiento.GetValue += calculatedFieldRendimiento_GetValue;
            //
            // ImporteImpuestoMN
            //
            this.ImporteImpuestoMN.DataMember = "Concepto";
            this.ImporteImpuestoMN.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImporteImpuestoMN.Name = "ImporteImpuestoMN";
            this.ImporteImpuestoMN.GetValue += ImporteImpuestoMN_GetValue;
            //
            // ImporteImpuestoME
            //
            this.ImporteImpuestoME.DataMember = "Concepto";
            this.ImporteImpuestoME.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImporteImpuestoME.Name = "ImporteImpuestoME";
            this.ImporteImpuestoME.GetValue += ImporteImpuestoME_GetValue;
            //
            // ImportePUeImpuestoMN
            //
            this.ImportePUeImpuestoMN.DataMember = "Concepto";
            this.ImportePUeImpuestoMN.Expression = "([PrecioUnitarioMonedaNacional]+[ImporteImpuestoMN])";
            this.ImportePUeImpuestoMN.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImportePUeImpuestoMN.Name = "ImportePUeImpuestoMN";
            //
            // ImportePUeImpuestoME
            //
            this.ImportePUeImpuestoME.DataMember = "Concepto";
            this.ImportePUeImpuestoME.Expression = "([PrecioUnitarioMonedaExtranjera]+[ImporteImpuestoME])";
            this.ImportePUeImpuestoME.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.ImportePUeImpuestoME.Name = "ImportePUeImpuestoME";
            // 
            // ReporteAnalisisPreciosUnitariosSistema
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.DetailReport,
            this.DetailReport1,
            this.EncabezadoDeDetalle,
            this.PieDeDetalle});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.Porcentaje,
            this.PorcentajeMn,
            this.PorcentajeMe,
            this.Resultado,
            this.ResultadoMN,
            this.ResultadoME,
            this.ImporteParcial,
            this.RecursoDesglosado,
            this.ImportePUeImpuesto,
            this.ImportePUeImpuestoMN,
            this.ImportePUeImpuestoME,
            this.ImporteImpuesto,
            this.ImporteImpuestoMN,
            this.ImporteImpuestoME,
            this.calculatedFieldTipo,
            this.CalculateFieldRendimientoCantidad,
            this.calculatedFieldImporteConRendimiento,
            this.calculatedFieldUnidadesEjecutoras,
            this.calculatedFieldCantidad,
            this.calculatedFieldCosto,
            this.calculatedFieldTotal,
            this.calculatedFieldComposicion,
            this.calculatedFieldDefineRendimiento,
            this.calculatedFieldImporteParcial,
            this.calculatedFieldTotalMN,
            this.calculatedFieldTotalME,
            this.calculatedFieldCostoMN,
            this.calculatedFieldCostoME,
            this.calculatedFieldImporteParcialMN,
            this.calculatedFieldImporteConRendimientoMN,
            this.calculatedFieldImporteParcialME,
            this.calculatedFieldImporteConRendimientoME,
            this.calculatedFieldPorcentaje,
            this.calculatedFieldPorcentajeMN,
            this.calculatedFieldPorcentajeME,
            this.calculatedFieldPorcentajeParticipacion,
            this.calculatedFieldImportePorcentajeParticipacion,
            this.calculatedFieldNoElementos,
            this.calculatedFieldCostoBase,
            this.calculatedFieldSalarioBase,
            this.calculatedFieldSalarioReal,
            this.calculatedFieldRendimiento});
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Imprimir,
            this.ClaveInicial,
            this.ClaveFinal,
            this.ConsolidarMatrices,
            this.OrdenDeConsolidado,
            this.DesglosarMateriales,
            this.DesglosarManoObra,
            this.DesglosarHerramienta,
            this.DesglosarEquipo,
            this.DesglosarAuxiliares,
            this.DesglosarConceptos,
            this.DesglosarFletes,
            this.DesglosarSubcontratos,
            this.SaltoPagina,
            this.ImprimirRendimientosDeEquipo,
            this.ImprimirRendimientosMO,
            this.ImprimirColumnasEspeciales});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableRecursoPadre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTableValoresRecursoPadre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected DevExpress.XtraReports.Parameters.Parameter ImprimirRendimientosDeEquipo;
		protected DevExpress.XtraReports.Parameters.Parameter ImprimirRendimientosMO;
		protected DevExpress.XtraReports.Parameters.Parameter ImprimirColumnasEspeciales;
		protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldTipo;
		protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldComposicion;
		protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldDefineRendimiento;
		protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldCantidad;
		protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldCosto;
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldCostoMN;
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldCostoME;
		protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldTotal;
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldTotalMN;
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldTotalME;
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldUnidadesEjecutoras;
		protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldImporteParcial;
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldImporteParcialMN;
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldImporteParcialME;
        protected DevExpress.XtraReports.UI.CalculatedField CalculateFieldRendimientoCantidad;
		protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldImporteConRendimiento;
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldImporteConRendimientoMN;
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldImporteConRendimientoME;
        protected DevExpress.XtraReports.UI.CalculatedField ImportePUeImpuesto;
		protected DevExpress.XtraReports.UI.CalculatedField ImporteImpuesto;
		protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldPorcentaje;
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldPorcentajeMN;
        protected DevExpress.XtraReports.UI.CalculatedField calculatedFieldPorcentajeME;
		public DevExpress.XtraReports.UI.XRTable xrTableRecursoPadre;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell cellConTable;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
		private DevExpress.XtraReports.UI.CalculatedField calculatedFieldPorcentajeParticipacion;
		private DevExpress.XtraReports.UI.CalculatedField calculatedFieldImportePorcentajeParticipacion;
		private DevExpress.XtraReports.UI.CalculatedField calculatedFieldNoElementos;
		private DevExpress.XtraReports.UI.CalculatedField calculatedFieldCostoBase;
		private DevExpress.XtraReports.UI.CalculatedField calculatedFieldSalarioBase;
		private DevExpress.XtraReports.UI.CalculatedField calculatedFieldSalarioReal;
		private DevExpress.XtraReports.UI.CalculatedField calculatedFieldRendimiento;
		protected DevExpress.XtraReports.UI.CalculatedField ImporteImpuestoMN;
		protected DevExpress.XtraReports.UI.CalculatedField ImporteImpuestoME;
		protected DevExpress.XtraReports.UI.CalculatedField ImportePUeImpuestoMN;
		protected DevExpress.XtraReports.UI.CalculatedField ImportePUeImpuestoME;
        protected DevExpress.XtraReports.UI.XRTableCell cellTitClave;
        protected DevExpress.XtraReports.UI.XRTableCell cellClave;
        protected DevExpress.XtraReports.UI.XRTableCell cellTitUnidad;
        protected DevExpress.XtraReports.UI.XRTableCell cellDescripcion;
        protected DevExpress.XtraReports.UI.XRTableCell cellTitCantidad;
        protected DevExpress.XtraReports.UI.XRTableCell cellTitPrecioUnitario;
        protected DevExpress.XtraReports.UI.XRTableCell cellTitTotal;
		protected DevExpress.XtraReports.UI.XRTable xrTable1;
        protected DevExpress.XtraReports.UI.XRTableCell cellTitClaveMatriz;
        protected DevExpress.XtraReports.UI.XRTableCell cellClaveMatriz;

        public DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        public DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        public DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        public DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        public DevExpress.XtraReports.UI.XRTableCell cellUnidad;
        public DevExpress.XtraReports.UI.XRTable xrTableValoresRecursoPadre;
        public DevExpress.XtraReports.UI.XRTableCell cellCantidad;
        public DevExpress.XtraReports.UI.XRTableCell cellPrecioUnitario;
        public DevExpress.XtraReports.UI.XRTableCell cellTotal;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow9;
        protected DevExpress.XtraReports.UI.XRTableCell cellTitUnidadMatriz;
        public DevExpress.XtraReports.UI.XRTableCell cellUnidadMatriz;
    }
}
