/*
 * Models a view window that sits in a tree, with a parent DocumentWindow and lazily created child
 * views, exposed through IParentElement and IChildElement. The constructor stores the parent. If
 * the UI object is an IView, it also subscribes so that the view's status text is copied into
 * Status. Equality and hashing depend on Name alone. Helper methods climb the parent chain to find
 * the enclosing project window or the topmost view.
 */
using System;

namespace JalreRex.Windows.UserInterfaceModel
{
  public class ViewWindow : DocumentWindow, IParentElement, IChildElement
  {
    private DocumentWindow _parent;
    private ViewWindowCollection _childViews;

    public ViewWindow(string name, string title, Object uiInterface, DocumentWindow parent)
      : base(name, title, uiInterface)
    {
      this._parent = parent;
      this.SubscribeEvents();
    }

    public DocumentWindow Parent
    {
      get { return this._parent; }
    }

    public ViewWindowCollection ChildViews
    {
      get
      {
        if (this._childViews == null)
        {
          this._childViews = new ViewWindowCollection();
        }
        return this._childViews;
      }
    }

    /// <summary>
    /// Climbs one parent at a time and returns the first ProjectWindow it meets. It returns null
    /// when a parent is not an IParentElement or when an element is not an IChildElement and so has
    /// no further parent.
    /// </summary>
    public ProjectWindow GetParentProjectWindow()
    {
      var element = this.Parent as IParentElement;
      while (element != null)
      {
        if (element is ProjectWindow)
        {
          return (ProjectWindow)element;
        }

        if (element is IChildElement)
        {
          element = ((IChildElement)element).Parent as IParentElement;
        }
        else
        {
          element = null;
        }
      }
      return null;
    }

    /// <summary>
    /// Returns the highest ViewWindow in the unbroken chain of view parents. For example, if C's
    /// parent is view B and B's parent is not a view, it returns B. If Parent is not a ViewWindow,
    /// it returns this.
    /// </summary>
    public ViewWindow GetRootViewWindow()
    {
      ViewWindow view = this;
      ViewWindow rootView = null;
      while (view != null)
      {
        rootView = view;
        view = view.Parent as ViewWindow;
      }
      return rootView;
    }

    #region Object Override

    /// <summary>
    /// Views with the same Name are equal whatever their title or parent, and GetHashCode uses the
    /// same key so that equal views hash alike.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null || !(obj is ViewWindow))
      {
        return false;
      }
      return this.Name.Equals(((ViewWindow)obj).Name);
    }

    public override int GetHashCode()
    {
      return this.Name.GetHashCode();
    }

    #endregion Object Override

    #region View's events

    /// <summary>
    /// Called only from the constructor; when UIInterface is not an IView, Status never follows the
    /// view's text.
    /// </summary>
    private void SubscribeEvents()
    {
      JalreRex.Windows.Views.IView view = this.UIInterface as JalreRex.Windows.Views.IView;
      if (view != null)
      {
        view.ViewStatusTextChanged += this.view_StatusTextChanged;
      }
    }

    private void view_StatusTextChanged(object sender, Views.ViewStatusTextChangedArgs e)
    {
      this.Status = e.StautsText;
    }

    #endregion View's events

    #region IParentElement Members

    IElementCollection IParentElement.Items
    {
      get { return this.ChildViews; }
    }

    #endregion IParentElement Members

    #region IChildElement Members

    UIElement IChildElement.Parent
    {
      get { return this.Parent; }
    }

    #endregion IChildElement Members
  }
}
