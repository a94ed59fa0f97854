/*
 * Describes one view of a project type: the command key that opens it, its report list, its
 * security object id, its grid or tree layout, the data table and data view it binds to, and
 * whether custom fields apply. GetSubviews returns nested views as descriptors of the same shape.
 */
namespace JalreRex.Windows.ProjectSchema.Interfaces
{
    using System.Collections.Generic;

    /// <summary>
    /// Define el contrato de la descripción de una vista.
    /// </summary>
    public interface IViewDescriptor : IElementDescriptor, IElementPresentation
    {
        string CommandKey
        {
            get;
            set;
        }

        string ReportList
        {
            get;
            set;
        }

        int SecurityObjectId
        {
            get;
            set;
        }

        ViewType ViewType
        {
            get;
            set;
        }

        string DataTableName
        {
            get;
            set;
        }

        string DataViewName
        {
            get;
            set;
        }

        bool CanSupportCustomFields
        {
            get;
            set;
        }

        List<IViewDescriptor> GetSubviews();
    }
}
