namespace JalreRex.Commons.Services.Expressions
{
	/// <summary>
	/// One function of the formula parser; the formula dialog takes no descriptor (null) as no
	/// function selected.
	/// </summary>
	public class FunctionDescriptor
	{
		#region Private Fields (5) 

		private string name;
		private string description;
		private string prototype;
		private string example;
		private int category;

		#endregion Private Fields 

		#region Public Properties (5) 

		public string Key { get; set; }

		public string Name { get { return name; } set { name = value; } }

		public string Description { get { return description; } }

		public string Prototype { get { return prototype; } }

		public string Example { get { return example; } }

		public int Category { get { return category; } }

		/// <summary>
		/// The parameters as the prototype writes them between its parentheses, "" for a function
		/// that takes none; null when there is no prototype.
		/// </summary>
		public string Parameters
		{
			get
			{
				if (prototype == null)
					return null;
				int open = prototype.IndexOf('(');
				int close = prototype.LastIndexOf(')');
				return open < 0 || close < open ? null : prototype.Substring(open + 1, close - open - 1);
			}
		}

		#endregion Public Properties 

		#region Public Methods (1) 

		public override string ToString()
		{
			return name;
		}

		#endregion Public Methods 

		#region Constructors (1) 

		/// <summary>
		/// An empty descriptor, whose members the parser adapter fills.
		/// </summary>
		public FunctionDescriptor()
		{
		}

		public FunctionDescriptor(string name, string description, string prototype, string example, FunctionCategory category)
		{
			this.name = name;
			this.description = description;
			this.prototype = prototype;
			this.example = example;
			// The category is kept as the enum's underlying int, so a default descriptor carries
			// category 0.
			this.category = (int)category;
		}

		#endregion Constructors 
	}
}
