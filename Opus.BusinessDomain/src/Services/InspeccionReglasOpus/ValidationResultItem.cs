/*
 * Carries one validation outcome: the rule key, severity, description, and the id and type of the
 * domain object involved. All of these are filled in through the parameterless constructor and the
 * property setters.
 */
using System;

namespace Opus.BusinessDomain.Services.InspeccionReglasOpus
{
    public class ValidationResultItem : IValidationResultItem
    {
        public ValidationResultItem() { }
        
        /// <summary>
        /// Gives, for example, "Warning | text". RuleKey, DomainObjectId and DomainObjectType are
        /// left out, and a null description leaves just "Warning | ".
        /// </summary>
        public override string ToString()
        {
            return resultType + " | " + description;
        }

        private ValidationResultType resultType;
        private String description;
        /// <summary>
        /// Stays 0 until DomainObjectId is set.
        /// </summary>
        private int domainObjectId;

        public ValidationResultType ResultType
        {
            get
            {
                return resultType;
            }
            set
            {
                resultType = value;
            }
        }

        public String RuleKey { get; set; }

        public String Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public int DomainObjectId
        {
            get
            {
                return domainObjectId;
            }
            set
            {
                domainObjectId = value;
            }
        }

        public Type DomainObjectType { get; set; }
    }
}
