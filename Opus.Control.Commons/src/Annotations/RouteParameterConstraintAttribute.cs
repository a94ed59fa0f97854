using System;
using Opus.Control.Commons;
namespace Opus.Control.Commons.Annotations
{
    /// <summary>
    /// Indicates that string proposed as WebApi route parameter to be a constraint name with optional <see cref="ProposedType" />.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RouteParameterConstraintAttribute : Attribute
    {
        /// <summary>
        /// The constructor stores this name as given. [NotNull] is only an annotation, so a null
        /// name is not rejected here.
        /// </summary>
        private readonly string _ConstraintName; // readonly
        /// <summary>
        /// ProposedType is settable after construction, so it is supplied as a named argument in
        /// the attribute usage and stays null when omitted.
        /// </summary>
        private Type _ProposedType;

        /// <summary>
        /// Constraint name to be supported specified in webapi route pattern like {id:maxlenght}
        /// </summary>
        /// <param name="constraintName">Constraint name from asp.net docs (example 'int', 'alpha', 'minlength')</param>
        public RouteParameterConstraintAttribute([NotNull] string constraintName)
        {
            this._ConstraintName = constraintName;
        }

        /// <summary>
        /// Constraint name to be supported specified in webapi route pattern like {id:maxlenght}
        /// </summary>
        [NotNull]
        public string ConstraintName
        {
            get { return _ConstraintName; }
        }

        /// <summary>
        /// Proposed type alowed in routes with docs (see WebRouting.htm#HowToUseRouteConstraint)
        /// </summary>
        [CanBeNull]
        public Type ProposedType
        {
            get { return _ProposedType; }
            set { _ProposedType = value; }
        }
    }
}
