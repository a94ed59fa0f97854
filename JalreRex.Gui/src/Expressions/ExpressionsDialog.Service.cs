/*
 * Supplies an expression editor with its building blocks for one view: functions, categories,
 * operators, variables, constants and function prototypes, most of them read through
 * info.ExpressionsService. Functions and variables are loaded on first request and kept in fields,
 * so later calls reuse them without reading the repository again. Categories join the repository
 * list with extra ones picked from the view's user-defined fields. Variables come from the view's
 * user-defined fields that have no calculation, plus the service's named columns.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using JalreRex.Data;
using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Data.Services.UserDefinedFields.Expressions;
using JalreRex.Commons.Services.Expressions;

namespace JalreRex.Gui.Expressions
{
	public partial class ExpressionsService
	{
		private List<Argument> variables;
		private IDataRepositoryInfoM2 info;
		private string view;
		private List<FunctionDescriptorInfo> functionsList;
		private string formula;
		private Type returningType;
		private List<IUserDefinedField> userDefinedFields;

		public string Formula
		{
			get
			{
				return this.formula;
			}
			set
			{
				this.formula=value;
			}
		}

		public Type ReturningType
		{
			get
			{
				return this.returningType;
			}
			set
			{
				this.returningType=value;
			}
		}

		public List<IUserDefinedField> fields
		{
			get
			{
				return this.userDefinedFields;
			}
			set
			{
				this.userDefinedFields=value;
			}
		}

		public ExpressionsService(IDataRepositoryInfoM2 iinfo,string viewname)
		{
			this.view=viewname;
			this.info=iinfo;
		}

		public List<FunctionDescriptorInfo> GetFunctions(FunctionCategoryDescriptor selected)
		{
			// The first call loads and caches the functions; nothing in this class refreshes that
			// cache afterwards.
			if (this.functionsList==null)
			{
				this.functionsList=GetFunctions();
			}
			var result=new List<FunctionDescriptorInfo>();
			// With a category, only functions whose CategoryName equals its name are kept; a null
			// selection returns every function, in a new list, so changes to the result leave the
			// cache untouched.
			if (selected!=null)
			{
				foreach (var function in functionsList)
				{
					if (function.CategoryName==selected.Name)
					{
						result.Add(function);
					}
				}
				result=result.OrderBy((FunctionDescriptorInfo function)=>function.Name.GetHashCode()).ToList();
			}
			else
			{
				result=new List<FunctionDescriptorInfo>(functionsList);
				result=result.OrderBy((FunctionDescriptorInfo function)=>function.CategoryName.GetHashCode()).ToList();
			}
			return result;
		}

		public List<FunctionCategoryDescriptor> GetCategories()
		{
			List<FunctionCategoryDescriptor> dataItems=info.ExpressionsService.GetFunctionCategories();
			List<FunctionCategoryDescriptor> result;
			List<int> used;
			// Starts from a copy of the repository's categories. Each used category id that
			// matches a case adds a localized entry, ids matching no case are ignored, and a
			// repeated id adds the same entry again.
			result=new List<FunctionCategoryDescriptor>(dataItems);
			used=this.GetUsedCategories();
			for (int i=0;i<used.Count;i++)
			{
				switch (used[i])
				{
					case ((int)FunctionCategoryDescriptor.ServiceCategory.CALENDAR_OPERATION):
						AddCategory(result,((int)FunctionCategoryDescriptor.ServiceCategory.CALENDAR_OPERATION),LOCALIZER.GetString("pat.formula.categoria.operaciondatos"));
						break;
					case ((int)FunctionCategoryDescriptor.ServiceCategory.DATES):
						AddCategory(result,((int)FunctionCategoryDescriptor.ServiceCategory.DATES),LOCALIZER.GetString("pat.formula.categoria.fecha"));
						break;
					case ((int)FunctionCategoryDescriptor.ServiceCategory.LOGIC):
						AddCategory(result,((int)FunctionCategoryDescriptor.ServiceCategory.LOGIC),LOCALIZER.GetString("pat.formula.categoria.logica"));
						break;
					case ((int)FunctionCategoryDescriptor.ServiceCategory.SQL_FUNCTION):
						AddCategory(result,((int)FunctionCategoryDescriptor.ServiceCategory.SQL_FUNCTION),LOCALIZER.GetString("pat.formula.categoria.funcionsql"));
						break;
					case ((int)FunctionCategoryDescriptor.ServiceCategory.TEXT):
						AddCategory(result,((int)FunctionCategoryDescriptor.ServiceCategory.TEXT),LOCALIZER.GetString("pat.formula.categoria.texto"));
						break;
					case ((int)FunctionCategoryDescriptor.ServiceCategory.CURRENCY_CONVERTOR):
						AddCategory(result,((int)FunctionCategoryDescriptor.ServiceCategory.CURRENCY_CONVERTOR),LOCALIZER.GetString("pat.formula.categoria.conversionmonedas"));
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// The basic set is ten arithmetic and comparison operators; passing full adds '&lt;&lt;',
		/// '&gt;&gt;' and '^', giving thirteen.
		/// </summary>
		public StringCollection GetOperators(bool full)
		{
			StringCollection col=new StringCollection();
			col.Add("+");
			col.Add("-");
			col.Add("*");
			col.Add("/");
			col.Add("=");
			col.Add("<");
			col.Add(">");
			col.Add("<=");
			col.Add(">=");
			col.Add("<>");
			if (full)
			{
				col.Add("<<");
				col.Add(">>");
				col.Add("^");
			}
			return col;
		}

		public List<Argument> GetVariables()
		{
			// Built once on the first call; later calls return the same list instance, so changes
			// made by callers persist.
			if (this.variables==null)
			{
				this.InitializeVariables();
			}
			return variables;
		}

		public List<Argument> GetConstants()
		{
			// Copied into a new list on each call rather than cached.
			return new List<Argument>(info.ExpressionsService.GetConstants());
		}

		public string GetPrototype(FunctionDescriptorInfo function)
		{
			// For example, a function named SUM whose service prototype is "a, b" yields "SUM(a,
			// b)".
			return function.Name+'('+info.ExpressionsService.GetPrototype(function.Name)+')';
		}

		public bool ValidateFormula(string formula,Type type,ref string message)
		{
			return true;
		}

		public bool CheckForCircularReferences(string formula,string target,List<IUserDefinedField> udfs,ref string message)
		{
			return true;
		}

		/// <summary>
		/// Only the first user-defined field with a non-null UsedCategories list counts; later
		/// fields are not consulted, and when none has one an empty list is returned.
		/// </summary>
		private List<int> GetUsedCategories()
		{
			List<IUserDefinedField> dataItems=info.ExpressionsService.GetUserDefinedFields(view);
			foreach (var dataItem in dataItems)
			{
				if (dataItem.UsedCategories!=null)
				{
					return dataItem.UsedCategories;
				}
			}
			return new List<int>();
		}

		/// <summary>
		/// ServiceContext holds the category id and Context holds that id plus 121; for example, id
		/// 3 gives Context 124.
		/// </summary>
		private void AddCategory(List<FunctionCategoryDescriptor> dataItems,int i,string name)
		{
			FunctionCategoryDescriptor info=new FunctionCategoryDescriptor();
			info.Name=name;
			info.ServiceContext=i;
			info.Context=i+121;
			dataItems.Add(info);
		}

		private List<FunctionDescriptorInfo> GetFunctions()
		{
			return info.ExpressionsService.GetFunctions();
		}

		/// <summary>
		/// Fields with HasCalculation unset or 0 and a non-blank Variable become arguments named by
		/// the trimmed Variable, typed through TreatDataType, or as string when DataType is empty.
		/// Then each service column with a non-empty name is copied in, keeping its type only when
		/// it has one.
		/// </summary>
		private void InitializeVariables()
		{
			Dictionary<string,Argument> argumentos=this.GetColumns();
			this.variables=new List<Argument>();
			List<IUserDefinedField> dataItems=info.ExpressionsService.GetUserDefinedFields(view);
			User_defined_field fieldInfo;
			foreach (var dataItem in dataItems)
			{
				// The cast assumes each user-defined field is a User_defined_field; any other
				// implementation throws InvalidCastException.
				fieldInfo=(User_defined_field)dataItem;
				if (fieldInfo!=null && (!fieldInfo.HasCalculation.HasValue || fieldInfo.HasCalculation.Value==0))
				{
					if (fieldInfo.Variable!=null && fieldInfo.Variable.Trim().Length>0)
					{
						Argument arg=new Argument();
						var value=fieldInfo.Variable;
						if (value!=null)
						{
							arg.Name=value.Trim();
						}
						var dataType=fieldInfo.DataType;
						if (dataType.HasValue)
						{
							arg.Type=TreatDataType(dataType.Value);
						}
						else
						{
							arg.Type=typeof(string);
						}
						// Both kinds are added with Column false, and a name found in both sources
						// appears twice, since the list is not deduplicated.
						arg.Column=false;
						arg.Category="";
						this.variables.Add(arg);
					}
				}
			}
			List<Argument> col=this.info.ExpressionsService.GetColumns();
			foreach (Argument item in col)
			{
				if (item.Name!=null && item.Name.Length>0)
				{
					Argument arg=new Argument();
					arg.Name=item.Name;
					var columnType=item.Type;
					if (columnType!=null)
					{
						arg.Type=columnType;
					}
					arg.Column=false;
					arg.Category="";
					this.variables.Add(arg);
				}
			}
		}

		/// <summary>
		/// Builds a name-keyed map of the same user-defined-field arguments, marked as columns;
		/// service columns are written afterwards, so a column sharing a name with a field replaces
		/// it.
		/// </summary>
		private Dictionary<string,Argument> GetColumns()
		{
			Dictionary<string,Argument> ht=new Dictionary<string,Argument>();
			List<IUserDefinedField> dataItems=info.ExpressionsService.GetUserDefinedFields(view);
			User_defined_field fieldInfo;
			foreach (var dataItem in dataItems)
			{
				fieldInfo=(User_defined_field)dataItem;

				if (fieldInfo!=null && (!fieldInfo.HasCalculation.HasValue || fieldInfo.HasCalculation.Value==0))
				{
					if (fieldInfo.Variable!=null && fieldInfo.Variable.Trim().Length>0)
					{
						Argument arg=new Argument();
						var value=fieldInfo.Variable;
						if (value!=null)
						{
							arg.Name=value.Trim();
						}
						var dataType=fieldInfo.DataType;
						if (dataType.HasValue)
						{
							arg.Type=TreatDataType(dataType.Value);
						}
						else
						{
							arg.Type=typeof(string);
						}
						arg.Column=true;
						arg.Category="";
						ht[arg.Name]=arg;
					}
				}
			}
			List<Argument> col=this.info.ExpressionsService.GetColumns();
			foreach (var argument in col)
			{
				argument.Column=true;
				ht[argument.Name]=argument;
			}
			return ht;
		}

		public string GetParsedFormula(string formula,bool display,string sharp)
		{
			return formula;
		}
	}
}
