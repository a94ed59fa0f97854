using System;
using System.Linq;
using System.Collections.Generic;

namespace Opus.BusinessDomain.Services.InspeccionReglasOpus
{
    public class RuleItemsSimpleValidator
    {
        private Dictionary<Type, List<IRuleItem>> rules =
            new Dictionary<Type, List<IRuleItem>>();

        /// <summary>
        /// Obtiene las reglas de validación registradas para el tipo especificado
        /// </summary>
        /// <param name="type">Tipo sobre el que se registraron las reglas</param>
        /// <returns>Enumeración de las reglas que se registraron en el objeto</returns>
        public IEnumerable<IRuleItem> GetRegisteredRules(Type type)
        {
            if (rules.ContainsKey(type))
            {
                return rules[type].ToArray();
            }
            // Returns null, not an empty sequence, when nothing is registered for the type.
            return null;
        }

        public List<IRuleItem> GetRulesToValidate(Type type)
        {
            if (this.rules.ContainsKey(type))
            {
                // A copy, so the caller can change it without touching the registered rules.
                return rules[type].ToList();
            }
            return null;
        }

        public void AddRule<T>(Predicate<T> rule, string ruleKey, string description)
        {
            Type keyType = typeof(T);

            List<IRuleItem> rules;
            if (this.rules.ContainsKey(keyType))
            {
                rules = this.rules[keyType];
            }
            else
            {
                rules = new List<IRuleItem>();
                this.rules.Add(keyType, rules);
            }

            // Rules are appended without any check, so the same key can be registered twice and
            // will then run twice.
            rules.Add(new RuleItem<T>(rule, ruleKey, description));
        }

        /// <summary>
        /// Obtiene la lista de <see cref="IValidationResultItem"/>, que no cumple con la validación.
        /// </summary>
        /// <param name="obj">
        /// El objeto a validar.
        /// </param>
        /// <returns></returns>
        public List<IValidationResultItem> Validate(object obj)
        {
            return Validate(obj,
                new Func<IRuleItem, object, IValidationResultItem>(GetValidationResult));
        }

        /// <summary>
        /// Obtiene la lista de <see cref="IValidationResultItem"/>, que no cumple con la validación.
        /// </summary>
        /// <param name="obj">
        /// El objeto a validar.
        /// </param>
        /// <returns></returns>
        public List<IValidationResultItem> Validate(
            object obj,
            Func<IRuleItem, object, IValidationResultItem> brokenRule)
        {
            // A null obj throws NullReferenceException here.
            var type = obj.GetType();

            // Rules registered for base types and interfaces also apply, because the match uses
            // IsAssignableFrom.
            var types = this.FindTypes(type);
            if (types == null) { return new List<IValidationResultItem>(); }

            // Validando el objeto.
            var validationFailures = new List<IValidationResultItem>();

            types.ForEach(t =>
                rules[t].ForEach(r =>
                {
                    // Only failing rules produce a result.
                    if (r.Validate(obj)) { return; }

                    var vri = brokenRule(r, obj);
                    // A brokenRule callback can return null to leave a failure out of the report.
                    if (vri != null) validationFailures.Add(vri);
                }));

            return validationFailures;
        }

        private static ValidationResultItem GetValidationResult(
            IRuleItem rule, object obj)
        {
            return new ValidationResultItem
            {
                RuleKey = rule.RuleKey,
                ResultType = ValidationResultType.Warning,
                Description = rule.Description,
            };
        }

        private List<Type> FindTypes(Type type)
        {
            List<Type> objTypes = new List<Type>();
            foreach (var item in rules)
            {
                if (item.Key.IsAssignableFrom(type))
                {
                    objTypes.Add(item.Key);
                }
            }
            return objTypes;
        }
    }
}
