using System.Collections.Generic;
using JalreRex.Commons.Services.Expressions;

namespace JalreRex.Gui.Expressions
{
	public partial class ExpressionsDialog
	{
		/// <summary>
		/// The variable whose formula is edited, as the controller names it.
		/// </summary>
		public string contextoFormula;

		/// <summary>
		/// Adds the given variables to the list that Initialize filled.
		/// </summary>
		public void LoadAdditionalVariables(List<Argument> additionalVars)
		{
			List<Argument> variables=new List<Argument>((List<Argument>)this.gridControl.DataSource ?? new List<Argument>());
			variables.AddRange(additionalVars);
			this.gridControl.DataSource=variables;
		}
	}
}
