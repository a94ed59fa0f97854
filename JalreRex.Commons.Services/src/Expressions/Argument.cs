using System;

namespace JalreRex.Commons.Services.Expressions
{
	/// <summary>
	/// Represents function arguments. This class can be used in a collection editor as an item.
	/// </summary>
	public class Argument
	{
		/// <summary>
		/// Fields keep their defaults until set: the first constructor leaves value null, and
		/// category and isAvailable are never set by any constructor, so an argument starts
		/// unavailable with no category.
		/// </summary>
		private string name;
		private object value;
		private bool isConstant;
		private Type type;
		private string category;
		private bool isAvailable;
		private string key;
		private string displayName;

		/// <summary>
		/// Gets or sets the variable's name.
		/// </summary>
		public string Name
		{
			get{ return name; }
			set{ name = value; }
		}

		/// <summary>
		/// Gets or sets the key formulas use for this argument.
		/// </summary>
		public string Key
		{
			get{ return key; }
			set{ key = value; }
		}

		/// <summary>
		/// Gets or sets the name shown to users.
		/// </summary>
		public string DisplayName
		{
			get{ return displayName; }
			set{ displayName = value; }
		}

		/// <summary>
		/// Gets or sets the argument's value.
		/// </summary>
		public object Value
		{
			get{ return value; }
			set{ this.value = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this argument is constant or a variable.
		/// </summary>
		public bool IsConstant
		{
			get{ return isConstant; }
			set{ isConstant = value; }
		}

		/// <summary>
		/// Gets or sets the type of this argument, for editing purposes.
		/// </summary>
		public Type DataType
		{
			get{ return type; }
			set{ type = value; }
		}

		/// <summary>
		/// Gets or sets the type of this argument; the same as DataType.
		/// </summary>
		public Type Type
		{
			get{ return type; }
			set{ type = value; }
		}

		/// <summary>
		/// Gets or sets the category this argument belongs to.
		/// </summary>
		public string Category
		{
			get{ return category; }
			set{ category = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this argument is available or not.
		/// </summary>
		public bool IsAvailable
		{
			get{ return isAvailable; }
			set{ isAvailable = value; }
		}

		/// <summary>
		/// Initializes a new instance of the Argument class whose members are set one by one.
		/// </summary>
		/// <summary>
		/// The index of the icon that the formula dialog shows beside the argument.
		/// </summary>
		public int ImageIndex { get; set; }

		public Argument()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Argument class with the specified name, type and value indicating whether it is constant or not.
		/// </summary>
		/// <param name="name">Name of the argument.</param>
		/// <param name="type">Type of this argument.</param>
		/// <param name="isConstant">Value indicating whether this argument is constant.</param>
		public Argument(string name, Type type, bool isConstant)
		{
			// Value stays null here, so ToString returns an empty string until Value is assigned.
			this.name = name;
			this.type = type;
			this.isConstant = isConstant;
		}

		/// <summary>
		/// Initializes a new instance of the Argument class with the specified name, type, value and value indicating whether it is constant or not.
		/// </summary>
		/// <param name="name">Name of the argument.</param>
		/// <param name="type">Type of this argument.</param>
		/// <param name="value">Value of this argument.</param>
		/// <param name="isConstant">Value indicating whether this argument is constant.</param>
		public Argument(string name, Type type, bool isConstant, object value)
		{
			// The order of these assignments does not matter; each field is set once and nothing
			// reads them meanwhile.
			this.name = name;
			this.value = value;
			this.isConstant = isConstant;
			this.type = type;
		}

		/// <summary>
		/// Returns a string that represents the value of this variable.
		/// </summary>
		/// <returns>A string that represents the value of this variable.</returns>
		public override string ToString()
		{
			// A null value gives an empty string rather than null, so callers can show the result
			// without a null check.
			return value == null ? String.Empty : value.ToString();
		}
	}
}
