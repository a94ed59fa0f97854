/*
 * Exception type for an invalid matrix component; each constructor passes its message and inner
 * exception straight to Exception.
 */
using System;

namespace Opus.BusinessDomain.Recursos.Matrices {
	public class MatrizComponenteInvalidoException : Exception {
		public MatrizComponenteInvalidoException() {
		}

		public MatrizComponenteInvalidoException(string message) : base(message) {
		}

		public MatrizComponenteInvalidoException(string message, Exception innerException) : base(message, innerException) {
		}
	}
}
