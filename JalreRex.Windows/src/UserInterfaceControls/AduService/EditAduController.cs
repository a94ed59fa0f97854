/*
 * Opens a modal dialog to edit information, either empty or prefilled, and reports whether the
 * user confirmed it. Each call builds a new dialog, makes it the current view and its controller
 * before preparing it. AduInfo changes only on OK.
 */
using JalreRex.Commons.Services.Adu.Interfaces;
using JalreRex.Commons.Services.DbAccess;
using JalreRex.Windows.Commons;
using System.Windows.Forms;

namespace JalreRex.Windows.UserInterfaceControls.AduService
{
  public class EditAduController
  {
    private IViewEditAdu viewEditAdu;
    private SqlTypeFactory factory;
    public IAduInfo AduInfo { get; set; }

    public EditAduController()
    {
      factory = new SqlTypeFactory();
    }

    private void LoadEditSmartPart()
    {
      viewEditAdu.InitializeEditSmartPart();    
    }

    internal bool ShowEditDialog()
    {
      using (new WaitCursor())
      {
        using (EditAduDialog editAduDialog = new EditAduDialog())
        {
          viewEditAdu = editAduDialog;
          editAduDialog.Controller = this;
          // Must come after viewEditAdu is assigned, since LoadEditSmartPart initializes the view
          // through that field.
          editAduDialog.Controller.LoadEditSmartPart();
          if (editAduDialog.ShowDialog() == DialogResult.OK)
          {
            AduInfo = editAduDialog.AduInfo;
            return true;
          }
        }
      }
      // Any result other than OK returns false and leaves AduInfo as it was.
      return false;
    }

    internal bool ShowEditDialog(IAduInfo aduInfo)
    {
      using (new WaitCursor())
      {
        using (EditAduDialog editAduDialog = new EditAduDialog())
        {
          viewEditAdu = editAduDialog;
          editAduDialog.Controller = this;
          editAduDialog.InitializeEditSmartPart();
          // The edit part is initialized first so the existing values have fields to load into.
          editAduDialog.LoadAduInfo(aduInfo);
          if (editAduDialog.ShowDialog() == DialogResult.OK)
          {
            AduInfo = editAduDialog.AduInfo;
            return true;
          }
        }
      }
      return false;
    }
  }
 
}
