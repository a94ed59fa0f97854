namespace JalreRex.Commons.Services.Expressions
{
	/// <summary>
	/// Being a struct, a descriptor is copied on every assignment or pass, so changes to one copy
	/// never reach the others.
	/// </summary>
	public struct FunctionDescriptor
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

		#endregion Public Properties 

		#region Public Methods (1) 

		public override string ToString()
		{
			return name;
		}

		#endregion Public Methods 

		#region Constructors (1) 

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
