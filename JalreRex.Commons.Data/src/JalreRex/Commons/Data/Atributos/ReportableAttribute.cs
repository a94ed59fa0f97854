/*
 * Property attribute that marks whether a value goes into a report. Yes and No are shared
 * instances, and equality looks only at the flag, so any instance built with true counts as the
 * default.
 */
using System;

namespace Jalrerex.Commons.Data.Atributos {
    /// <summary>
    /// Marca o campo que será exportado em relatório.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ReportableAttribute : Attribute {
        private bool reportable;

        public ReportableAttribute(bool reportable) {
            this.reportable = reportable;
        }

        public bool Reportable {
            get {return reportable;}
        }
    
        public static readonly ReportableAttribute Yes = new ReportableAttribute(true);
        public static readonly ReportableAttribute No = new ReportableAttribute(false);
    
        /// <summary>
        /// Refers to the same object as Yes.
        /// </summary>
        public static readonly ReportableAttribute Default = Yes;

        public override bool Equals(object obj) {
            if (obj == this) {
                return true;
            }

            ReportableAttribute other = obj as ReportableAttribute;
            // new ReportableAttribute(true) equals Yes, and null or other types are unequal.
            return (other != null) && (other.Reportable == Reportable);
        }

        public override int GetHashCode() {
            // Hashes only the flag, to match Equals.
            return reportable.GetHashCode();
        }

        public override bool IsDefaultAttribute() {
            // True whenever the flag is true.
            return Equals(Default);
        }
    }
}
