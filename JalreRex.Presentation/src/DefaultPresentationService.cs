using System.Windows.Forms;
using NHibernate;

namespace JalreRex.Presentation
{
    /// <summary>
    /// The presentation service of a project session with no control: it reads and stores
    /// presentations, as when they are imported from a file or another project.
    /// </summary>
    public class DefaultPresentationService : PresentationService
    {
        public DefaultPresentationService(string sessionId)
            : base(sessionId, Application.StartupPath)
        {
        }

        protected override void ApplyPresentationToControl(ControlPresentation presentation)
        {
        }

        protected override ControlPresentation CreateControlPresentation(string presentationKey)
        {
            return new ControlPresentation(DescriptorName, presentationKey);
        }

        protected override bool IsValidColumnPresentation(ColumnPresentation presentation)
        {
            return true;
        }

        protected override void CopyControlPropertiesToPresentation(ControlPresentation presentation)
        {
        }

        protected override void ReAttachAnotherObjectsToSession(ISession session, ControlPresentation controlPresentation)
        {
        }
    }
}
