/*
 * Checks resources and their matrix components against four coded rules (001–004) and returns the
 * result items that the validator produces through OnBrokenRule. Both constructors store the
 * registries and a list of budget rows, then register the rules. ValidarReglas walks every
 * resource in the resource registry, validates it, then validates each component the component
 * registry returns for that resource's key. Rules 002 and 003 read the stored budget rows at
 * validation time, so they see the list's contents as they are when ValidarReglas runs.
 */
using Opus.BusinessDomain.Services.InspeccionReglasOpus;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Repositories;
using System.Collections.Generic;
using System.Linq;
namespace Opus.BusinessDomain.Services
{
    public class InspeccionReglasRecursosService : IInspeccionReglasOpusService
    {
        /// <summary>
        /// Created at field initialization, so it already exists when the constructors call
        /// InicializarReglas to fill it with rules.
        /// </summary>
        private readonly RuleItemsSimpleValidator validator = new RuleItemsSimpleValidator();
        private readonly RecursoRegistry recursoRegistry;
        private readonly RecursoComponenteRegistry recursoComponenteRegistry;
        /// <summary>
        /// Results are appended in walk order: a resource's own results come first, then those of
        /// its components, then the next resource's.
        /// </summary>
        public List<IValidationResultItem> ValidarReglas()
        {
            List<IValidationResultItem> result = new List<IValidationResultItem>();

            recursoRegistry.Recursos.ForEach(r =>
            {
                result.AddRange(validator.Validate(r, OnBrokenRule));

                recursoComponenteRegistry.ObtenerComponentesPorRecurso(r.Clave).ForEach(c =>
                {
                    result.AddRange(validator.Validate(c, OnBrokenRule));
                });
            });
            
            return result;
        }

        protected void InicializarReglas()
        {
            // Verifica que el recurso no tenga costo unitario en 0
            validator.AddRule<Recurso>(
                VerificaCostoUnitarioDeRecurso, "001",
                "El recurso tiene un costo unitario de cero: {0}, {1}"
                );

            // Verifica que los conceptos asignados en el presupuesto no tengan cantidad en 0
            validator.AddRule<RecursoConcepto>(
                VerificaConceptoCantidadDiferenteDeCero, "002",
                "El concepto tiene cantidad cero en el presupuesto programable: {0}, {1}"
                );

            // Verifica que el recurso se este usando al menos una vez en los conceptos del presupuesto
            validator.AddRule<Recurso>(
                VerificaRecursoParticipaEnPresupuesto, "003",
                "El recurso no se utiliza en el presupuesto programable: {0}, {1}"
                );

            // Verifica que un componente de las matrices tengo cantidad diferente de 0
            validator.AddRule<RecursoComponente>(
                c => { return c.Cantidad != decimal.Zero; }, "004",
                "El componente '{0}' de '{1}' tiene cantidad en cero."
                );
        }

        /// <summary>
        /// Every item is marked as Error. For a Recurso, {0} is its key and {1} is the literal text
        /// "Descripcion". For a RecursoComponente, {0} is the key of the component's resource, or
        /// null when it has none, and {1} is the key of the matrix's parent resource. For any other
        /// type, Description and DomainObjectId are left unset.
        /// </summary>
        private IValidationResultItem OnBrokenRule(IRuleItem rule, object obj)
        {
            IValidationResultItem result = new ValidationResultItem();
            
            result.RuleKey = rule.RuleKey;
            result.ResultType = ValidationResultType.Error;
            result.DomainObjectType = obj.GetType();

            var recurso = obj as Recurso;
            if(recurso != null)
            {
                result.Description = string.Format(rule.Description, recurso.Clave, "Descripcion");
                result.DomainObjectId = recurso.Oid;
            }
            var recursoComponente = obj as RecursoComponente;
            if (recursoComponente != null)
            {
                string recursoClave = null;
                if (recursoComponente.Recurso != null)
                    recursoClave = recursoComponente.Recurso.Clave;
                result.Description = string.Format(rule.Description, recursoClave, recursoComponente.Matriz.RecursoPadre.Clave);
                result.DomainObjectId = recursoComponente.Oid;
            }

            return result;
        }

        /// <summary>
        /// Objects that are not a Recurso pass. A RecursoConcepto passes if some budget row refers
        /// to its key. Otherwise, and for every other resource, it passes only if the component
        /// registry returns at least one entry for its key. For example, a concept with no budget
        /// row but with components still passes.
        /// </summary>
        private bool VerificaRecursoParticipaEnPresupuesto<T>(T obj)
        {
            var puedeEliminar = true;
            var recurso = obj as Recurso;
            if (recurso != null)
            {
                var concepto = recurso as RecursoConcepto;
                if (concepto != null)
                {
                    puedeEliminar = this.conceptos.Where(c => c.Concepto != null && c.Concepto.Clave == concepto.Clave).Any();
                }
                
                // Also reached when the concept was found in no budget row, so the registry check
                // acts as a second chance rather than a separate rule.
                if(!puedeEliminar || concepto == null)
                {
                    puedeEliminar = this.recursoComponenteRegistry.ObtenerComponentesPorRecurso(recurso.Clave).Any();
                }
            }

            return puedeEliminar;
        }

        /// <summary>
        /// An object that is not an IRecurso fails this rule. A percentage resource passes whatever
        /// its cost. Any other resource passes only if CostoUnitario is not zero.
        /// </summary>
        private bool VerificaCostoUnitarioDeRecurso<T>(T objeto)
        {
            var recurso = objeto as IRecurso;
            if (recurso == null) return false;
            if (recurso.EsPorcentaje) return true;
            return recurso.CostoUnitario != decimal.Zero;
        }

        /// <summary>
        /// Non-concepts pass. A concept fails if any of its budget rows has quantity zero, even
        /// when other rows for it are nonzero. For example, rows with quantities 5 and 0 make it
        /// fail.
        /// </summary>
        private bool VerificaConceptoCantidadDiferenteDeCero<T>(T obj)
        {
            var concepto = obj as RecursoConcepto;
            if (concepto == null) return true;

            bool noDebeSerEliminado = this.conceptos.Where(
                c => c.Concepto != null && c.Concepto.Clave == concepto.Clave && c.Cantidad == decimal.Zero).Any();

            return !noDebeSerEliminado;
        }
        /// <summary>
        /// Budget rows used by rules 002 and 003. The first constructor leaves them empty.
        /// </summary>
        private readonly List<RenglonDePresupuesto> conceptos;
        /// <summary>
        /// Gives an empty budget row list, so rule 002 always passes and rule 003 depends only on
        /// the component registry.
        /// </summary>
        public InspeccionReglasRecursosService(RecursoRegistry recursoRegistry, RecursoComponenteRegistry recursoComponenteRegistry)
        {
            this.recursoRegistry = recursoRegistry;
            this.conceptos = new List<RenglonDePresupuesto>();
            this.recursoComponenteRegistry = recursoComponenteRegistry;
            InicializarReglas();
        }
        public InspeccionReglasRecursosService(
            RecursoRegistry recursoRegistry,
            List<RenglonDePresupuesto> conceptos,
            RecursoComponenteRegistry recursoComponenteRegistry
            )
        {
            this.recursoRegistry = recursoRegistry;
            // The caller's list is kept by reference, so rows added or removed later are seen by
            // the next ValidarReglas call.
            this.conceptos = conceptos;
            this.recursoComponenteRegistry = recursoComponenteRegistry;
            InicializarReglas();
        }
    }
}
