/*
 * Holds what a shown view needs from its host: the view itself, its window id, its descriptor and
 * custom type information, and the handler for its commands. GetCommandManager gives access to the
 * command manager, and the context is disposable.
 */
namespace JalreRex.Windows.Views
{
    using System;
    using JalreRex.Commons.Data;
    using JalreRex.Windows.Commands;

    /// <summary>
    /// Define el contrato del contexto de una vista.
    /// </summary>
    public interface IViewContext : IDisposable
    {
        IView View
        {
            get;
        }

        string ViewWindowId
        {
            get;
            set;
        }

        ViewDescriptorInfoStruct ViewDescriptorInfo
        {
            get;
            set;
        }

        CustomTypeInfo ViewCustomTypeInfo
        {
            get;
            set;
        }

        IViewCommandHandler CommandHandler
        {
            get;
            set;
        }

        CommandManager GetCommandManager();
    }
}
