using System.Windows.Forms;

namespace JalreRex.Commons.Services.Security.IU
{
	/// <summary>
	/// The control that SecurityAdministratorDialog hosts to administer users, groups and permissions.
	/// </summary>
	internal class SecurityAdministrationSmartPart : UserControl
	{
	}
}
