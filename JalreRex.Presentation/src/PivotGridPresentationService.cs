using DevExpress.XtraPivotGrid;
using NHibernate;

namespace JalreRex.Presentation
{
    /// <summary>
    /// The presentation service of a pivot grid. The program puts no fields on a pivot's areas,
    /// so its presentations hold no columns; storing, importing, exporting and managing them is
    /// PresentationService's work.
    /// </summary>
    public class PivotGridPresentationService : PresentationService
    {
        public PivotGridPresentationService(PivotGridControl pivotGridControl, string sessionId, string descriptorName, string presentationPath)
            : base(pivotGridControl, sessionId, descriptorName, presentationPath)
        {
        }

        protected override ControlPresentation CreateControlPresentation(string presentationKey)
        {
            return new ControlPresentation(this.ControlViewKey, presentationKey);
        }

        protected override void ApplyPresentationToControl(ControlPresentation presentation)
        {
        }

        protected override void CopyControlPropertiesToPresentation(ControlPresentation presentation)
        {
        }

        protected override bool IsValidColumnPresentation(ColumnPresentation presentation)
        {
            return false;
        }

        protected override void ReAttachAnotherObjectsToSession(ISession session, ControlPresentation controlPresentation)
        {
        }
    }
}
