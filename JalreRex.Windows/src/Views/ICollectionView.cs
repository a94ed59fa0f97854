/*
 * Contract for collection views that has no data-source binding members. It adds notification of
 * cell value changes, the current selection as text, the selected column header, moving to the
 * next or previous visible item, and an emptiness check. Unlike the base collection contract,
 * FocusedItemChanged here is a plain EventHandler.
 */
namespace JalreRex.Windows.Views
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Define el contrato de las vistas que exhiben colecciones de elementos.
    /// </summary>
    public interface ICollectionView
    {
        event EventHandler FocusedItemChanged;

        event EventHandler ItemDoubleClick;

        event EventHandler<ValidateItemEventArgs> ValidateItem;

        event ListChangedEventHandler ListSourceChanged;

        event EventHandler<ViewCellValueChangedEventArgs> CellValueChanged;

        T GetFocusedItem<T>();

        void SetFocusedItem<T>(T item);

        string FocusedColumn
        {
            get;
            set;
        }

        T[] GetSelectedItems<T>();

        T[] GetSelectedAllItems<T>();

        void SetSelectedItems<T>(T[] items);

        int GetSelectedItemsCount();

        void SelectAllItems();

        string GetSelectedItemsAsText();

        string GetSelectedColumnHeader();

        void MoveNextVisible();

        void MovePrevVisible();

        bool IsEmpty();
    }
}
