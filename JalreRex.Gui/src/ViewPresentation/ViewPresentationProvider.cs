/*
 * Manages the view presentations of one presentation schema: it lists them, tracks the current
 * one, applies it and persists the schema. Selecting a presentation by id or by the default flag
 * first saves the current one. If none is current, saving creates, saves and reloads a default
 * presentation, using the default id from the user defined fields service. ApplyViewPresentation
 * needs a current presentation and raises AfterViewPresentationApplied afterwards.
 * ViewPresentationInfo is the immutable name, text and type id snapshot handed to callers.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.Gui.ViewPresentation {
      public struct ViewPresentationInfo {
            public string Name { get; private set; }
            public string Text { get; private set; }
            public int TypeID { get; private set; }

            public ViewPresentationInfo(string name, string text, int typeID) : this() {
                  Name = name;
                  Text = text;
                  TypeID = typeID;
            }

            public override string ToString() {
                  return Name;
            }
      }

      public class ViewPresentationProvider : IViewPresentationProvider, IDisposable {
            private readonly IPresentationSchema presentationSchema;
            /// <summary>
            /// Handlers keyed by control key. AddDefaultViewPresentation empties this dictionary,
            /// so clients must be registered again after it runs.
            /// </summary>
            private readonly Dictionary<string, IViewPresentationHandler> presentationHandlers;
            private readonly ViewDescriptorInfoStruct viewDescriptorInfo;
            private EventHandler afterViewPresentationAppliedEvent;
            private IViewPresentation currentViewPresentation;

            public ViewPresentationProvider(IPresentationSchema presentationSchema,
                  ViewDescriptorInfoStruct viewDescriptorInfo) {
                  this.presentationSchema = presentationSchema;
                  presentationHandlers = new Dictionary<string, IViewPresentationHandler>();
                  this.viewDescriptorInfo = viewDescriptorInfo;
            }

            public event EventHandler AfterViewPresentationApplied {
                  add { afterViewPresentationAppliedEvent += value; }
                  remove { afterViewPresentationAppliedEvent -= value; }
            }

            public IPresentationSchema PresentationSchema {
                  get { return presentationSchema; }
            }

            public IViewPresentation CurrentViewPresentation {
                  get { return currentViewPresentation; }
            }

            public List<IViewPresentation> GetViewPresentations() {
                  var viewPresentations = new List<IViewPresentation>();

                  foreach(var presentation in presentationSchema.ViewPresentations) {
                        viewPresentations.Add(presentation);
                  }

                  return viewPresentations;
            }

            public ViewPresentationInfo GetCurrentViewPresentationInfo() {
                  return CreateViewPresentationInfo(currentViewPresentation);
            }

            /// <summary>
            /// Saving runs before the lookup. If no presentation has this id, the current one stays
            /// null and ApplyViewPresentation throws until another presentation is selected.
            /// </summary>
            public virtual void SetCurrentViewPresentation(string viewPresentationId) {
                  SaveViewPresentation();
                  currentViewPresentation = null;
                  foreach(IViewPresentation tableViewPresentation in PresentationSchema.ViewPresentations) {
                        if(tableViewPresentation.Id == viewPresentationId) {
                              currentViewPresentation = tableViewPresentation;
                              break;
                        }
                  }
            }

            /// <summary>
            /// Works like SetCurrentViewPresentation but picks the first presentation flagged
            /// IsDefault.
            /// </summary>
            public virtual void SetDefaultViewPresentation() {
                  SaveViewPresentation();
                  currentViewPresentation = null;
                  foreach(IViewPresentation tableViewPresentation in PresentationSchema.ViewPresentations) {
                        if(tableViewPresentation.IsDefault == true) {
                              currentViewPresentation = tableViewPresentation;
                              break;
                        }
                  }
            }

            /// <summary>
            /// A key that is already registered is ignored, so the first control given for a key
            /// stays.
            /// </summary>
            public virtual void SetViewPresentationClient<T>(string controlKey, T control) {
                  if(!presentationHandlers.ContainsKey(controlKey))
                        presentationHandlers.Add(controlKey, new DevExpressColumnViewPresentation(control));
            }

            /// <summary>
            /// The array is sized from ViewPresentations.Count and filled by enumerating the same
            /// collection, so the two must agree.
            /// </summary>
            public virtual ViewPresentationInfo[] GetViewPresentationsInfo() {
                  IEnumerable<IViewPresentation> list = PresentationSchema.ViewPresentations;
                  var array = new ViewPresentationInfo[PresentationSchema.ViewPresentations.Count];
                  int index = 0;
                  foreach(IViewPresentation viewPresentation in list)
                        array[index++] = CreateViewPresentationInfo(viewPresentation);
                  return array;
            }

            /// <summary>
            /// Hands the work to the current presentation's SetSchemaToClients, then notifies
            /// subscribers.
            /// </summary>
            public virtual void ApplyViewPresentation() {
                  if(currentViewPresentation == null)
                        throw new InvalidOperationException(
                              "Before applying a column view presentation you need to call SetCurrentViewPresentation");
                  currentViewPresentation.SetSchemaToClients();
                  FireAfterViewPresentationAppliedEvent(EventArgs.Empty);
            }

            /// <summary>
            /// With no current presentation, a default one is built first from the service's stored
            /// default view id. The service is looked up by the descriptor's client component name.
            /// Then the schema changes are accepted.
            /// </summary>
            public virtual void SaveViewPresentation() {
                  if(currentViewPresentation == null) {
                        MainUserDefinedFieldsService service =
                              MainUserDefinedFieldsService.GetServiceInstance(viewDescriptorInfo.ClientComponentName);
                        currentViewPresentation = AddDefaultViewPresentation(service.DefaultViewIdStore.DefaultViewId);
                  }
                  SaveViewPresentation(currentViewPresentation);
            }

            /// <summary>
            /// The default takes its layout from the registered clients and is saved. Then the
            /// handlers and the schema's presentation list are cleared and the schema is reloaded.
            /// For the id ContetSeleccion, name and description are empty; for any other id, the
            /// name is Default and the description is the fixed text plus the descriptor's
            /// Description.
            /// </summary>
            protected virtual IViewPresentation AddDefaultViewPresentation(string viewPresentationId) {
                  var viewPresentation = presentationSchema.CreateDefaultViewPresentation(viewPresentationId);
                  viewPresentation.IsDefault = true;
                  viewPresentation.Description = viewPresentationId == "ContetSeleccion"
                        ? ""
                        : "Presentación por defecto para " + viewDescriptorInfo.Description;
                  viewPresentation.Name = viewPresentationId == "ContetSeleccion" ? "" : "Default";
                  viewPresentation.SetSchemaFromClients();
                  SaveViewPresentation(viewPresentation);
                  presentationHandlers.Clear();
                  presentationSchema.ViewPresentations.Clear();
                  presentationSchema.LoadSchema();
                  return viewPresentation;
            }

            /// <summary>
            /// Accepts all pending schema changes; the passed presentation is not read here.
            /// </summary>
            protected virtual void SaveViewPresentation(IViewPresentation viewPresentation) {
                  presentationSchema.AcceptChanges();
            }

            #region Help Methods

            private static ViewPresentationInfo CreateViewPresentationInfo(IElementPresentation viewPresentation) {
                  return new ViewPresentationInfo(viewPresentation.Name, viewPresentation.Text,
                        viewPresentation.TypeID);
            }

            /// <summary>
            /// Does nothing when there are no subscribers.
            /// </summary>
            private void FireAfterViewPresentationAppliedEvent(EventArgs args) {
                  afterViewPresentationAppliedEvent?.Invoke(this, args);
            }

            #endregion

            #region Implementation of IDisposable

            public void Dispose() {
                  Dispose(true);
                  GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Holds nothing to release, so Dispose only suppresses finalization.
            /// </summary>
            private void Dispose(bool disposing) {}

            #endregion
      }
}
