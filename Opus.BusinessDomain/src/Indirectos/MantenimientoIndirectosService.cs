/*
 * Builds the default tree of indirect-cost groupers and concepts. The public entry point calls
 * seven private builders, each of which creates one branch from constant data and returns it as an
 * Indirecto. The entry point then adds the seven branches, in a fixed order, under a new root
 * grouper. Branches are AgrupadorIndirectos nodes holding GastoIndirecto cost lines, and the staff
 * branch adds a further level of Personal-type groupers that hold PersonalIndirecto rows. Posicion
 * values are hard-coded in every initializer, and the service has no fields, so the builders read
 * and write no shared state.
 */
using Opus.BusinessDomain.Indirectos.DTOS;
using Opus.BusinessDomain.Presupuesto;
using JalreRex.Commons.Data;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Indirectos
{
    /// <summary>
    /// Builds a fresh default tree of indirect-cost groupers and concepts on every call; nothing is
    /// cached, so each caller gets its own independent tree.
    /// </summary>
    public class MantenimientoIndirectosService
    {
        #region Métodos para la creación de Agrupadores Indirectos por Defecto del Modulo

        /// <summary>
        /// Este Método retorna un Agrupador de Tipo Indirecto que contiene la ramificación de
        /// agrupadores de conceptos de tipo indirecto que formaran parte de la base de cálculo.
        /// </summary>
        /// <returns></returns>
        public Indirecto ObtenerIndirectosDefault()
        {
            // Each branch is built before the root exists; the builders share no state, so their
            // call order does not matter, only the order of the Add calls below.
            var indirectosPersonal = CrearGastosIndirectosDePersonal();
            // The staff branch built just above uses every number from 1 to 9 except 5: 1 for its
            // grouper, 2 to 4 for its three staff groupers and 6 to 9 for its four cost lines.
            // That is why the premises grouper starts at 10.
            var indirectosInmuebles = CrearGastosIndirectosDeBienesInmuebles();
            // Every builder declares Indirecto as its return type, but each one here returns an
            // AgrupadorIndirectos, so all seven children of the root are groupers rather than
            // single cost lines.
            var indirectosServicios = CrearGastosIndirectosDeServicios();
            // The freight branch takes the numbers 18 to 22, between premises (10 to 17) and
            // office (23 to 29). A new default concept anywhere in this range would force every
            // later number to shift if the sequence is to stay gapless.
            var indirectosTrasladoDeInsumos = CrearGastosIndirectosDeTrasladoDeInsumos();
            // Premises, with seven cost lines, is the largest of the six branches that hold only
            // GastoIndirecto nodes; office, with six, comes next.
            var indirectosOficinaGral = CrearGastosIndirectosDeOficina();
            // The last two builders each return a grouper with exactly two cost lines. Their
            // numbers, 33 to 35 and 36 to 38, continue straight on from the services branch's 30
            // to 32.
            var indirectosPrevios = CrearGastosIndirectosPreviosAuxiliares();
            var indirectosFianzas = CrearGastosIndirectosPreviosGastosFianzas();

            // The root is a grouper with Posicion 0, so every default node below it has a larger
            // position.
            var agrupadorIndirectos = new AgrupadorIndirectos();
            // The root's description is a fixed literal, so every call yields roots with identical
            // text and structure that are still distinct objects.
            agrupadorIndirectos.Descripcion = "Cálculo de Indirectos";
            agrupadorIndirectos.Posicion = 0;

            // Branches are added in this order: staff, premises, services, freight, office,
            // preliminary works, insurance. Their Posicion values run 1, 10, 30, 18, 23, 33, 36,
            // so insertion order and Posicion order differ for services, freight and office.
            agrupadorIndirectos.Add(indirectosPersonal);
            // Swapping two of these lines reorders the root's children without changing any
            // Posicion value, which widens the gap between insertion order and numeric order.
            agrupadorIndirectos.Add(indirectosInmuebles);
            agrupadorIndirectos.Add(indirectosServicios);
            agrupadorIndirectos.Add(indirectosTrasladoDeInsumos);
            agrupadorIndirectos.Add(indirectosOficinaGral);
            agrupadorIndirectos.Add(indirectosPrevios);
            agrupadorIndirectos.Add(indirectosFianzas);

            // The returned tree holds 86 nodes. These are this root, ten groupers below it (seven
            // branches plus the three staff groupers) and 75 leaves (48 PersonalIndirecto rows and
            // 27 GastoIndirecto lines). Its module-wide positions cover 0 to 38, with only 5
            // missing.
            return agrupadorIndirectos;
        }


        /// <summary>
        /// Builds the staff branch: three Personal-type groupers of staff rows, then four plain
        /// cost lines for employer quotas, statutory benefits, travel and contract costs.
        /// </summary>
        private Indirecto CrearGastosIndirectosDePersonal()
        {
            // One unit instance, measured in working days, is shared by every staff row in this
            // branch; changing it on one row changes it for all of them.
            var unidadJornada = new UnidadMedida("jor", TipoUnidadMedida.Tiempo);
            // Sub-groupers number their children from 1 within themselves, while the plain cost
            // concepts use the module-wide sequence (6 to 9, then 10 to 38).
            var agrupadorEjecutivos = new AgrupadorIndirectos
                                    {
                                        Descripcion = "Personal directivo",
                                        Tipo = TipoDeAgrupador.Personal,
                                        Posicion = 2
                                    };

            // Each staff row sets only Descripcion, Posicion and Unidad. Every other member of
            // PersonalIndirecto is left as its constructor leaves it, and this builder supplies no
            // salary or day count.
            agrupadorEjecutivos.Add(new PersonalIndirecto
            {
                Descripcion = "Director general",
                Posicion = 1,
                Unidad = unidadJornada,
            });
            // The four manager rows take positions 2 to 5, directly after the general director at
            // 1.
            agrupadorEjecutivos.Add(new PersonalIndirecto
            {
                Descripcion = "Gerente de producción",
                Posicion = 2,
                Unidad = unidadJornada,
            });
            agrupadorEjecutivos.Add(new PersonalIndirecto
            {
                Descripcion = "Gerente de control",
                Posicion = 3,
                Unidad = unidadJornada,
            });
            agrupadorEjecutivos.Add(new PersonalIndirecto
            {
                Descripcion = "Gerente de planeación",
                Posicion = 4,
                Unidad = unidadJornada,
            });
            agrupadorEjecutivos.Add(new PersonalIndirecto
            {
                Descripcion = "Gerente de la obra",
                Posicion = 5,
                Unidad = unidadJornada,
            });
            // Positions in this grouper run 1 to 8 with no gaps. Inserting a row between two
            // existing ones means shifting the Posicion of every row after it if that gapless run
            // is to be kept.
            agrupadorEjecutivos.Add(new PersonalIndirecto
            {
                Descripcion = "Secretaria de la gerencia general",
                Posicion = 6,
                Unidad = unidadJornada,
            });
            agrupadorEjecutivos.Add(new PersonalIndirecto
            {
                Descripcion = "Secretaria de la gerencia de la obra",
                Posicion = 7,
                Unidad = unidadJornada,
            });
            // This is the eighth and last executive row, so the executive grouper ends with eight
            // children.
            agrupadorEjecutivos.Add(new PersonalIndirecto
            {
                Descripcion = "Subgerente de obra",
                Posicion = 8,
                Unidad = unidadJornada,
            });

            // Technical staff sits at Posicion 3, between executives (2) and administrative staff
            // (4).
            var agrupadorTecnico = new AgrupadorIndirectos
                                    {
                                        Descripcion = "Personal técnico",
                                        Tipo = TipoDeAgrupador.Personal,
                                        Posicion = 3
                                    };

            // Numbering restarts at 1 in this grouper, so the values 1 to 8 occur as Posicion in
            // all three staff groupers.
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Jefe del departamento técnico",
                Posicion = 1,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Jefe de proyectos",
                Posicion = 2,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Jefe de obras",
                Posicion = 3,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Jefe de costos",
                Posicion = 4,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Auxiliar de proyectos",
                Posicion = 5,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Auxiliar de obras",
                Posicion = 6,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Auxiliar de costos",
                Posicion = 7,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Secretaria del departamento técnico",
                Posicion = 8,
                Unidad = unidadJornada,
            });
            // The four resident rows run 9 to 12, and the survey crew follows at 13 to 15.
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Residente de obra local",
                Posicion = 9,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Residente de obra foránea",
                Posicion = 10,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Residente de urbanización",
                Posicion = 11,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Residente de instalaciones electromecánicas",
                Posicion = 12,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Topógrafo",
                Posicion = 13,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Ayudante de topógrafo",
                Posicion = 14,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Peón de topografía",
                Posicion = 15,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Ingeniero de seguridad",
                Posicion = 16,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Cadenero",
                Posicion = 17,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Dibujante",
                Posicion = 18,
                Unidad = unidadJornada,
            });
            // The superintendent at 19 is followed by the four overseer rows, 20 to 23. Positions
            // in this grouper match the order of the Add calls exactly.
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Superintendente de obra",
                Posicion = 19,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Sobrestante general",
                Posicion = 20,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Sobrestante de edificación",
                Posicion = 21,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Sobrestante de instalaciones electromecánicas",
                Posicion = 22,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Ayudante de sobrestante",
                Posicion = 23,
                Unidad = unidadJornada,
            });
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Laboratorista",
                Posicion = 24,
                Unidad = unidadJornada,
            });
            // The lab assistant closes the technical grouper at Posicion 25. That makes it the
            // largest of the three staff groupers, against 8 executive and 15 administrative rows.
            agrupadorTecnico.Add(new PersonalIndirecto
            {
                Descripcion = "Ayudante de laboratorista",
                Posicion = 25,
                Unidad = unidadJornada,
            });

            // Administrative staff sits at Posicion 4; the next module-wide number, 5, is not used
            // by any node in this tree.
            var agrupadorAdministrativo = new AgrupadorIndirectos
                                            {
                                                Descripcion = "Personal administrativo",
                                                Tipo = TipoDeAgrupador.Personal,
                                                Posicion = 4
                                            };
            // Numbering restarts at 1 again here, under the grouper whose own Posicion is 4.
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Jefe del departamento administrativo",
                Posicion = 1,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Secretaria del departamento administrativo",
                Posicion = 2,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Jefe del departamento de compras",
                Posicion = 3,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Jefe del departamento de personal",
                Posicion = 4,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Contador",
                Posicion = 5,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Auxiliar del departamento de personal",
                Posicion = 6,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Auxiliar del departamento de compras",
                Posicion = 7,
                Unidad = unidadJornada,
            });
            // The two warehouse rows at 8 and 9 follow the department heads and assistants, and
            // the last six rows, 10 to 15, complete the grouper.
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Almacenista general",
                Posicion = 8,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Auxiliar del almacenista general",
                Posicion = 9,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Recepcionista",
                Posicion = 10,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Mensajero",
                Posicion = 11,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Persona de limpieza",
                Posicion = 12,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Persona de mantenimiento",
                Posicion = 13,
                Unidad = unidadJornada,
            });
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Velador",
                Posicion = 14,
                Unidad = unidadJornada,
            });
            // The watchman row ends the administrative grouper at 15. Together with the 8
            // executive and 25 technical rows, the three groupers hold 48 staff rows, all
            // referring to the one day unit.
            agrupadorAdministrativo.Add(new PersonalIndirecto
            {
                Descripcion = "Vigilante",
                Posicion = 15,
                Unidad = unidadJornada,
            });

            // Only this concept and the next one carry a TipoDeAplicacion, so they are the only
            // default nodes with an explicit application type.
            var cuotasPatronales = new GastoIndirecto
                                    {
                                        Descripcion = "Cuotas patronales IMSS e INFONAVIT del personal",
                                        Tipo = TipoDeAplicacion.CuotasPatronales,
                                        Posicion = 6
                                    };

            // Its Posicion of 7 comes from the module-wide sequence right after the quota line's
            // 6, not from the staff groupers' own numbering from 1.
            var prestacionesDeLey = new GastoIndirecto
                                    {
                                        Descripcion = "Prestaciones LFT para el personal",
                                        Tipo = TipoDeAplicacion.PrestacionesDeLey,
                                        Posicion = 7
                                    };

            // Travel and the following concept leave Tipo at its default value.
            var pasajesYViaticos = new GastoIndirecto
                                    {
                                        Descripcion = "Pasajes y viáticos del personal",
                                        Posicion = 8
                                    };

            // At Posicion 9 this is the highest number in the staff branch, and the premises
            // grouper picks up at 10.
            var otrosGastos = new GastoIndirecto
                            {
                                Descripcion = "Los que deriven de la suscripción de contratos de trabajo del personal",
                                Posicion = 9
                            };

            // The staff grouper has no Tipo set, unlike its three Personal-type children.
            var agrupadorPersonal = new AgrupadorIndirectos
                                    {
                                        Descripcion = "Honorarios, sueldos y prestaciones",
                                        Posicion = 1
                                    };
            // Child order here is the order the staff branch is populated: the three staff
            // groupers, then the four cost lines.
            agrupadorPersonal.Add(agrupadorEjecutivos);
            agrupadorPersonal.Add(agrupadorTecnico);
            agrupadorPersonal.Add(agrupadorAdministrativo);
            // The four cost lines become siblings of the staff groupers, one level below the
            // branch grouper, rather than children of any staff grouper.
            agrupadorPersonal.Add(cuotasPatronales);
            agrupadorPersonal.Add(prestacionesDeLey);
            agrupadorPersonal.Add(pasajesYViaticos);
            agrupadorPersonal.Add(otrosGastos);

            // The branch returned holds 55 nodes below its grouper: three staff groupers, 48 staff
            // rows and four cost lines.
            return agrupadorPersonal;
        }

        /// <summary>
        /// Premises branch: grouper at Posicion 10 with concepts 11 to 17, continuing the
        /// module-wide numbering.
        /// </summary>
        private Indirecto CrearGastosIndirectosDeBienesInmuebles()
        {
            // This grouper, like the other five non-staff branch groupers, leaves Tipo unset.
            var agrupadorGastos = new AgrupadorIndirectos
            {
                Descripcion = "Depreciación, mantenimiento y rentas",
                Posicion = 10
            };
            // Cost lines set only Descripcion and Posicion. Unlike the staff rows they get no
            // Unidad, and apart from the two staff-branch lines with a TipoDeAplicacion, none of
            // them sets Tipo either.
            agrupadorGastos.Add(new GastoIndirecto
            {
                Descripcion = "Edificios y locales",
                Posicion = 11
            });
            agrupadorGastos.Add(new GastoIndirecto
            {
                Descripcion = "Locales de mantenimiento y guarda",
                Posicion = 12
            });
            agrupadorGastos.Add(new GastoIndirecto
            {
                Descripcion = "Instalaciones generales",
                Posicion = 13
            });
            agrupadorGastos.Add(new GastoIndirecto
            {
                Descripcion = "Bodegas",
                Posicion = 14
            });
            agrupadorGastos.Add(new GastoIndirecto
            {
                Descripcion = "Muebles y enseres",
                Posicion = 15
            });
            agrupadorGastos.Add(new GastoIndirecto
            {
                Descripcion = "Depreciación o renta y operación de vehículos",
                Posicion = 16
            });
            agrupadorGastos.Add(new GastoIndirecto
            {
                Descripcion = "Campamentos",
                Posicion = 17
            });

            // Seven concepts plus the grouper use the numbers 10 to 17, so the next branch in
            // numeric order starts at 18.
            return agrupadorGastos;
        }

        /// <summary>
        /// Freight branch: grouper at 18 with concepts 19 to 22; it is added to the root after
        /// services even though its positions come first.
        /// </summary>
        private Indirecto CrearGastosIndirectosDeTrasladoDeInsumos()
        {
            // The grouper takes 18 because premises ends at 17, and the four concepts below then
            // run 19 to 22 without gaps.
            var agrupadorGastos = new AgrupadorIndirectos
            {
                Descripcion = "Fletes y acarreos",
                Posicion = 18
            };
            agrupadorGastos.Add(new GastoIndirecto
            {
                Descripcion = "De campamentos",
                Posicion = 19
            });
            agrupadorGastos.Add(new GastoIndirecto
            {
                Descripcion = "De equipo de construcción",
                Posicion = 20
            });
            agrupadorGastos.Add(new GastoIndirecto
            {
                Descripcion = "De plantas y elementos para instalaciones",
                Posicion = 21
            });
            agrupadorGastos.Add(new GastoIndirecto
            {
                Descripcion = "De mobiliario",
                Posicion = 22
            });

            // Returned with four concepts, this branch uses 18 to 22 and leaves 23 for the office
            // grouper.
            return agrupadorGastos;
        }

        /// <summary>
        /// Office branch: grouper at 23 with concepts 24 to 29.
        /// </summary>
        private Indirecto CrearGastosIndirectosDeOficina()
        {
            // Office picks up at 23, directly after freight's last concept at 22.
            var agrupadorGastos = new AgrupadorIndirectos
                                    {
                                        Descripcion = "Gastos de oficina",
                                        Posicion = 23
                                    };
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Papelería y útiles de escritorio",
                                        Posicion = 24
                                    });
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Correos, teléfonos, telégrafos, radio",
                                        Posicion = 25
                                    });
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Situación de fondos",
                                        Posicion = 26
                                    });
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Copias y duplicados",
                                        Posicion = 27
                                    });
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Luz, gas y otros consumos",
                                        Posicion = 28
                                    });
            // The contest-costs line at 29 is the last office concept; services, next in numeric
            // order, starts at 30.
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Gastos de concursos",
                                        Posicion = 29
                                    });

            // Six concepts plus the grouper use 23 to 29.
            return agrupadorGastos;
        }

        /// <summary>
        /// Services branch: grouper at 30 with concepts 31 and 32; it is the third root child but
        /// has the highest positions of the first five branches.
        /// </summary>
        private Indirecto CrearGastosIndirectosDeServicios()
        {
            // Its 30 continues from the office branch's 29.
            var agrupadorGastos = new AgrupadorIndirectos
                                    {
                                        Descripcion = "Servicios",
                                        Posicion = 30
                                    };
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Consultores, asesores, servicios y laboratorios",
                                        Posicion = 31
                                    });
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Estudio e investigación",
                                        Posicion = 32
                                    });

            // With only two concepts, 31 and 32, this branch leaves 33 for the preliminary works
            // grouper.
            return agrupadorGastos;
        }

        /// <summary>
        /// Preliminary works branch: grouper at 33 with concepts 34 and 35.
        /// </summary>
        private Indirecto CrearGastosIndirectosPreviosAuxiliares()
        {
            // Grouper 33 follows directly after the last services concept at 32.
            var agrupadorGastos = new AgrupadorIndirectos
                                    {
                                        Descripcion = "Trabajos previos auxiliares",
                                        Posicion = 33
                                    };
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Construcción y conservación de caminos de acceso",
                                        Posicion = 34
                                    });
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Montajes y desmantelamiento de equipo",
                                        Posicion = 35
                                    });

            // Returned with two concepts, this branch uses 33 to 35, and insurance starts at 36.
            return agrupadorGastos;
        }

        /// <summary>
        /// Insurance and bonds branch: grouper at 36 with concepts 37 and 38, the last numbers in
        /// the default tree.
        /// </summary>
        private Indirecto CrearGastosIndirectosPreviosGastosFianzas()
        {
            // Grouper 36 follows the preliminary works branch's last number, 35.
            var agrupadorGastos = new AgrupadorIndirectos
                                    {
                                        Descripcion = "Seguros y fianzas",
                                        Posicion = 36
                                    };
            // Both concepts here set only Descripcion and Posicion, as every plain cost line
            // outside the staff branch does.
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Primas por seguros",
                                        Posicion = 37
                                    });
            agrupadorGastos.Add(new GastoIndirecto
                                    {
                                        Descripcion = "Primas por fianzas",
                                        Posicion = 38
                                    });

            // This branch is the last one added to the root, so the root's final child is also the
            // grouper holding the highest numbers.
            return agrupadorGastos;
        }
        #endregion
    }
}
