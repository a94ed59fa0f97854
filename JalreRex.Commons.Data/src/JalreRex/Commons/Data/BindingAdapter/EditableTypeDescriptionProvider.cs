namespace JalreRex.Commons.Data.BindingAdapter
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using DelegateProperties;

    #endregion Usings

    #region Documentation

    /// <summary>
    /// Typedescriptor class to make objects editable for data binding.
    /// </summary>
    /// <seealso cref="System.ComponentModel.TypeDescriptionProvider" />.
    /// <remarks>
    /// Provides an interface for retrieving custom type information for objects
    /// which must be editable but does not support this.
    /// </remarks>
    #endregion Documentation
    public sealed class EditableTypeDescriptionProvider : TypeDescriptionProvider
    {
        #region Fiels

        /// <summary>
        /// This lock object is used to make this class
        /// thread-safe where shared data can be handled and e.g.
        /// concurrently reloaded from different threads.
        /// </summary>
        static readonly object _sLockObject = new object();

        /// <summary>
        /// Shared collection of all <see cref="EditableTypeDescriptor"/> instances.
        /// </summary>
        static Dictionary<Type, EditableTypeDescriptor> s_TypeDescriptions = new Dictionary<Type, EditableTypeDescriptor>();

        #endregion Fiels

        #region Methods

        /// <summary>
        /// Creates an instance of the specified type and parameter.
        /// </summary>
        /// <param name="provider">The service provider.</param>
        /// <param name="objectType">Type of the object to be created.</param>
        /// <param name="argTypes">The types of arguments to be passed to the constructor.</param>
        /// <param name="args">The arguments to be passed to the constructor.</param>
        /// <returns>A new instance of the specified type.</returns>
        #region Documentation
        /// <seealso cref="System.ComponentModel.TypeDescriptionProvider.CreateInstance(System.IServiceProvider, Type, Type[], object[])" />.
        #endregion Documentation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object CreateInstance(IServiceProvider provider, Type objectType, Type[] argTypes, object[] args)
        {
            // Only forwards to the base provider, so instance creation for described types is
            // unchanged. The override exists beside GetTypeDescriptor without adding behaviour of
            // its own.
            return base.CreateInstance(provider, objectType, argTypes, args);
        }

        /// <summary>
        /// Return a custom type descriptor for the given type and object.
        /// </summary>
        /// <param name="objectType">The class or interface for which the
        /// custom type description information is requested.</param>
        /// <param name="instance">The component instance to be associated with the
        /// returned <see cref="T:System.ComponentModel.ICustomTypeDescriptor" />.</param>
        /// <returns>
        /// A type description provider that will supply custom type description
        /// information for the target type.
        /// </returns>
        #region Documentation
        /// <seealso cref="JalreRex.Commons.Data.BindingAdapter.EditableTypeDescriptor" />.
        /// <seealso cref="System.ComponentModel.TypeDescriptionProvider.GetTypeDescriptor(Type, object)" />.
        #endregion Documentation
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            #region Thread Safety

            // The dictionary is not thread-safe, so the check, the add and the read must run under
            // one lock. Without it two threads could both miss the key and the second Add would
            // throw an ArgumentException for a duplicate key.
            lock (_sLockObject)
            {
                #endregion Thread Safety

                #region Code Logic

                // One descriptor per type is created on first request and reused for every later
                // call and every instance; the instance argument is ignored. Entries are never
                // removed, so the cache grows with each distinct type asked for.
                if (!s_TypeDescriptions.ContainsKey(objectType))
                    s_TypeDescriptions.Add(objectType, new EditableTypeDescriptor(objectType));

                // Every caller for the same type receives the same shared EditableTypeDescriptor
                // object.
                return s_TypeDescriptions[objectType];

                #endregion Code Logic
            }
        }

        #endregion Methods
    }
}
