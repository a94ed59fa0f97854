/*
 * Contract for listing, selecting, applying and saving view presentations for controls registered
 * by key. It exposes an AfterViewPresentationApplied event and is disposable.
 */
using System;

namespace JalreRex.Gui.ViewPresentation
{
    public interface IViewPresentationProvider : IDisposable
    {
        IViewPresentation CurrentViewPresentation { get; }
        event EventHandler AfterViewPresentationApplied;
        ViewPresentationInfo GetCurrentViewPresentationInfo();
        void SetCurrentViewPresentation(string viewPresentationId);
        void SetDefaultViewPresentation();
        ViewPresentationInfo[] GetViewPresentationsInfo();
        void SetViewPresentationClient<T>(string controlKey, T control);
        void ApplyViewPresentation();
        void SaveViewPresentation();
    }
}
