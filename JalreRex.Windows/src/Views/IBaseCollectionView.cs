/*
 * Contract for views that show a bound collection. Callers attach a data source, bracket bulk
 * changes with BeginDataSourceUpdate and EndDataSourceUpdate, and read or set the focused and
 * selected items as typed values. The events report focus changes, double clicks, item validation
 * and list changes in the bound source.
 */
namespace JalreRex.Windows.Views
{
    using System;
    using System.ComponentModel;
    using JalreRex.Windows.Core.EventArguments;

    /// <summary>
    /// Define el contrato base de las vistas que exhiben colecciones de elementos.
    /// </summary>
    public interface IBaseCollectionView
    {
        event EventHandler<GenericEventArgs<object>> FocusedItemChanged;

        event EventHandler ItemDoubleClick;

        event EventHandler<ValidateItemEventArgs> ValidateItem;

        event ListChangedEventHandler BindingSourceChanged;

        void BindDataSource(object dataSource);

        void UnbindDataSource();

        void BeginDataSourceUpdate();

        void EndDataSourceUpdate();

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
    }
}
