/*
 * Declares what a presentation service offers for the single descriptor named in DescriptorName.
 * That covers applying the default or a keyed presentation, configuring columns, managing
 * presentations, and saving them to a file or importing them from a file or another session. It
 * also covers reading the current presentation and its keys, and updating widths, row heights or a
 * whole presentation from the control. The two events are only declared here, and when they fire
 * is left to implementations.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.Presentation
{
    public interface IPresentationService
    {
        /// <summary>
        /// Nombre del descriptor con el cual se trabaja en el servicio
        /// </summary>
        string DescriptorName { get; set; }

        event EventHandler<PresentationEventArgs> PresentationApplied;
        event EventHandler<PresentationEventArgs> BeforeSavePresentation;

        void ApplyDefaultPresentation();
        void ApplyPresentation(string presentationKey);

        bool ConfigureColumnsPresentation(string presentationKey, string focusedColumn, bool commandRenglones, bool mostrarFormatoRenglones);

        void ManagePresentations();

        void SavePresentationsToFile(bool isFromSystem);
        void ImportPresentationsFromFile();
        void ImportPresentationsFromProject(string sourceSessionId);

        ControlPresentation GetCurrentPresentation();
        IList<string> GetPresentationsList();

        /// <summary>
        /// Each of these updates names its target presentation by key, so the caller must already
        /// hold a valid key.
        /// </summary>
        void UpdateColumnPresentationWidth(string presentationKey, string columnName, int width);
        void UpdatePresentationRowHeight(string presentationKey, int height);
        void UpdatePresentationFromControl(string presentationKey);

        void GenerarPresentacionesDefault();
    }
}
