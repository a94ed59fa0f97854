using System;
using JalreRex.Windows.Actions;

namespace JalreRex.Windows.UserInterfaceModel
{
    /// <summary>
    /// Implements a document window user interface element.
    /// </summary>
    public class DocumentWindow : BaseWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentWindow"/> class.
        /// </summary>
        public DocumentWindow(string name, string title, object uiInterface) : base(name, title, uiInterface)
        {
        }
        /// <summary>
        /// Windows are equal when their names are equal; title and interface object are ignored. A
        /// ProjectWindow also passes this check, and GetHashCode hashes the same name.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is DocumentWindow))
            {
                return false;
            }
            return this.Name.Equals(((DocumentWindow)obj).Name);
        }
        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }
    }
}
