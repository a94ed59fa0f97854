/*
 * Keeps a catalogue contact's name, phone numbers, e-mail, mobile and fax encrypted in its fields,
 * passing each value through EncryptionService.Encrypt when set and Decrypt when read, and
 * compares contacts only by reference.
 */
using CatalogoGeneral.Utils;

namespace Opus.Control.CatalogoGeneral.Domain
{
	public class ContactoCatalogo 
	{
        /// <summary>
        /// Holds the encrypted form; each read of Nombre decrypts it again, so no clear-text copy
        /// is cached.
        /// </summary>
        private string _nombre;
        public virtual string Nombre
        {
            get { return EncryptionService.Decrypt(_nombre); }
            set { _nombre = EncryptionService.Encrypt(value); }
        }
        private string _telefonos;
        public virtual string Telefonos
        {
            get { return EncryptionService.Decrypt(_telefonos); }
            set { _telefonos = EncryptionService.Encrypt(value); }
        }

        private string _correoElectronico;
        public virtual string CorreoElectronico
        {
            get { return EncryptionService.Decrypt(_correoElectronico); }
            set { _correoElectronico = EncryptionService.Encrypt(value); }
        }

        private string _movil;
        public virtual string Movil
        {
            get { return EncryptionService.Decrypt(_movil); }
            set { _movil = EncryptionService.Encrypt(value); }
        }
        private string _fax;
        public virtual string Fax
        {
            get { return EncryptionService.Decrypt(_fax); }
            set { _fax = EncryptionService.Encrypt(value); }
        }
        public override int GetHashCode()
			{
				return base.GetHashCode();
			}
			
			/// <summary>
			/// Two contacts with identical fields are still unequal; the inherited hash code keeps
			/// GetHashCode consistent with this reference equality.
			/// </summary>
			public override bool Equals( object obj )
			{
				return ReferenceEquals( this, obj );
			}
			
			public bool Equals( ContactoCatalogo otro )
			{
				return ReferenceEquals( this, otro );
			}
	}
}
