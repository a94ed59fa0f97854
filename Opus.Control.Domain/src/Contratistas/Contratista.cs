namespace Opus.Control.Domain.Contratistas
{
    using System;
    using JalreRex.Domain;
    using Opus.Control.Domain.Comunes;

    /// <summary>
    /// Define la entidad de dominio de un contratista.
    /// </summary>
    public class Contratista
        : NotifyEntity, IOdooObject
    {
        #region Atributos

        private string direccionFiscal;

        private string ciudadFiscal;

        private string estadoFiscal;

        private string codigoPostalFiscal;

        private string paisFiscal;
        private TipoContratista tipoContratista;

        private string razonSocial;

        private string rfc;

        private decimal capitalContable;

        private decimal capacidadNegociacion;

        private EstatusContratista estatus;

        private TipoPersona tipoPersona;

        private DateTime fechaUltimaActualizacion;

        private string direcciones;

        private string ciudad;

        private string estado;

        private string codigoPostal;

        private string pais;

        private bool fiscalMismoQueSocial;

        private string contacto;

        private string telefonos;

        private string correoElectronico;

        private string movil;

        private string fax;

        private string comentarios;

        private int calificacion;

        private DateTime registro;

        private string especialidad;

        private string registroIMSS;

        private string registroInfonavit;

        private string informacionLegal;

        private string representanteLegal;

        private string cniConstruccion;

        private string cniTransformacion;

        private string cniHierroAcero;

        private string cnmElectrico;

        private string sppProveedor;

        private string sppContratista;

        private string canaco;

        private string pemexProveedor;

        private string pemexContratista;

        private string apellidos;

        private string sar;

        private string tipoCausante;

        private int idOdoo;

        #endregion

        #region Constructores

        /// <summary>
        /// Initializes a new instance of the <see cref="Contratista" /> class.
        /// </summary>
        public Contratista()
        {
            // Both dates start from the local clock at construction. Loading stored values
            // afterwards replaces them and raises change notices.
            this.Registro = DateTime.Now;
            this.FechaUltimaActualizacion = DateTime.Now;
            // Clave starts as an empty string rather than null, so reads of Clave on a new
            // instance do not see null.
            this.Clave = string.Empty;
        }
        #endregion


        #region Propiedades

        /// <summary>
        /// Obtiene o establece el tipo de contratista, este contratista puede ser fabricante, proveedor o servicios.
        /// </summary>
        public virtual TipoContratista TipoContratista
        {
            get
            {
                return this.tipoContratista;
            }

            set
            {
                // The early return keeps repeated assignments of the same value from raising
                // notifications. Every setter in this class follows this pattern.
                if (this.tipoContratista == value)
                {
                    return;
                }

                this.tipoContratista = value;
                this.NotifyPropertyChanged(nameof(this.TipoContratista));
            }
        }

        /// <summary>
        /// Obtiene o establece la razón social del contratista.
        /// </summary>
        public virtual string RazonSocial
        {
            get
            {
                return this.razonSocial;
            }

            set
            {
                // Ordinal comparison makes a case-only edit, such as "abc" to "ABC", a real change
                // that notifies. Null and null are equal, but null and "" are not, so switching
                // between them raises a notice.
                if (string.Equals(this.razonSocial, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.razonSocial = value;
                this.NotifyPropertyChanged(nameof(this.RazonSocial));
            }
        }

        /// <summary>
        /// Obtiene o establece el RFC del contratista
        /// </summary>
        public virtual string RFC
        {
            get
            {
                return this.rfc;
            }

            set
            {
                if (string.Equals(this.rfc, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.rfc = value;
                this.NotifyPropertyChanged(nameof(this.RFC));
            }
        }

        /// <summary>
        /// Obtiene o establece el capital contable de la empresa contratista.
        /// </summary>
        public virtual decimal CapitalContable
        {
            get
            {
                return this.capitalContable;
            }

            set
            {
                // decimal.Equals compares numeric value, so 1.0 and 1.00 count as equal. Changing
                // only the scale is ignored and neither stored nor notified.
                if (decimal.Equals(this.capitalContable, value))
                {
                    return;
                }

                this.capitalContable = value;
                this.NotifyPropertyChanged(nameof(this.CapitalContable));
            }
        }

        /// <summary>
        /// Obtiene o establece la capacidad de negociación de la empresa contratista.
        /// </summary>
        public virtual decimal CapacidadNegociacion
        {
            get
            {
                return this.capacidadNegociacion;
            }

            set
            {
                // decimal.Equals compares numeric value, so 5.0 replacing 5.00 is skipped and the
                // old scale stays stored.
                if (decimal.Equals(this.capacidadNegociacion, value))
                {
                    return;
                }

                this.capacidadNegociacion = value;
                this.NotifyPropertyChanged(nameof(this.CapacidadNegociacion));
            }
        }

        /// <summary>
        /// Obtiene o establece el estatus de la empresa contratista.
        /// </summary>
        public virtual EstatusContratista Estatus
        {
            get
            {
                return this.estatus;
            }

            set
            {
                if (this.estatus == value)
                {
                    return;
                }

                this.estatus = value;
                this.NotifyPropertyChanged(nameof(this.Estatus));
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo de persona del contratista.
        /// </summary>
        public virtual TipoPersona TipoPersona
        {
            get
            {
                return this.tipoPersona;
            }

            set
            {
                if (this.tipoPersona == value)
                {
                    return;
                }

                this.tipoPersona = value;
                this.NotifyPropertyChanged(nameof(this.TipoPersona));
            }
        }

        /// <summary>
        /// Obtiene o establece la última actualización del ocntratista.
        /// </summary>
        public virtual DateTime FechaUltimaActualizacion
        {
            get
            {
                return this.fechaUltimaActualizacion;
            }

            set
            {
                // DateTime.Equals compares ticks only and ignores Kind. A value with the same
                // ticks but a different Kind is skipped and the old Kind remains.
                if (DateTime.Equals(this.fechaUltimaActualizacion, value))
                {
                    return;
                }

                this.fechaUltimaActualizacion = value;
                this.NotifyPropertyChanged(nameof(this.FechaUltimaActualizacion));
            }
        }

        /// <summary>
        /// Obtiene o establece la dirección de la empresa.
        /// </summary>
        public virtual string Direcciones
        {
            get
            {
                return this.direcciones;
            }

            set
            {
                if (string.Equals(this.direcciones, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.direcciones = value;
                // DireccionFiscal can read through to Direcciones, so listeners bound to the
                // fiscal field must also be told when it changes. The fiscal notice is raised even
                // when the flag is off, where the fiscal value has not actually moved. Keep both
                // notices if the mirroring logic changes.
                this.NotifyPropertyChanged(nameof(this.DireccionFiscal));
                this.NotifyPropertyChanged(nameof(this.Direcciones));
            }
        }

        /// <summary>
        /// Obtiene o establece la ciudad donde se localiza la empresa.
        /// </summary>
        public virtual string Ciudad
        {
            get
            {
                return this.ciudad;
            }

            set
            {
                if (string.Equals(this.ciudad, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.ciudad = value;
                // CiudadFiscal may read through to Ciudad, so its notice goes out together with
                // this one.
                this.NotifyPropertyChanged(nameof(this.CiudadFiscal));
                this.NotifyPropertyChanged(nameof(this.Ciudad));
            }
        }

        /// <summary>
        /// Obtiene o establece el Estado donde se localiza la empresa.
        /// </summary>
        public virtual string Estado
        {
            get
            {
                return this.estado;
            }

            set
            {
                if (string.Equals(this.estado, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.estado = value;
                // EstadoFiscal may read through to Estado, so its notice goes out together with
                // this one.
                this.NotifyPropertyChanged(nameof(this.EstadoFiscal));
                this.NotifyPropertyChanged(nameof(this.Estado));
            }
        }

        /// <summary>
        /// Obtiene o establece el código postal de la ubicación de la empresa.
        /// </summary>
        public virtual string CodigoPostal
        {
            get
            {
                return this.codigoPostal;
            }

            set
            {
                if (string.Equals(this.codigoPostal, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.codigoPostal = value;
                // CodigoPostalFiscal may read through to CodigoPostal, so its notice goes out
                // together with this one.
                this.NotifyPropertyChanged(nameof(this.CodigoPostalFiscal));
                this.NotifyPropertyChanged(nameof(this.CodigoPostal));
            }
        }

        /// <summary>
        /// Obtiene o establece el Pais donde se localiza la empresa.
        /// </summary>
        public virtual string Pais
        {
            get
            {
                return this.pais;
            }

            set
            {
                if (string.Equals(this.pais, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.pais = value;
                // PaisFiscal may read through to Pais, so its notice goes out together with this
                // one.
                this.NotifyPropertyChanged(nameof(this.PaisFiscal));
                this.NotifyPropertyChanged(nameof(this.Pais));
            }
        }

        /// <summary>
        /// Obtiene o establece si la dirección fiscal es la misma que la dirección social de la empresa
        /// </summary>
        public virtual bool FiscalMismoQueSocial
        {
            get
            {
                return this.fiscalMismoQueSocial;
            }

            set
            {
                if (this.fiscalMismoQueSocial == value)
                {
                    return;
                }

                // Toggling the flag switches all five fiscal getters between the main and fiscal
                // backing fields at once. Every fiscal property is therefore notified, even though
                // none of their stored values changed. The flag's own notice comes last, after the
                // dependent values are already readable in their new form.
                this.fiscalMismoQueSocial = value;
                this.NotifyPropertyChanged(nameof(this.DireccionFiscal));
                this.NotifyPropertyChanged(nameof(this.CiudadFiscal));
                this.NotifyPropertyChanged(nameof(this.EstadoFiscal));
                this.NotifyPropertyChanged(nameof(this.CodigoPostalFiscal));
                this.NotifyPropertyChanged(nameof(this.PaisFiscal));
                this.NotifyPropertyChanged(nameof(this.FiscalMismoQueSocial));

            }
        }

        /// <summary>
        /// Obtiene o establece la dirección de la empresa.
        /// </summary>
        public virtual string DireccionFiscal
        {
            get
            {
                // While FiscalMismoQueSocial is true, the fiscal getters return the main-address
                // value, so the stored fiscal value is hidden but kept. Clearing the flag brings
                // back whatever was last stored in direccionFiscal.
                if (this.FiscalMismoQueSocial == true) return this.Direcciones;
                else return this.direccionFiscal;
            }

            set
            {
                // This compares against the backing field, not the getter. While the flag is set,
                // assigning the mirrored main address still counts as a change if direccionFiscal
                // held something else. The value is stored even though reads keep returning
                // Direcciones until the flag is cleared.
                if (string.Equals(this.direccionFiscal, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.direccionFiscal = value;
                this.NotifyPropertyChanged(nameof(this.DireccionFiscal));
            }
        }

        /// <summary>
        /// Obtiene o establece la ciudad donde se localiza la empresa.
        /// </summary>
        public virtual string CiudadFiscal
        {
            get
            {
                // Same mirroring rule as DireccionFiscal: with the flag set, this reads Ciudad and
                // the stored ciudadFiscal is kept but hidden.
                if (this.FiscalMismoQueSocial == true) return this.Ciudad;
                else return this.ciudadFiscal;
            }

            set
            {
                // Compares with the hidden field, so a write while mirroring updates the value
                // that will reappear once the flag is cleared.
                if (string.Equals(this.ciudadFiscal, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.ciudadFiscal = value;
                this.NotifyPropertyChanged(nameof(this.CiudadFiscal));
            }
        }

        /// <summary>
        /// Obtiene o establece el Estado donde se localiza la empresa.
        /// </summary>
        public virtual string EstadoFiscal
        {
            get
            {
                // Same mirroring rule: with the flag set, this reads Estado instead of
                // estadoFiscal.
                if (this.FiscalMismoQueSocial == true) return this.Estado;
                else return this.estadoFiscal;
            }

            set
            {
                // Compares with the hidden field, so a write while mirroring updates the value
                // that will reappear once the flag is cleared.
                if (string.Equals(this.estadoFiscal, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.estadoFiscal = value;
                this.NotifyPropertyChanged(nameof(this.EstadoFiscal));
            }
        }

        /// <summary>
        /// Obtiene o establece el código postal de la ubicación de la empresa.
        /// </summary>
        public virtual string CodigoPostalFiscal
        {
            get
            {
                // Same mirroring rule: with the flag set, this reads CodigoPostal instead of
                // codigoPostalFiscal.
                if (this.FiscalMismoQueSocial == true) return this.CodigoPostal;
                else return this.codigoPostalFiscal;
            }

            set
            {
                // Compares with the hidden field, so a write while mirroring updates the value
                // that will reappear once the flag is cleared.
                if (string.Equals(this.codigoPostalFiscal, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.codigoPostalFiscal = value;
                this.NotifyPropertyChanged(nameof(this.CodigoPostalFiscal));
            }
        }

        /// <summary>
        /// Obtiene o establece el Pais donde se localiza la empresa.
        /// </summary>
        public virtual string PaisFiscal
        {
            get
            {
                // Same mirroring rule: with the flag set, this reads Pais instead of paisFiscal.
                if (this.FiscalMismoQueSocial == true) return this.Pais;
                else return this.paisFiscal;
            }

            set
            {
                // Compares with the hidden field, so a write while mirroring updates the value
                // that will reappear once the flag is cleared.
                if (string.Equals(this.paisFiscal, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.paisFiscal = value;
                this.NotifyPropertyChanged(nameof(this.PaisFiscal));
            }
        }

        /// <summary>
        /// Obtiene o establece el contacto del contratista.
        /// </summary>
        public virtual string Contacto
        {
            get
            {
                return this.contacto;
            }

            set
            {
                if (string.Equals(this.contacto, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.contacto = value;
                this.NotifyPropertyChanged(nameof(this.Contacto));
            }
        }

        /// <summary>
        /// Obtiene o establece los telefono del contratista.
        /// </summary>
        public virtual string Telefonos
        {
            get
            {
                return this.telefonos;
            }

            set
            {
                if (string.Equals(this.telefonos, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.telefonos = value;
                this.NotifyPropertyChanged(nameof(this.Telefonos));
            }
        }

        /// <summary>
        /// Obtiene o establece el correo electrónico del contratista.
        /// </summary>
        public virtual string CorreoElectronico
        {
            get
            {
                return this.correoElectronico;
            }

            set
            {
                if (string.Equals(this.correoElectronico, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.correoElectronico = value;
                this.NotifyPropertyChanged(nameof(this.CorreoElectronico));
            }
        }

        /// <summary>
        /// Obtiene o establece el número de teléfono móvil del contratista.
        /// </summary>
        public virtual string Movil
        {
            get
            {
                return this.movil;
            }

            set
            {
                if (string.Equals(this.movil, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.movil = value;
                this.NotifyPropertyChanged(nameof(this.Movil));
            }
        }

        /// <summary>
        /// Obtiene o establece el fax del contratista.
        /// </summary>
        public virtual string Fax
        {
            get
            {
                return this.fax;
            }

            set
            {
                if (string.Equals(this.fax, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.fax = value;
                this.NotifyPropertyChanged(nameof(this.Fax));
            }
        }

        /// <summary>
        /// Obtiene o establece la descripción / comentarios del contratista.
        /// </summary>
        public virtual string Comentarios
        {
            get
            {
                return this.comentarios;
            }

            set
            {
                if (string.Equals(this.comentarios, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.comentarios = value;
                this.NotifyPropertyChanged(nameof(this.Comentarios));
            }
        }

        /// <summary>
        /// Obtiene o establece la calificación del contratista.
        /// </summary>
        public virtual int Calificacion
        {
            get
            {
                return this.calificacion;
            }

            set
            {
                // Any int is accepted here, with no range check on the rating. Only an unchanged
                // value is skipped.
                if (this.calificacion == value)
                {
                    return;
                }

                this.calificacion = value;
                this.NotifyPropertyChanged(nameof(this.Calificacion));
            }
        }

        /// <summary>
        /// Obtiene o establece la fecha de registro del contratista.
        /// </summary>
        public virtual DateTime Registro
        {
            get
            {
                return this.registro;
            }

            set
            {
                // DateTime.Equals compares ticks only, so the same instant with another Kind does
                // not replace the stored value.
                if (DateTime.Equals(this.registro, value))
                {
                    return;
                }

                this.registro = value;
                this.NotifyPropertyChanged(nameof(this.Registro));
            }
        }

        /// <summary>
        /// Obtiene o establece la especialidad del contratista.
        /// </summary>
        public virtual string Especialidad
        {
            get
            {
                return this.especialidad;
            }

            set
            {
                if (string.Equals(this.especialidad, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.especialidad = value;
                this.NotifyPropertyChanged(nameof(this.Especialidad));
            }
        }

        /// <summary>
        /// Obtiene o establece el registro ante el IMSS del contratista.
        /// </summary>
        public virtual string RegistroIMSS
        {
            get
            {
                return this.registroIMSS;
            }

            set
            {
                if (string.Equals(this.registroIMSS, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.registroIMSS = value;
                this.NotifyPropertyChanged(nameof(this.RegistroIMSS));
            }
        }

        /// <summary>
        /// Obtiene o establece el registro ante el Infonavit del contratista.
        /// </summary>
        public virtual string RegistroInfonavit
        {
            get
            {
                return this.registroInfonavit;
            }

            set
            {
                if (string.Equals(this.registroInfonavit, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.registroInfonavit = value;
                this.NotifyPropertyChanged(nameof(this.RegistroInfonavit));
            }
        }

        /// <summary>
        /// Obtiene o establece la información legal del contratista.
        /// </summary>
        public virtual string InformacionLegal
        {
            get
            {
                return this.informacionLegal;
            }

            set
            {
                if (string.Equals(this.informacionLegal, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.informacionLegal = value;
                this.NotifyPropertyChanged(nameof(this.InformacionLegal));
            }
        }

        /// <summary>
        /// Obtiene o establece la representante legal del contratista.
        /// </summary>
        public virtual string RepresentanteLegal
        {
            get
            {
                return this.representanteLegal;
            }

            set
            {
                if (string.Equals(this.representanteLegal, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.representanteLegal = value;
                this.NotifyPropertyChanged(nameof(this.RepresentanteLegal));
            }
        }

        /// <summary>
        /// Obtiene o establece el registro a CNI construcción del contratista.
        /// </summary>
        public virtual string CNIConstruccion
        {
            get
            {
                return this.cniConstruccion;
            }

            set
            {
                if (string.Equals(this.cniConstruccion, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.cniConstruccion = value;
                this.NotifyPropertyChanged(nameof(this.CNIConstruccion));
            }
        }

        /// <summary>
        /// Obtiene o establece el registro a CNI transformación del contratista.
        /// </summary>
        public virtual string CNITransformacion
        {
            get
            {
                return this.cniTransformacion;
            }

            set
            {
                if (string.Equals(this.cniTransformacion, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.cniTransformacion = value;
                this.NotifyPropertyChanged(nameof(this.CNITransformacion));
            }
        }

        /// <summary>
        /// Obtiene o establece el registro a CNI hierro y acero del contratista.
        /// </summary>
        public virtual string CNIHierroAcero
        {
            get
            {
                return this.cniHierroAcero;
            }

            set
            {
                if (string.Equals(this.cniHierroAcero, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.cniHierroAcero = value;
                this.NotifyPropertyChanged(nameof(this.CNIHierroAcero));
            }
        }

        /// <summary>
        /// Obtiene o establece el registro a CNM eléctrico del contratista.
        /// </summary>
        public virtual string CNMElectrico
        {
            get
            {
                return this.cnmElectrico;
            }

            set
            {
                if (string.Equals(this.cnmElectrico, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.cnmElectrico = value;
                this.NotifyPropertyChanged(nameof(this.CNMElectrico));
            }
        }

        /// <summary>
        /// Obtiene o establece el registro de SPP Proveedor del contratista.
        /// </summary>
        public virtual string SPPProveedor
        {
            get
            {
                return this.sppProveedor;
            }

            set
            {
                if (string.Equals(this.sppProveedor, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.sppProveedor = value;
                this.NotifyPropertyChanged(nameof(this.SPPProveedor));
            }
        }

        /// <summary>
        /// Obtiene o establece el registro de SPP Contratista del contratista.
        /// </summary>
        public virtual string SPPContratista
        {
            get
            {
                return this.sppContratista;
            }

            set
            {
                if (string.Equals(this.sppContratista, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.sppContratista = value;
                this.NotifyPropertyChanged(nameof(this.SPPContratista));
            }
        }

        /// <summary>
        /// Obtiene o establece el registro de CANACO del contratista.
        /// </summary>
        public virtual string CANACO
        {
            get
            {
                return this.canaco;
            }

            set
            {
                if (string.Equals(this.canaco, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.canaco = value;
                this.NotifyPropertyChanged(nameof(this.CANACO));
            }
        }

        /// <summary>
        /// Obtiene o establece el registro de PEMEX Proveedor del contratista.
        /// </summary>
        public virtual string PEMEXProveedor
        {
            get
            {
                return this.pemexProveedor;
            }

            set
            {
                if (string.Equals(this.pemexProveedor, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.pemexProveedor = value;
                this.NotifyPropertyChanged(nameof(this.PEMEXProveedor));
            }
        }

        /// <summary>
        /// Obtiene o establece el registro de PEMEX Contratista del contratista.
        /// </summary>
        public virtual string PEMEXContratista
        {
            get
            {
                return this.pemexContratista;
            }

            set
            {
                if (string.Equals(this.pemexContratista, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.pemexContratista = value;
                this.NotifyPropertyChanged(nameof(this.PEMEXContratista));
            }
        }

        /// <summary>
        /// Obtiene o establece los apellidos del representante.
        /// </summary>
        public virtual string Apellidos
        {
            get
            {
                return this.apellidos;
            }

            set
            {
                if (string.Equals(this.apellidos, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.apellidos = value;
                this.NotifyPropertyChanged(nameof(this.Apellidos));
            }
        }

        /// <summary>
        /// Obtiene o establece el SAR del contratista.
        /// </summary>
        public virtual string SAR
        {
            get
            {
                return this.sar;
            }

            set
            {
                if (string.Equals(this.sar, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.sar = value;
                this.NotifyPropertyChanged(nameof(this.SAR));
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo de causante del contratista.
        /// </summary>
        public virtual string TipoCausante
        {
            get
            {
                return this.tipoCausante;
            }

            set
            {
                if (string.Equals(this.tipoCausante, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.tipoCausante = value;
                this.NotifyPropertyChanged(nameof(this.TipoCausante));
            }
        }

        /// <summary>
        /// Obtiene o establece el establece el Id del ODOO en caso de aun exista
        /// </summary>
        public virtual int IdOdoo
        {
            get
            {
                return this.idOdoo;
            }

            set
            {
                // A default of 0 is what a new instance holds until a value is assigned. Assigning
                // 0 to a new instance raises no notice.
                if (this.idOdoo == value)
                {
                    return;
                }

                this.idOdoo = value;
                this.NotifyPropertyChanged(nameof(this.IdOdoo));
            }
        }

        #endregion


        #region Métodos
        /// <summary>
        /// Verifica si el objeto dado es igual a esta instancia de Contratista.
        /// </summary>
        /// <param name="obj">Objeto a comparar con esta instancia.</param>
        /// <returns>Verdadero si los objetos son el mismo, falso en caso contrario.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact same runtime type, so a subclass instance never equals a base
            // instance even with the same Id.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            // Equality rests only on Id. Two instances of the same runtime type with equal Id are
            // equal even when every other field differs.
            return (obj as Contratista).Id == this.Id;
        }

        /// <summary>
        /// Obtiene el hash code de esta instancia.
        /// </summary>
        /// <returns>El valor del hash code.</returns>
        public override int GetHashCode()
        {
            // The hash follows Id, so Id must not change while the instance sits in a hashed
            // collection. Otherwise the instance can no longer be found there.
            return this.Id.GetHashCode();
        }
        #endregion
    }
}
