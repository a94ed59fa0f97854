/*
 * Event payload holding one DrillDownViewPresentationStyle, set at construction and changeable
 * later through Style.
 */
using System;
using JalreRex.Presentation;

namespace JalreRex.Gui {
    public class PresentationStyleArgs : EventArgs {

        private DrillDownViewPresentationStyle style;

        public DrillDownViewPresentationStyle Style {
            get { return style; }
            set { style = value; }
        }

        public PresentationStyleArgs(DrillDownViewPresentationStyle style) { 
            this.style = style;
        }
    }
}
