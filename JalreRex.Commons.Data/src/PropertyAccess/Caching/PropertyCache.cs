/*
 * Holds the reflection data kept for a type's properties: a list of PropertyInfo, a list of
 * PropertyDescriptor, and two dictionaries that map each PropertyInfo to an IValueGetter or an
 * IValueSetter. The accessor methods return the stored collections themselves rather than copies,
 * so callers fill and read them in place. The class does no lookup or filling of its own.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using ValueBinding;
using ValueSetting;

namespace PropertyAccess.Caching
{
    /// <summary>
    /// 属性元数据项
    /// </summary>
    internal sealed partial class PropertyCache
    {
        /// <summary>
        /// 默认构造方法
        /// </summary>
        public PropertyCache()
        {
            // InitializeProperties runs before the four collections are assigned. Anything it puts
            // in these fields is replaced, so each collection is empty when the constructor
            // returns.
            InitializeProperties(this);

            this.properties = new List<PropertyInfo>();
            this.propertyDescriptors = new List<PropertyDescriptor>();
            this.getters = new Dictionary<PropertyInfo, IValueGetter>();
            this.setters = new Dictionary<PropertyInfo, IValueSetter>();
        }

        /// <summary>
        /// 属性集合
        /// </summary>
        public List<PropertyInfo> Properties() => this.properties;

        /// <summary>
        /// 属性值获取方法集合
        /// </summary>
        public Dictionary<PropertyInfo, IValueGetter> Getters() => this.getters;

        /// <summary>
        /// 属性值设置方法集合
        /// </summary>
        public Dictionary<PropertyInfo, IValueSetter> Setters() => this.setters;

        #region PropertyDescriptors

        /// <summary>
        /// 属性描述项集合
        /// </summary>
        public List<PropertyDescriptor> Descriptors() => this.propertyDescriptors;

        #endregion

        /// <summary>
        /// 无参数属性反射缓存
        /// </summary>
        private List<PropertyInfo> properties;

        /// <summary>
        /// 属性描述器集合
        /// </summary>
        private List<PropertyDescriptor> propertyDescriptors;

        /// <summary>
        /// 属性值获取方法集合
        /// </summary>
        private Dictionary<PropertyInfo, IValueGetter> getters;

        /// <summary>
        /// 属性值设置方法集合
        /// </summary>
        private Dictionary<PropertyInfo, IValueSetter> setters;
    }
}
