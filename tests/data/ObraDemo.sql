-- ObraDemo: the sample budget project (database ObraDemo, session id obra-demo). Loaded after NHibernate's schema
-- update has made the tables (see README.md); ids are small, below the first hilo block (32468).
--
-- Hand-worked figures (pesos; decimals: costs 2, quantities 2; tax IVA 16 %):
--   Resources: MAT-01 cemento gris 3,000.00/ton; MAT-02 arena 400.00/m3; MO-01 cuadrilla 1,000.00/jor;
--              EQ-01 revolvedora 100.00/hr.
--   Unit-price analysis (direct cost a unit):
--     C-01 firme de concreto 10 cm, m2:  0.02 ton cemento 60 + 0.05 m3 arena 20 + 0.10 jor 100 + 0.20 hr 20 = 200.00
--     C-02 muro de block 15 cm, m2:      0.01 ton cemento 30 + 0.05 m3 arena 20 + 0.25 jor 250          = 300.00
--     C-03 plantilla de concreto 5 cm, m2: 0.01 ton cemento 30 + 0.025 m3 arena 10 + 0.05 jor 50 + 0.10 hr 10 = 100.00
--   Overheads (the sheet's price footer): IO 10 %, IC 5 % of direct cost; FN 0; UT 10 % of (CD + IO + IC); CA 0; OT 0:
--     price = CD x 1.15 x 1.10 = CD x 1.265 (overheads CD x 0.265): C-01 253.00, C-02 379.50, C-03 126.50.
--   Sheet (tree by RenglonPadreId):
--     A   Cimentación                                    17,710.00  (direct 14,000.00)
--       A-01 C-03  40 m2 x 126.50 =  5,060.00              (direct  4,000.00)
--       A-02 C-01  50 m2 x 253.00 = 12,650.00              (direct 10,000.00)
--     B   Albañilería                                    30,360.00  (direct 24,000.00)
--       B-01 C-02  80 m2 x 379.50 = 30,360.00              (direct 24,000.00)
--     Budget total 48,070.00; direct cost 38,000.00 (material 9,600.00, labour 27,000.00, equipment 1,400.00);
--     IVA 16 % 7,691.20; total with tax 55,761.20.
--   Explosion of resources: cemento 2.2 ton 6,600.00; arena 7.5 m3 3,000.00; cuadrilla 27 jor 27,000.00;
--     revolvedora 14 hr 1,400.00 (sum 38,000.00).
--   Indirect costs (annualized, annual income 1,000,000.00; the field's percentages over the direct cost 38,000.00):
--     Oficina central: renta y gastos 10 months x 10,000.00 = 100,000.00, 10.00 % (the sheet's IO);
--     Personal de campo: residente de obra 1 person, 2 months x 950.00 = 1,900.00, 5.00 % (the sheet's IC).

INSERT INTO DataBaseConfig (Id, Version, Module) VALUES (1, N'9.0.0.25', N'Modulo1');
INSERT INTO Cliente (ClienteId, Nombre, Division1, Division2, Division3, Division4, Telefono) VALUES (1, N'Constructora Demo', N'Obras', N'Edificación', N'Zona centro', N'Puebla', N'222 000 0000');
INSERT INTO ResponsableCliente (ResponsableClienteId, Nombre, Cargo, ClienteId) VALUES (1, N'Ana López', N'Residente', 1), (2, N'Luis Ruiz', N'Superintendente', 1);
INSERT INTO Concursante (ConcursanteId, Nombre, NombreRepresentante, CargoRepresentante) VALUES (1, N'Edificaciones del Centro', N'Jorge Pérez', N'Director');
INSERT INTO MonedaPropuesta (MonedaPropuestaId, Indice, Nombre, Abreviacion, Simbolo, Fraccion, TipoDeCambio, ConfiguracionMonedaId) VALUES
  (1, 0, N'Pesos', N'MXN', N'$', N'/100 M.N.', 1, NULL), (2, 1, N'Pesos', N'MXN', N'$', N'/100 M.N.', 1, NULL), (3, 2, N'Dólares', N'USD', N'US$', N'/100 USD', 20, NULL);
INSERT INTO ConfiguracionMoneda (ConfiguracionMonedaId, MonedaBaseId, Moneda1Id, Moneda2Id) VALUES (1, 1, 2, 3);
UPDATE MonedaPropuesta SET ConfiguracionMonedaId = 1;
INSERT INTO ConfiguracionEquipo (ConfiguracionEquipoId, TipoDeCalculoCargosFijos, PrimaSeguroAnualMoneda1, TasaDeInteresAnualMoneda1, PermitirAnalisisEnRentaEquipo, UtilizarPrimaDeSeguroEnEquipos, UtilizarTasaDeInteresEnEquipos)
  VALUES (1, 1, 3, 12, 1, 1, 1);
INSERT INTO FactorEquipoCH (FactorEquipoCHId, TipoFactor, Categoria, PorcentajeEnEspera, PorcentajeInactivo, Formula, FormulaAlias) VALUES
  (1, 1, 0, 50, 25, N'Va-Vr/Ve', N'D'), (2, 2, 0, 100, 100, N'(Va+Vr)*i/(2*Hea)', N'Im');
INSERT INTO ConfiguracionFactorEquipoCH (ConfiguracionFactorEquipoCHId, FactorEquipoCHId, ConfiguracionEquipoId, PorcentajeEnEspera, PorcentajeInactivo) VALUES (1, 1, 1, 50, 25), (2, 2, 1, 100, 100);
INSERT INTO ConfiguracionCalculoIndirectos (ConfiguracionCalculoIndirectosId, TipoDeDeCalculoOficinaCentral, PorcentajeGastoTotalOficinaCentral, MontoIngresoAnual, FechaInicio, FechaTermino,
  SincronizarFechasConPrograma, TipoDePeriodo, TipoDeAplicacionImportePersonal, AplicarConfiguracionManoObra, IncluirPersonalOficina, PorcentajeOficina, PorcentajeCampo)
  VALUES (1, 0, 10, 1000000, '2026-02-02', '2026-04-30', 1, 2, 0, 0, 0, 10, 5);
INSERT INTO HojaDePresupuesto (HojaDePresupuestoId, RenglonRaizId, CantidadesEnAgrupadores, NumerosGeneradores, RequiereRecalculo, AplicarPieDePreciosEnMonedaDeObra, ImporteTotal, CostoDirectoTotal)
  VALUES (1, NULL, 0, 0, 0, 0, 48070, 38000);
INSERT INTO ProyectoPropuesta (ProyectoPropuestaId, Nombre, Descripcion, Autor, FechaCreacion, ProjectTypeId, PresupuestoCerrado, FechaInicioProyecto, FechaFinProyecto,
  FechaInicioProgramaDeObra, FechaFinProgramaDeObra, TipoEscalatoria, ClienteId, ConcursanteId, HojaDePresupuestoId, ConfiguracionMonedaId, ConfiguracionEquipoId,
  ConfiguracionCalculoIndirectosId, Calle, Ciudad, CodigoPostal, Pais, ConcursoNumero, ConcursoDescripcion, ConcursoFechaDeConcurso,
  CalculosNombreImpuesto, CalculosPorcentajeImpuesto, CalculosDecimalesEnCostos, CalculosDecimalesEnCantidadesMatrices, CalculosDecimalesEnCantidadesPresupuesto,
  CalculosDecimalesEnPorcentajes, CalculosDecimalesEnFactoresCoeficientesEquipoCH, CalculosDecimalesEnCantidadesFASAR, CalculosDecimalesEnFactoresSobrecostos,
  CalculosAjustesAplicarAjustepp2423, CalculosAjustesAplicarAjustepp4439, IndirectoOficina, IndirectoCampo, Financiamiento, Utilidad, CargosAdicionales, OtrosPorcentajes,
  AplicarIndirectoOficina, AplicarIndirectoCampo, AplicarFinanciamiento, AplicarUtilidad, AplicarCargosAdicionales, ManoObraJornadaDeTrabajo, PorcentajeSobreNomina)
  VALUES (1, N'ObraDemo', N'Casa habitación de demostración', N'Ing. Pérez', '2026-01-05', N'proyectoPropuesta', 0, '2026-02-02', '2026-04-30', '2026-02-02', '2026-04-30', 0,
  1, 1, 1, 1, 1, 1, N'Av. Juárez 10', N'Puebla', N'72000', N'México', N'LP-001', N'Licitación pública de demostración', '2026-01-20',
  N'IVA', 16, 2, 4, 2, 2, 4, 6, 4, 0, 0, N'IO', N'IC', N'FN', N'UT', N'CA', N'OT',
  1, 1, 1, 1, 1, 8, 3);
INSERT INTO Indirecto (IndirectoId, TipoDeIndirecto, Posicion, Descripcion, FechaInicio, FechaTermino, Duracion, Periodos, ImportePeriodoOficina, PorcentajeParticipacion,
  ImporteParticipacionPeriodoOficina, TotalOficina, ImportePeriodoCampo, TotalCampo, ProyectoPropuestaId, IndirectoPadreId, TipoDeAgrupador, TipoDeAplicacion,
  PersonasEnOficina, PersonasEnCampo, SalarioBaseUnidad, UsarPlantillaFSR, FactorSalarioBase, SalarioBaseCotizacion, ObligacionObreroPatronal, FactorSalarioGravable,
  SumaPrestaciones, FSR, SalarioRealUnidad, SalarioBasePeriodo, SalarioRealPeriodo, CuotasPatronalesCampo, CuotasPatronalesOficina, PrestacionesDeLeyCampo, PrestacionesDeLeyOficina) VALUES
  (1, 0, 1, N'Indirectos', '2026-02-02', '2026-04-30', 0, 0, 0, 0, 0, 0, 0, 0, 1, NULL, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
  (2, 0, 2, N'Oficina central', '2026-02-02', '2026-04-30', 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 0, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
  (3, 1, 3, N'Renta y gastos de la oficina central', '2026-02-02', '2026-04-30', 10, 10, 10000, 0, 0, 100000, 0, 0, 1, 2, NULL, 4, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
  (4, 0, 4, N'Personal de campo', '2026-02-02', '2026-04-30', 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
  (5, 2, 5, N'Residente de obra', '2026-03-01', '2026-04-30', 2, 2, 0, 0, 0, 0, 950, 1900, 1, 4, NULL, NULL, 0, 1, 500, 0, 1, 500, 0, 1, 0, 1.9, 950, 1000, 1900, 0, 0, 0, 0);
INSERT INTO NaturalezaDeRecurso (NaturalezaDeRecursoId, TipoRecurso, Alias, ProyectoPropuestaId) VALUES (1, 1, N'Material', 1), (2, 2, N'Mano de obra', 1), (3, 4, N'Equipo', 1), (4, 7, N'Concepto', 1);
INSERT INTO Recurso (RecursoId, TipoRecurso, Composicion, Clave, Descripcion, UnidadMedida, Familia, UltimaActualizacion, Peso, CostoBase, CostoMonedaNacional, CostoMonedaExtranjera,
  CostoUnitario, CostoUnitarioMn, CostoUnitarioMe, Indice1, Indice2, Indice3, Indice4, Indice5, Indice6, NaturalezaDeRecursoId) VALUES
  (1, 1, 1, N'MAT-01', N'Cemento gris', N'ton', NULL, '2026-01-05', 0, 3000, 3000, 0, 3000, 3000, 0, 0, 0, 0, 0, 0, 0, 1),
  (2, 1, 1, N'MAT-02', N'Arena', N'm3', NULL, '2026-01-05', 0, 400, 400, 0, 400, 400, 0, 0, 0, 0, 0, 0, 0, 1),
  (3, 2, 1, N'MO-01', N'Cuadrilla de albañil y peón', N'jor', NULL, '2026-01-05', 0, 1000, 1000, 0, 1000, 1000, 0, 0, 0, 0, 0, 0, 0, 2),
  (4, 4, 1, N'EQ-01', N'Revolvedora de un saco', N'hr', NULL, '2026-01-05', 0, 100, 100, 0, 100, 100, 0, 0, 0, 0, 0, 0, 0, 3),
  (5, 7, 2, N'C-01', N'Firme de concreto de 10 cm', N'm2', NULL, '2026-01-05', 0, 200, 200, 0, 200, 200, 0, 0, 0, 0, 0, 0, 0, 4),
  (6, 7, 2, N'C-02', N'Muro de block de 15 cm', N'm2', NULL, '2026-01-05', 0, 300, 300, 0, 300, 300, 0, 0, 0, 0, 0, 0, 0, 4),
  (7, 7, 2, N'C-03', N'Plantilla de concreto de 5 cm', N'm2', NULL, '2026-01-05', 0, 100, 100, 0, 100, 100, 0, 0, 0, 0, 0, 0, 0, 4);
INSERT INTO ManoDeObra (RecursoId, SalarioBase, SalarioBaseMonedaNacional, SalarioBaseMonedaExtranjera, SalarioTabulado, FactorDeSalarioReal, FactorSalarioBase, FactorSalarioGravable, UtilizarHojaDeFsr)
  VALUES (3, 625, 625, 0, 625, 1.6, 1, 1, 0);
INSERT INTO Equipo (RecursoId, Propietario, Origen, Marca, Modelo) VALUES (4, 1, 1, N'Demo', N'R-1');
INSERT INTO MatrizDeRecursos (MatrizDeRecursosId, Rendimiento, Total, TotalMoneda1, TotalMoneda2, TotalDeMaterial, TotalDeManoDeObra, TotalDeHerramienta, TotalDeEquipo) VALUES
  (5, 1, 200, 200, 0, 80, 100, 0, 20), (6, 1, 300, 300, 0, 50, 250, 0, 0), (7, 1, 100, 100, 0, 40, 50, 0, 10);
INSERT INTO RecursoComponente (RecursoComponenteId, MatrizDeRecursosId, RecursoId, Indice, ExpresionCantidad, Cantidad, Rendimiento, NoElementos, DefineRendimientoActividad,
  ExcluirDelCalculoDePorcentajes, Costo, Total) VALUES
  (1, 5, 1, 1, N'0.02', 0.02, 1, 1, 0, 0, 3000, 60.00),
  (2, 5, 2, 2, N'0.05', 0.05, 1, 1, 0, 0, 400, 20.00),
  (3, 5, 3, 3, N'0.1', 0.1, 1, 1, 0, 0, 1000, 100.0),
  (4, 5, 4, 4, N'0.2', 0.2, 1, 1, 0, 0, 100, 20.0),
  (5, 6, 1, 1, N'0.01', 0.01, 1, 1, 0, 0, 3000, 30.00),
  (6, 6, 2, 2, N'0.05', 0.05, 1, 1, 0, 0, 400, 20.00),
  (7, 6, 3, 3, N'0.25', 0.25, 1, 1, 0, 0, 1000, 250.00),
  (8, 7, 1, 1, N'0.01', 0.01, 1, 1, 0, 0, 3000, 30.00),
  (9, 7, 2, 2, N'0.025', 0.025, 1, 1, 0, 0, 400, 10.000),
  (10, 7, 3, 3, N'0.05', 0.05, 1, 1, 0, 0, 1000, 50.00),
  (11, 7, 4, 4, N'0.1', 0.1, 1, 1, 0, 0, 100, 10.0);
INSERT INTO RenglonDePresupuesto (RenglonDePresupuestoId, HojaDePresupuestoId, RenglonPadreId, TipoRenglonPresupuesto, Origen, Nivel, NumHijos, Indice, ClaveDeRenglon, Descripcion,
  RecursoConceptoId, ExpresionCantidad, Cantidad, CantidadExtra, Piezas, TipoDePieDePrecios, CostoBase, PrecioUnitario, PrecioUnitarioMonedaNacional, PrecioUnitarioMonedaExtranjera,
  TotalCostoDirecto, Total, TotalMonedaNacional, TotalMonedaExtranjera, TotalDeMaterial, TotalDeManoDeObra, TotalDeHerramienta, TotalDeEquipo,
  FechaInicio, FechaFin, DiasCalendario, DiasTrabajables, CantidadProgramada, TotalProgramado, EstaProgramada, DistribucionesEditadas) VALUES
  (1, 1, NULL, 3, 0, -1, 2, 0, NULL, N'Presupuesto', NULL, NULL, 1, 0, 0, 0, 38000, 48070, 48070, 0, 38000, 48070, 48070, 0, 9600, 27000, 0, 1400, '2026-02-02', '2026-04-30', 88, 76, 0, 0, 0, 0),
  (2, 1, 1, 1, 0, 0, 2, 1, N'A', N'Cimentación', NULL, NULL, 1, 0, 0, 0, 14000, 17710, 17710, 0, 14000, 17710, 17710, 0, 5600, 7000, 0, 1400, '2026-02-02', '2026-04-30', 88, 76, 0, 0, 0, 0),
  (3, 1, 2, 2, 0, 1, 0, 2, N'A-01', N'Plantilla de concreto de 5 cm', 7, N'40', 40, 0, 0, 0, 100, 126.5, 126.5, 0, 4000, 5060, 5060, 0, 1600, 2000, 0, 400, '2026-02-02', '2026-04-30', 88, 76, 0, 0, 0, 0),
  (4, 1, 2, 2, 0, 1, 0, 3, N'A-02', N'Firme de concreto de 10 cm', 5, N'50', 50, 0, 0, 0, 200, 253, 253, 0, 10000, 12650, 12650, 0, 4000, 5000, 0, 1000, '2026-02-02', '2026-04-30', 88, 76, 0, 0, 0, 0),
  (5, 1, 1, 1, 0, 0, 1, 4, N'B', N'Albañilería', NULL, NULL, 1, 0, 0, 0, 24000, 30360, 30360, 0, 24000, 30360, 30360, 0, 4000, 20000, 0, 0, '2026-02-02', '2026-04-30', 88, 76, 0, 0, 0, 0),
  (6, 1, 5, 2, 0, 1, 0, 5, N'B-01', N'Muro de block de 15 cm', 6, N'80', 80, 0, 0, 0, 300, 379.5, 379.5, 0, 24000, 30360, 30360, 0, 4000, 20000, 0, 0, '2026-02-02', '2026-04-30', 88, 76, 0, 0, 0, 0);
UPDATE HojaDePresupuesto SET RenglonRaizId = 1;
UPDATE RenglonDePresupuesto SET Familia = N'CIM' WHERE RenglonDePresupuestoId = 2;
UPDATE RenglonDePresupuesto SET Familia = N'ALB' WHERE RenglonDePresupuestoId = 5;
INSERT INTO Sobrecosto (SobrecostoId, HojaDePresupuestoId, RenglonDePresupuestoId, Nombre, Descripcion, Posicion, Tipo, Expresion, ValorMn, ValorMe, ValorMo, SumaEnTotal, SeImprime,
  IngresoDeFinanciamiento, EgresoDeFinanciamiento, ResultadoMn, ResultadoMe, ResultadoMo, ResultadoTotalMo) VALUES
  (1, 1, NULL, N'IO', N'Indirectos de oficina', 0, 0, N'CostoDirecto*PIO/100', 10, 0, 10, 1, 1, 0, 0, 0, 0, 0, 0),
  (2, 1, NULL, N'IC', N'Indirectos de campo', 1, 0, N'CostoDirecto*PIC/100', 5, 0, 5, 1, 1, 0, 0, 0, 0, 0, 0),
  (3, 1, NULL, N'SUB1', N'Subtotal', 2, 1, N'CostoDirecto+IO+IC', 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0),
  (4, 1, NULL, N'FN', N'Financiamiento', 3, 0, N'SUB1*PFN/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (5, 1, NULL, N'SUB2', N'Subtotal', 4, 1, N'SUB1+FN', 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0),
  (6, 1, NULL, N'UT', N'Utilidad', 5, 0, N'SUB2*PUT/100', 10, 0, 10, 1, 1, 0, 0, 0, 0, 0, 0),
  (7, 1, NULL, N'SUB3', N'Subtotal', 6, 1, N'SUB2+UT', 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0),
  (8, 1, NULL, N'CA', N'Cargos adicionales', 7, 0, N'SUB3*PCA/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (9, 1, NULL, N'SUB4', N'Subtotal', 8, 1, N'SUB3+CA', 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0),
  (10, 1, NULL, N'OT', N'Otro porcentaje', 9, 0, N'SUB4*POT/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (11, 1, NULL, N'TOTAL', N'Total sobrecostos', 10, 2, N'IO+IC+FN+UT+CA+OT', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  (12, NULL, 3, N'IO', N'Indirectos de oficina', 0, 0, N'CostoDirecto*PIO/100', 10, 0, 10, 1, 1, 0, 0, 10.0, 0, 10.0, 10.0),
  (13, NULL, 3, N'IC', N'Indirectos de campo', 1, 0, N'CostoDirecto*PIC/100', 5, 0, 5, 1, 1, 0, 0, 5.0, 0, 5.0, 5.0),
  (14, NULL, 3, N'SUB1', N'Subtotal', 2, 1, N'CostoDirecto+IO+IC', 0, 0, 0, 0, 1, 0, 0, 115.0, 0, 115.0, 115.0),
  (15, NULL, 3, N'FN', N'Financiamiento', 3, 0, N'SUB1*PFN/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (16, NULL, 3, N'SUB2', N'Subtotal', 4, 1, N'SUB1+FN', 0, 0, 0, 0, 1, 0, 0, 115.0, 0, 115.0, 115.0),
  (17, NULL, 3, N'UT', N'Utilidad', 5, 0, N'SUB2*PUT/100', 10, 0, 10, 1, 1, 0, 0, 11.5, 0, 11.5, 11.5),
  (18, NULL, 3, N'SUB3', N'Subtotal', 6, 1, N'SUB2+UT', 0, 0, 0, 0, 1, 0, 0, 126.5, 0, 126.5, 126.5),
  (19, NULL, 3, N'CA', N'Cargos adicionales', 7, 0, N'SUB3*PCA/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (20, NULL, 3, N'SUB4', N'Subtotal', 8, 1, N'SUB3+CA', 0, 0, 0, 0, 1, 0, 0, 126.5, 0, 126.5, 126.5),
  (21, NULL, 3, N'OT', N'Otro porcentaje', 9, 0, N'SUB4*POT/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (22, NULL, 3, N'TOTAL', N'Total sobrecostos', 10, 2, N'IO+IC+FN+UT+CA+OT', 0, 0, 0, 0, 0, 0, 0, 26.5, 0, 26.5, 26.5),
  (23, NULL, 4, N'IO', N'Indirectos de oficina', 0, 0, N'CostoDirecto*PIO/100', 10, 0, 10, 1, 1, 0, 0, 20.0, 0, 20.0, 20.0),
  (24, NULL, 4, N'IC', N'Indirectos de campo', 1, 0, N'CostoDirecto*PIC/100', 5, 0, 5, 1, 1, 0, 0, 10.0, 0, 10.0, 10.0),
  (25, NULL, 4, N'SUB1', N'Subtotal', 2, 1, N'CostoDirecto+IO+IC', 0, 0, 0, 0, 1, 0, 0, 230.0, 0, 230.0, 230.0),
  (26, NULL, 4, N'FN', N'Financiamiento', 3, 0, N'SUB1*PFN/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (27, NULL, 4, N'SUB2', N'Subtotal', 4, 1, N'SUB1+FN', 0, 0, 0, 0, 1, 0, 0, 230.0, 0, 230.0, 230.0),
  (28, NULL, 4, N'UT', N'Utilidad', 5, 0, N'SUB2*PUT/100', 10, 0, 10, 1, 1, 0, 0, 23.0, 0, 23.0, 23.0),
  (29, NULL, 4, N'SUB3', N'Subtotal', 6, 1, N'SUB2+UT', 0, 0, 0, 0, 1, 0, 0, 253.0, 0, 253.0, 253.0),
  (30, NULL, 4, N'CA', N'Cargos adicionales', 7, 0, N'SUB3*PCA/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (31, NULL, 4, N'SUB4', N'Subtotal', 8, 1, N'SUB3+CA', 0, 0, 0, 0, 1, 0, 0, 253.0, 0, 253.0, 253.0),
  (32, NULL, 4, N'OT', N'Otro porcentaje', 9, 0, N'SUB4*POT/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (33, NULL, 4, N'TOTAL', N'Total sobrecostos', 10, 2, N'IO+IC+FN+UT+CA+OT', 0, 0, 0, 0, 0, 0, 0, 53.0, 0, 53.0, 53.0),
  (34, NULL, 6, N'IO', N'Indirectos de oficina', 0, 0, N'CostoDirecto*PIO/100', 10, 0, 10, 1, 1, 0, 0, 30.0, 0, 30.0, 30.0),
  (35, NULL, 6, N'IC', N'Indirectos de campo', 1, 0, N'CostoDirecto*PIC/100', 5, 0, 5, 1, 1, 0, 0, 15.0, 0, 15.0, 15.0),
  (36, NULL, 6, N'SUB1', N'Subtotal', 2, 1, N'CostoDirecto+IO+IC', 0, 0, 0, 0, 1, 0, 0, 345.0, 0, 345.0, 345.0),
  (37, NULL, 6, N'FN', N'Financiamiento', 3, 0, N'SUB1*PFN/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (38, NULL, 6, N'SUB2', N'Subtotal', 4, 1, N'SUB1+FN', 0, 0, 0, 0, 1, 0, 0, 345.0, 0, 345.0, 345.0),
  (39, NULL, 6, N'UT', N'Utilidad', 5, 0, N'SUB2*PUT/100', 10, 0, 10, 1, 1, 0, 0, 34.5, 0, 34.5, 34.5),
  (40, NULL, 6, N'SUB3', N'Subtotal', 6, 1, N'SUB2+UT', 0, 0, 0, 0, 1, 0, 0, 379.5, 0, 379.5, 379.5),
  (41, NULL, 6, N'CA', N'Cargos adicionales', 7, 0, N'SUB3*PCA/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (42, NULL, 6, N'SUB4', N'Subtotal', 8, 1, N'SUB3+CA', 0, 0, 0, 0, 1, 0, 0, 379.5, 0, 379.5, 379.5),
  (43, NULL, 6, N'OT', N'Otro porcentaje', 9, 0, N'SUB4*POT/100', 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0),
  (44, NULL, 6, N'TOTAL', N'Total sobrecostos', 10, 2, N'IO+IC+FN+UT+CA+OT', 0, 0, 0, 0, 0, 0, 0, 79.5, 0, 79.5, 79.5);
