/*
 * A WinForms dialog that lists presentations by PresentationKey and lets the user copy, rename or
 * delete them; OK and Cancel close it. Setting Presentations copies the given list and builds a
 * PresentationsManagementDialogController over that copy. The form then records each change in the
 * controller's Added, Updated and Deleted lists. Presentations must be set before anything else,
 * since the buttons and both public methods use the controller. After OK,
 * RefreshAllChangesIntoPresentation prunes the updated list and SaveUpdatesToRepository writes all
 * changes in one session.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalreRex.Dao;
using JalreRex.Presentation.Dialogs;
using NHibernate;

namespace JalreRex.Presentation
{
    /// <summary>
    /// Lists a view's stored presentations to choose one, copy, rename or delete them; the
    /// changes reach the database through SaveUpdatesToRepository.
    /// </summary>
    public class PresentationsForm : XtraForm
    {
        private readonly IDataSessionProvider sessionProvider;
        private readonly ListBox listPresentations = new ListBox();
        private PresentationsManagementDialogController controller;
        /// <summary>
        /// This is the working copy bound to the list box. The caller's list object is never added
        /// to or removed from here, but the presentation objects are shared with it.
        /// </summary>
        private IList<ControlPresentation> presentations = new List<ControlPresentation>();

        public PresentationsForm(IDataSessionProvider sessionProvider)
        {
            this.sessionProvider = sessionProvider;
            Text = "Presentaciones";
            ClientSize = new Size(360, 300);
            StartPosition = FormStartPosition.CenterParent;

            listPresentations.Dock = DockStyle.Fill;
            listPresentations.DisplayMember = "PresentationKey";

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 110, FlowDirection = FlowDirection.TopDown };
            // OK and Cancel only set DialogResult, which closes the modal form. Saving is left to
            // the caller.
            buttons.Controls.Add(NewButton("Aceptar", (s, e) => DialogResult = DialogResult.OK));
            buttons.Controls.Add(NewButton("Cancelar", (s, e) => DialogResult = DialogResult.Cancel));
            buttons.Controls.Add(NewButton("Copiar", (s, e) => CopySelected()));
            buttons.Controls.Add(NewButton("Renombrar", (s, e) => RenameSelected()));
            buttons.Controls.Add(NewButton("Eliminar", (s, e) => DeleteSelected()));

            Controls.Add(listPresentations);
            Controls.Add(buttons);
        }

        public IList<ControlPresentation> Presentations
        {
            get { return presentations; }
            set
            {
                // The list is copied so that adding and removing here does not touch the caller's
                // collection. A null value throws from the List constructor.
                presentations = new List<ControlPresentation>(value);
                // A new controller is built on every assignment, working over the copied list, and
                // it is what the later methods query.
                controller = new PresentationsManagementDialogController(presentations);
                controller.ManagePresentations();
                RefreshList();
            }
        }

        /// <summary>
        /// The selected presentation; null when none is.
        /// </summary>
        public ControlPresentation Presentation
        {
            get { return listPresentations.SelectedItem as ControlPresentation; }
            // Matching by PresentationKey lets an equal-key object from elsewhere select this
            // list's own instance. No match, or null, clears the selection.
            set { listPresentations.SelectedItem = value != null ? presentations.FirstOrDefault(p => p.PresentationKey == value.PresentationKey) : null; }
        }

        /// <summary>
        /// Renamed presentations that are neither new nor deleted are kept as updates.
        /// </summary>
        public void RefreshAllChangesIntoPresentation()
        {
            // ToList takes a snapshot, so entries can be removed from UpdatedPresentations inside
            // the loop.
            foreach (ControlPresentation presentation in controller.UpdatedPresentations.ToList())
            {
                // Added and deleted presentations are already handled through their own lists.
                // Keeping them as updates too would save an added one twice or save a deleted one.
                if (controller.AddedPresentations.Contains(presentation) || controller.DeletedPresentations.Contains(presentation))
                {
                    controller.UpdatedPresentations.Remove(presentation);
                }
            }
        }

        /// <summary>
        /// Stores new and renamed presentations and deletes the removed ones, in one transaction.
        /// </summary>
        public void SaveUpdatesToRepository()
        {
            using (ISession session = sessionProvider.OpenSession())
            using (ITransaction transaction = session.BeginTransaction())
            {
                // Added entries come first, then updated ones, and both are written with
                // ControlPresentation.SaveOrUpdate on the same session.
                foreach (ControlPresentation presentation in controller.AddedPresentations.Concat(controller.UpdatedPresentations))
                {
                    ControlPresentation.SaveOrUpdate(session, presentation);
                }
                // Presentations whose Oid is 0 are left out of the deletes.
                foreach (ControlPresentation presentation in controller.DeletedPresentations.Where(p => p.Oid != 0))
                {
                    session.Delete(presentation);
                }
                // If any save or delete throws, Commit is never reached and disposing the
                // transaction rolls it back, so no partial set of changes is kept.
                transaction.Commit();
            }
        }

        private void CopySelected()
        {
            ControlPresentation selected = Presentation;
            if (selected == null)
            {
                return;
            }
            // The controller makes the copy, and the copy takes the original's DescriptorKey so it
            // stays with the same view.
            ControlPresentation copy = controller.CopyPresentation(selected);
            copy.DescriptorKey = selected.DescriptorKey;
            presentations.Add(copy);
            RefreshList();
            // Selection is set after RefreshList because rebinding the DataSource resets it.
            Presentation = copy;
        }

        private void RenameSelected()
        {
            ControlPresentation selected = Presentation;
            if (selected == null)
            {
                return;
            }
            using (PresentationRenameDialog dialog = new PresentationRenameDialog(selected.PresentationName))
            {
                // Cancel or an empty name leaves the presentation untouched.
                if (dialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(dialog.PresentationName))
                {
                    selected.PresentationName = dialog.PresentationName;
                    controller.RenamePresentation(selected);
                    // This guard lists a presentation only once when it is renamed several times.
                    if (!controller.UpdatedPresentations.Contains(selected))
                    {
                        controller.UpdatedPresentations.Add(selected);
                    }
                    RefreshList();
                    Presentation = selected;
                }
            }
        }

        private void DeleteSelected()
        {
            ControlPresentation selected = Presentation;
            // The controller decides whether the deletion goes ahead; when it returns false,
            // nothing changes.
            if (selected == null || !controller.DeletePresentation(selected))
            {
                return;
            }
            presentations.Remove(selected);
            // A presentation added and then deleted in the same dialog is taken off the added
            // list, so it is not stored. It still enters the deleted list, where the Oid filter
            // decides whether a delete is sent.
            controller.AddedPresentations.Remove(selected);
            controller.DeletedPresentations.Add(selected);
            RefreshList();
        }

        private void RefreshList()
        {
            // Clearing DataSource first forces the ListBox to rebind. A fresh ToList snapshot is
            // bound each time, so added and removed items show up.
            listPresentations.DataSource = null;
            listPresentations.DataSource = presentations.ToList();
            // DisplayMember is set again after rebinding so the items keep showing their
            // PresentationKey.
            listPresentations.DisplayMember = "PresentationKey";
        }

        private static SimpleButton NewButton(string text, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Width = 100 };
            button.Click += click;
            return button;
        }
    }
}
