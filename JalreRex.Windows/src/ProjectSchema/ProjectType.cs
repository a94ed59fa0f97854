/*
 * Describes one project type as a two-level tree: a list of view categories, each holding views.
 * GetView and GetViews walk the categories in their stored order, and neither looks into a view's
 * subviews. The KnownType attributes let the data-contract serializer read the interface-typed
 * lists as ViewCategory and ViewDescriptor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using JalreRex.Windows.ProjectSchema.Interfaces;

namespace JalreRex.Windows.ProjectSchema
{
    [KnownType(typeof(ViewCategory))]
    [DataContract]
    [KnownType(typeof(ViewDescriptor))]
    internal class ProjectType : ElementDescriptor, IProjectType
    {
        #region Campos propios

        /// <summary>
        /// Serialized from the field itself; the constructor starts it as an empty list.
        /// </summary>
        [DataMember] private List<IViewCategory> categories;
        private string resourcesAssemblyName;

        #endregion

        #region Constructor

        internal ProjectType()
        {
            categories = new List<IViewCategory>();
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Returns the first view whose Name equals the given name exactly (ordinal,
        /// case-sensitive), scanning categories in order. Returns null for a null or empty name, or
        /// when nothing matches.
        /// </summary>
        public IViewDescriptor GetView(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            foreach (IViewCategory category in categories)
            {
                foreach (ViewDescriptor view in category.GetViews())
                {
                    if (view.Name.Equals(name))
                    {
                        return view;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the live list, so changes made by callers alter this project type.
        /// </summary>
        public List<IViewCategory> GetViewCategories()
        {
            return categories;
        }

        public List<IViewDescriptor> GetViews()
        {
            // A new list is built on each call, but the view objects in it are shared with the
            // categories.
            List<IViewDescriptor> views = new List<IViewDescriptor>();
            foreach (IViewCategory viewCategory in this.categories)
            {
                views.AddRange(viewCategory.GetViews());
            }
            return views;
        }

        #endregion

        #region Propiedades

        [DataMember]
        public string ResourcesAssemblyName
        {
            get { return resourcesAssemblyName; }
            set { resourcesAssemblyName = value; }
        }

        #endregion
    }
}
