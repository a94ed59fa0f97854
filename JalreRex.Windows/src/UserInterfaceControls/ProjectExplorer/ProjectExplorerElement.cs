/*
 * Data record for one explorer tree node. ID and ParentID link a node to its parent, and Text is
 * the value shown in the tree's single column. NodeImage is loaded from an embedded resource when
 * the element is built. ProjectExplorer fills ImageIndex from NodeImage, finds nodes by
 * ReferenceElement name or by a command key carried in Tag, and bolds nodes whose ReferenceElement
 * is visible.
 */
using System;
using JalreRex.Windows.UserInterfaceModel;
using JalreRex.Commons.Utils;
using System.Drawing;

namespace JalreRex.Windows.UserInterfaceControls.ProjectExplorer {
    public class ProjectExplorerElement {
        private Guid id;
        private Guid parentID;
        private int protectionType;
        private UIElement referenceElement;
        private object tag;
        private string text;
        private int uIElementVisible;
        private Image nodeImage;
        private int imageIndex;

        /// <summary>
        /// Each element gets a fresh Guid. With a null parent, ParentID stays Guid.Empty, which
        /// marks a top-level element. The loader is called unconditionally, so it must not be null.
        /// </summary>
        public ProjectExplorerElement(ProjectExplorerElement parent, string text, string resourcePath, ResourcesLoader loader) {
            this.ID = Guid.NewGuid();
            if (parent != null)
                this.ParentID = parent.ID;
            this.text = text;
            this.nodeImage = loader.GetEmbeddedImage(resourcePath);
        }

        public Guid ID {
            get { return this.id; }
            set { this.id = value; }
        }

        public Guid ParentID {
            get { return this.parentID; }
            set { this.parentID = value; }
        }

        public int ProtectionType {
            get { return this.protectionType; }
            set { this.protectionType = value; }
        }

        public UIElement ReferenceElement {
            get { return this.referenceElement; }
            set { this.referenceElement = value; }
        }

        public object Tag {
            get { return this.tag; }
            set { this.tag = value; }
        }

        public string Text {
            get { return this.text; }
            set { this.text = value; }
        }

        public int UIElementVisible {
            get { return this.uIElementVisible; }
            set { this.uIElementVisible = value; }
        }

        public Image NodeImage {
            get { return this.nodeImage; }
            set { this.nodeImage = value; }
        }

        /// <summary>
        /// ProjectExplorer.SetDataSource sets this to the element's image list index, or to -1 when
        /// NodeImage is null.
        /// </summary>
        public int ImageIndex {
            get { return this.imageIndex; }
            set { this.imageIndex = value; }
        }
    }
}
