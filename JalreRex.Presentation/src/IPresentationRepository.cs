/*
 * Declares the storage contract for control presentations and their column presentations: finding
 * one by descriptor name and key or by numeric oid, listing them for one descriptor or for all,
 * and saving or deleting them singly or in bulk. The contract does not say what a lookup returns
 * when nothing matches.
 */
using System.Collections.Generic;

namespace JalreRex.Presentation
{
    public interface IPresentationRepository
    {
        void DeletePresentations(IList<ControlPresentation> presentationsList);

        void DeletePresentation(ControlPresentation presentation);

        void DeletePresentationColumns(IList<ColumnPresentation> columns);

        ControlPresentation GetPresentation(string descriptorName, string presentationKey);

        IList<ControlPresentation> GetPresentationsList(string descriptorName);

        IList<ControlPresentation> GetPresentationsList();

        /// <summary>
        /// These two list queries mirror the earlier ones, and the contract alone does not say how
        /// their results differ.
        /// </summary>
        IList<ControlPresentation> GetPresentationsListWithVistaReportes(string descriptorName);

        IList<ControlPresentation> GetPresentationsListWithVistaReportes();

        void SavePresentation(ControlPresentation presentation);

        void SaveColumn(ColumnPresentation column);

        ControlPresentation GetPresentation(int oid);
    }
}
