/*
 * Contract for views laid out in columns. It names the view descriptor and the active presentation
 * key, exposes the presentation service, and offers column fitting, the column chooser, the filter
 * editor, automatic filters and the find panel. As an IView, it also follows the view lifecycle.
 */
namespace JalreRex.Windows.Views
{
    using System;
    using JalreRex.Presentation;

    /// <summary>
    /// Define el contrato de las vistas organizadas en columnas.
    /// </summary>
    public interface IColumnsView : IView, IDisposable
    {
        string OpusViewDescriptor
        {
            get;
        }

        string ViewPresentationKey
        {
            get;
            set;
        }

        string GetSelectedColumnHeader();

        IPresentationService PresentationService
        {
            get;
        }

        bool CanShowFormatRow
        {
            get;
        }

        void BestFitColumns();

        void ShowColumnChooser();

        void ShowFilterEditor();

        bool EstatusFiltrosAutomaticos();

        void HabilitarFiltrosAutomaticos();

        void HabilitarFindPanel();

        bool EstatusPanelFilter();
    }
}
