/*
 * Keeps added, updated and deleted lists for presentation changes. ManagePresentations must run
 * first, because it creates those lists. If CopyPresentation is called before it,
 * AddedPresentations is still null. A copy gets fresh identifiers and a name that differs from
 * every name in the list given to the constructor. This code does not change that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalreRex.Presentation.Dialogs
{
    public class PresentationsManagementDialogController
    {
        private readonly IList<ControlPresentation> presentationsList;

        public PresentationsManagementDialogController(IList<ControlPresentation> presentations)
        {
            presentationsList = presentations;
        }

        internal IList<ControlPresentation> DeletedPresentations { get; private set; }
        internal IList<ControlPresentation> UpdatedPresentations { get; private set; }
        internal IList<ControlPresentation> AddedPresentations { get; private set; }

        public bool ManagePresentations()
        {
            UpdatedPresentations = new List<ControlPresentation>();
            DeletedPresentations = new List<ControlPresentation>();
            AddedPresentations = new List<ControlPresentation>();

            return true;
        }

        internal ControlPresentation CopyPresentation(ControlPresentation prototype)
        {
            // For a prototype named "Intro", the base is "Intro*", and the first unused name among
            // "Intro*0", "Intro*1" and so on is chosen.
            var newName = GetNewPresentationName($"{prototype.PresentationName}*");
            var newPresentation = new ControlPresentation
            {
                Active = prototype.Active,
                PresentationName = newName,
                PresentationData = prototype.PresentationData,
                Id = Guid.NewGuid(),
                PresentationUuid = Guid.NewGuid()
            };
            AddedPresentations.Add(newPresentation);
            return newPresentation;
        }

        internal void RenamePresentation(ControlPresentation presentation)
        {
        }

        internal bool DeletePresentation(ControlPresentation presentation)
        {
            return true;
        }

        private string GetNewPresentationName(string baseName)
        {
            string newName = null;
            int suffix = 0;
            // The null check forces at least one pass, so suffixes start at 0. Names are compared
            // case-sensitively, and only against presentationsList.
            while ( newName == null || presentationsList.Any(p => p.PresentationName == newName) )
            {
                newName = $"{baseName}{suffix}";
                suffix++;
            }
            return newName;
        }
    }
}
