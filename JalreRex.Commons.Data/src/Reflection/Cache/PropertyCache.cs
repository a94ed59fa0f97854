/*
 * Holds reflection data about properties: a list of PropertyInfo, a list of PropertyDescriptor,
 * and lookups from each PropertyInfo to a PropertyAccessor and to an IPropertySetter. The
 * constructor creates all four collections empty, and the four methods return those same instances
 * rather than copies. Code that fills the cache and code that reads it therefore share one mutable
 * set of collections.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Reflection.Cache;

internal sealed partial class PropertyCache
{
	private List<PropertyInfo> properties;

	private List<PropertyDescriptor> descriptors;

	private Dictionary<PropertyInfo, PropertyAccessor> accessors;

	/// <summary>
	/// Adding an existing PropertyInfo key with Add throws ArgumentException, while assigning
	/// through the indexer replaces the stored setter.
	/// </summary>
	private Dictionary<PropertyInfo, IPropertySetter> setters;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public PropertyCache()
	{
		InitializeRuntime();
		vt0YPLueTMs6x21CgcY(this);
		// Every collection starts empty rather than null, so a newly built cache can be enumerated
		// or added to at once.
		properties = new List<PropertyInfo>();
		descriptors = new List<PropertyDescriptor>();
		accessors = new Dictionary<PropertyInfo, PropertyAccessor>();
		setters = new Dictionary<PropertyInfo, IPropertySetter>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public List<PropertyInfo> Properties()
	{
		// The returned list is the cache's own, so changes made through it are visible to every
		// other user of this cache.
		return properties;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public Dictionary<PropertyInfo, PropertyAccessor> Accessors()
	{
		return accessors;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public Dictionary<PropertyInfo, IPropertySetter> Setters()
	{
		return setters;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public List<PropertyDescriptor> Descriptors()
	{
		return descriptors;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static PropertyCache()
	{
		InitializeStatics();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void InitializeRuntime()
	{
		RuntimeBootstrapper.FrameworkBootstrap.zd9US2HzpWMLH();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static void InitializeStatics()
	{
		RuntimeStartup.RuntimeBootstrap.kLjw4iIsCLsZtxc4lksN0j();
	}
}
