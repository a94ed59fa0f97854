using System;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.XtraEditors;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Windows.ProjectSession;
using Xunit;

namespace Tests
{
    // The export dialog's budget read (037's MemberAccessors.LoadBudget over DatabaseClient) on the SQL
    // Server stand-in, as ExportWork calls it: every statement the read sends must be answered.
    public class ExportTests
    {
        private const string ProjectDatabase = "Exportacion Prueba";
        private static readonly Lazy<string> Project = new Lazy<string>(CreateProject);

        // A scratch project with the tables and columns that 037's SQL names: two groupings under the
        // root line, each holding one line of the same concept (a matrix of cement, labour and a mixer
        // whose hourly cost burns diesel).
        private static string CreateProject()
        {
            using (var connection = new SqlConnection(SqlServerTests.ConnectionString("master")))
            {
                connection.Open();
                new SqlCommand("CREATE DATABASE [" + ProjectDatabase + "]", connection).ExecuteNonQuery();
                connection.ChangeDatabase(ProjectDatabase);
                new SqlCommand(@"CREATE TABLE ProyectoPropuesta (ProyectoPropuestaId int NOT NULL PRIMARY KEY, Autor nvarchar(255) NULL, FechaCreacion datetime NULL,
                    FechaFinProyecto datetime NULL, Descripcion nvarchar(max) NULL, ConcursoFechaDeConcurso datetime NULL, ConcursoNumero nvarchar(50) NULL,
                    CalculosDecimalesEnCantidadesMatrices int NULL, CalculosDecimalesEnCantidadesPresupuesto int NULL, CalculosDecimalesEnCostos int NULL,
                    CalculosDecimalesEnPorcentajes int NULL, CalculosNombreImpuesto nvarchar(50) NULL, CalculosPorcentajeImpuesto decimal(18,6) NULL,
                    Calle nvarchar(255) NULL, Ciudad nvarchar(255) NULL, IndirectoOficina nvarchar(50) NULL, IndirectoCampo nvarchar(50) NULL,
                    Financiamiento nvarchar(50) NULL, Utilidad nvarchar(50) NULL, CargosAdicionales nvarchar(50) NULL, OtrosPorcentajes nvarchar(50) NULL);
                    CREATE TABLE Cliente (ClienteId int NOT NULL PRIMARY KEY, Nombre nvarchar(255) NULL, Division1 nvarchar(255) NULL, Division2 nvarchar(255) NULL,
                    Division3 nvarchar(255) NULL, Division4 nvarchar(255) NULL);
                    CREATE TABLE ResponsableCliente (ResponsableClienteId int NOT NULL PRIMARY KEY, Nombre nvarchar(255) NULL, Cargo nvarchar(255) NULL);
                    CREATE TABLE ConfiguracionEquipo (ConfiguracionEquipoId int NOT NULL PRIMARY KEY, TipoDeCalculoCargosFijos int NOT NULL,
                    PrimaSeguroAnualMoneda1 decimal(18,6) NOT NULL, PermitirAnalisisEnRentaEquipo bit NOT NULL);
                    CREATE TABLE ConfiguracionFactorEquipoCH (FactorEquipoCHId int NOT NULL PRIMARY KEY, ConfiguracionEquipoId int NOT NULL,
                    PorcentajeEnEspera decimal(18,6) NOT NULL, PorcentajeInactivo decimal(18,6) NOT NULL, Formula nvarchar(255) NULL, FormulaAlias nvarchar(255) NULL);
                    CREATE TABLE MonedaPropuesta (MonedaPropuestaId int NOT NULL PRIMARY KEY, Indice smallint NOT NULL, Nombre nvarchar(50) NULL,
                    Abreviacion nvarchar(10) NULL, Simbolo nvarchar(5) NULL, Fraccion nvarchar(50) NULL, TipoDeCambio decimal(18,6) NOT NULL);
                    CREATE TABLE HojaDePresupuesto (HojaDePresupuestoId int NOT NULL PRIMARY KEY, CantidadesEnAgrupadores bit NOT NULL);
                    CREATE TABLE Sobrecosto (SobrecostoId int NOT NULL PRIMARY KEY, HojaDePresupuestoId int NULL, RenglonDePresupuestoId int NULL, Tipo int NOT NULL,
                    Nombre nvarchar(50) NULL, ValorMn money NOT NULL);
                    CREATE TABLE Recurso (RecursoId int NOT NULL PRIMARY KEY, TipoRecurso int NOT NULL, Composicion int NOT NULL, Clave nvarchar(50) NULL,
                    ClaveUsuario nvarchar(50) NULL, UnidadMedida nvarchar(20) NULL, Descripcion nvarchar(max) NULL, Comentarios nvarchar(max) NULL,
                    CostoBase money NOT NULL, CostoUnitario money NOT NULL, CostoUnitarioMn money NOT NULL, CostoUnitarioMe money NOT NULL,
                    CostoMonedaNacional money NOT NULL, CostoMonedaExtranjera money NOT NULL, UltimaActualizacion datetime NOT NULL, Indice1 decimal(18,6) NULL,
                    Indice2 decimal(18,6) NULL, Indice3 decimal(18,6) NULL, Indice4 decimal(18,6) NULL, Indice5 decimal(18,6) NULL, Indice6 decimal(18,6) NULL,
                    Peso decimal(18,6) NULL);
                    CREATE TABLE ManoDeObra (RecursoId int NOT NULL PRIMARY KEY, FactorDeSalarioReal decimal(18,6) NULL, SalarioBase money NULL,
                    SalarioBaseMonedaNacional money NULL, SalarioBaseMonedaExtranjera money NULL);
                    CREATE TABLE MatrizDeRecursos (MatrizDeRecursosId int NOT NULL PRIMARY KEY, Rendimiento decimal(18,6) NULL);
                    CREATE TABLE RecursoComponente (RecursoComponenteId int NOT NULL PRIMARY KEY, MatrizDeRecursosId int NOT NULL, RecursoId int NOT NULL,
                    Indice int NOT NULL, NoElementos decimal(18,6) NOT NULL, Rendimiento decimal(18,6) NOT NULL, Cantidad decimal(18,6) NOT NULL,
                    ExpresionCantidad nvarchar(255) NULL, DefineRendimientoActividad bit NOT NULL, ExcluirDelCalculoDePorcentajes bit NOT NULL);
                    CREATE TABLE CostoHorario (CostoHorarioId int NOT NULL PRIMARY KEY, RecursoId int NOT NULL, InsumoValorDeAdquisicionId int NULL,
                    CombustibleId int NULL, LubricanteId int NULL, LlantasId int NULL, PiezasEspecialesId int NULL, OtrasFuentesEnergiaId int NULL,
                    ConsumoDeOtrasFuentesDeEnergia decimal(18,6) NULL, ConsumoDeLLantas decimal(18,6) NULL, VidaEconomica decimal(18,6) NULL,
                    TiempoTrabajadoPorAnio decimal(18,6) NULL, PrimaDeSegurosAnual decimal(18,6) NULL, TasaDeInteresAnual decimal(18,6) NULL,
                    FactorDeMantenimiento decimal(18,6) NULL, PorcentajeDeRescate decimal(18,6) NULL, CoeficienteDeAlmacenamiento decimal(18,6) NULL,
                    OtrosCargosFijos decimal(18,6) NULL, TotalDeCargoFijo decimal(18,6) NULL, TotalDeCargoFijoInactivo decimal(18,6) NULL, Motor int NULL,
                    VidaEconomicaDeLlantas decimal(18,6) NULL, PotenciaNominalEnHp decimal(18,6) NULL, FactorDeOperacion decimal(18,6) NULL,
                    CoeficienteDeCombustible decimal(18,6) NULL, CapacidadDeCarter decimal(18,6) NULL, TiempoParaCambioDeAceite decimal(18,6) NULL,
                    FactorDeLubricante decimal(18,6) NULL, ConsumoDeCombustible decimal(18,6) NULL, ConsumoDeLubricante decimal(18,6) NULL,
                    CostoInactivo decimal(18,6) NULL, TotalDeOperacion decimal(18,6) NULL, TotalDeCargoFijoEnEspera decimal(18,6) NULL,
                    CostoEnEspera decimal(18,6) NULL, NumeroDeLLantas int NULL, MesesTrabajadosPorAnio decimal(18,6) NULL,
                    VidaEconomicaDePiezasEspeciales decimal(18,6) NULL);
                    CREATE TABLE RenglonDePresupuesto (RenglonDePresupuestoId int NOT NULL PRIMARY KEY, RenglonPadreId int NULL, TipoRenglonPresupuesto int NOT NULL,
                    Indice int NOT NULL, Nivel int NOT NULL, RecursoConceptoId int NULL, ClaveDeRenglon nvarchar(50) NULL, Descripcion nvarchar(max) NULL,
                    Familia nvarchar(50) NULL, ExpresionCantidad nvarchar(255) NULL, Cantidad decimal(18,6) NOT NULL, PrecioUnitario money NOT NULL,
                    PrecioUnitarioMonedaNacional money NOT NULL, PrecioUnitarioMonedaExtranjera money NOT NULL, Comentarios nvarchar(max) NULL,
                    ComentariosExtra nvarchar(max) NULL, TipoDePieDePrecios bit NOT NULL, FechaInicio datetime NOT NULL, FechaFin datetime NOT NULL,
                    DiasCalendario int NOT NULL, DiasTrabajables decimal(18,6) NOT NULL, CantidadProgramada decimal(18,6) NOT NULL, TotalProgramado money NOT NULL)",
                    connection).ExecuteNonQuery();
                new SqlCommand(@"INSERT INTO ProyectoPropuesta VALUES (1, N'Ing. Pérez', '2026-01-05', '2026-06-30', N'Casa habitación', '2026-01-20', N'LP-001',
                    4, 3, 2, 2, N'IVA', 16, N'Av. Juárez 10', N'Puebla', N'Indirectos de oficina', N'Indirectos de campo', N'Financiamiento', N'Utilidad', N'Cargos adicionales', NULL);
                    INSERT INTO Cliente VALUES (1, N'Constructora Demo', N'Obras', N'Edificación', N'Zona centro', N'Puebla');
                    INSERT INTO ResponsableCliente VALUES (1, N'Ana López', N'Residente'), (2, N'Luis Ruiz', N'Superintendente');
                    INSERT INTO ConfiguracionEquipo VALUES (1, 2, 5, 1);
                    INSERT INTO ConfiguracionFactorEquipoCH VALUES (1, 1, 10, 20, NULL, NULL), (10, 1, 30, 40, NULL, NULL);
                    INSERT INTO MonedaPropuesta VALUES (1, 1, N'Pesos', N'MXN', N'$', N'M.N.', 1), (2, 2, N'Pesos', N'MXN', N'$', N'/100 M.N.', 1),
                    (3, 3, N'Dólares', N'USD', N'US$', N'/100 USD', 18.5);
                    INSERT INTO HojaDePresupuesto VALUES (1, 1);
                    INSERT INTO Sobrecosto VALUES (1, 1, NULL, 0, N'Indirectos de oficina', 8), (2, 1, NULL, 0, N'Utilidad', 10), (3, NULL, 5, 1, N'Financiamiento', 2);
                    INSERT INTO Recurso VALUES (1, 1, 1, N'CEM-01', N'U1', N'ton', N'Cemento gris', NULL, 2800, 2800, 2800, 0, 2800, 0, '2026-01-02', NULL, NULL, NULL, NULL, NULL, NULL, 1000),
                    (2, 2, 1, N'MO-01', NULL, N'jor', N'Cuadrilla de albañil y peón', NULL, 900, 900, 900, 0, 900, 0, '2026-01-02', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
                    (3, 5, 1, N'EQ-01', NULL, N'hr', N'Revolvedora de 1 saco', NULL, 150, 150, 150, 0, 150, 0, '2026-01-02', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
                    (4, 4, 2, N'CON-01', NULL, N'm3', N'Concreto hecho en obra', NULL, 3200, 3200, 3200, 0, 3200, 0, '2026-01-02', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
                    (5, 1, 1, N'DIE-01', NULL, N'lt', N'Diésel', NULL, 24, 24, 24, 0, 24, 0, '2026-01-02', NULL, NULL, NULL, NULL, NULL, NULL, NULL);
                    INSERT INTO ManoDeObra VALUES (2, 1.65, 545.45, 545.45, 0);
                    INSERT INTO MatrizDeRecursos VALUES (4, 1.5);
                    INSERT INTO RecursoComponente VALUES (1, 4, 1, 1, 1, 1, 0.35, N'0.35', 0, 0), (2, 4, 2, 2, 1, 2, 0.5, N'1/2', 1, 0), (3, 4, 3, 3, 1, 1, 0.5, NULL, 0, 1);
                    INSERT INTO CostoHorario VALUES (1, 3, 1, 5, NULL, NULL, NULL, NULL, NULL, 0, 8000, 1600, 3, 12, 0.8, 10, 0, 0, 40, 10, 1, 0, 8, 0.7, 0.15,
                    4, 100, 0.002, 1.2, 0.01, 15, 0, 12, 18, 2, 9, 0);
                    INSERT INTO RenglonDePresupuesto (RenglonDePresupuestoId, RenglonPadreId, TipoRenglonPresupuesto, Indice, Nivel, RecursoConceptoId, ClaveDeRenglon,
                    Descripcion, Familia, ExpresionCantidad, Cantidad, PrecioUnitario, PrecioUnitarioMonedaNacional, PrecioUnitarioMonedaExtranjera, Comentarios,
                    ComentariosExtra, TipoDePieDePrecios, FechaInicio, FechaFin, DiasCalendario, DiasTrabajables, CantidadProgramada, TotalProgramado)
                    VALUES (1, NULL, 3, 1, 0, NULL, NULL, N'Presupuesto', NULL, NULL, 0, 0, 0, 0, NULL, NULL, 0, '2026-02-01', '2026-03-31', 59, 50, 0, 0),
                    (4, 1, 1, 2, 0, NULL, N'B', N'Estructura', N'EST', NULL, 1, 0, 0, 0, NULL, NULL, 0, '2026-03-01', '2026-03-31', 31, 26, 0, 0),
                    (2, 1, 1, 1, 0, NULL, N'A', N'Cimentación', N'CIM', NULL, 1, 64000, 64000, 0, NULL, NULL, 0, '2026-02-01', '2026-02-28', 28, 24, 0, 64000),
                    (3, 2, 2, 1, 1, 4, N'A-01', N'Concreto hecho en obra', NULL, N'20', 20, 3200, 3200, 0, N'En zapatas corridas y dados', NULL, 0,
                    '2026-02-01', '2026-02-14', 14, 12, 20, 64000),
                    (5, 4, 2, 1, 1, 4, N'B-01', N'Concreto hecho en obra', NULL, N'12.5', 12.5, 3200, 3200, 0, NULL, NULL, 1, '2026-03-01', '2026-03-20', 20, 17, 12.5, 40000)",
                    connection).ExecuteNonQuery();
            }
            return ProjectDatabase;
        }

        [Fact]
        public void TheExportReadsTheBudgetLinesOfTheProjectInTreeOrder()
        {
            var session = new ProjectSessionInfo
            {
                Path = Environment.GetEnvironmentVariable("SQLSERVER_SERVER"),
                DataBaseName = Project.Value,
                UserId = Environment.GetEnvironmentVariable("SQLSERVER_USER"),
                Password = Environment.GetEnvironmentVariable("SQLSERVER_PASSWORD"),
            };
            var exporter = new Exporter.MemberAccessors();
            SqlServerTests.Call(exporter, "SetReportInfo", null, "OBRA", "/tmp", new LabelControl(), SQLServerConnectionStringFactory.CreateForDataBase(session));

            exporter.LoadBudget();

            var lines = exporter.GetDivisionRows();
            Assert.Equal(new[] { "A", "CON-01", "B", "CON-01" }, lines.Select(line => line.PreComment));
            Assert.Equal(new[] { 1m, 20m, 1m, 12.5m }, lines.Select(line => line.PreVolume));
            Assert.Equal(new[] { 0, 1, 0, 3 }, lines.Select(line => line.Pre_idpad));
            Assert.Equal(new[] { "*", "-", "*", "-" }, lines.Select(line => line.Pre_signo));
            Assert.Equal(new[] { "CIM", "EST" }, exporter.GetHourlyRows().Select(grouping => grouping.Familia));
            // The mixer keeps the sheet's overheads (read through the right join); the concept takes its footer line's.
            var margins = exporter.GetClientRows().ToDictionary(row => row.Nombre, row => new[] { row.Indirectos, row.Financia, row.Utilidad });
            Assert.Equal(new[] { 8m, 0m, 10m }, margins["EQ-01"]);
            Assert.Equal(new[] { 0m, 2m, 0m }, margins["CON-01"]);
            // The hourly cost's acquisition value comes through its join on the acquisition resource.
            Assert.Equal(2800m, Assert.Single(exporter.GetGroupRows()).COSTO_BASE);
        }
    }
}
