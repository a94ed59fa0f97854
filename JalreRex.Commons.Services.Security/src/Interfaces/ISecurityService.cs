using System;

namespace JalreRex.Commons.Services.Security.Interfaces
{
    /// <summary>
    /// Login overloads taking an administrator flag are obsolete; use the account and password
    /// overload.
    /// </summary>
    public interface ISecurityService
    {
        /// <returns>
        /// Retorna un booleano que indica si se realizo con exito el Login
        /// Cuando el usuario es administrador y accede al login con un password erroneo y se cancela la llamada la excepcion no sale
        /// retorna False
        /// </returns>
        [Obsolete]
        Boolean Login(String userName, String password, Boolean administrator);

        /// <summary>
        /// Returns whether login succeeded instead of relying only on exceptions.
        /// </summary>
        Boolean Login(String userAccount, String password);

        [Obsolete]
        Boolean Login(Boolean administrator);
        PermmisionType GetUserPermissionType(int idObject, ActionType action);
        /// <summary>
        /// May prompt for credentials before a protected action on the given object is run.
        /// </summary>
        Boolean AskForProccessCredentials(Int32 idObject, ActionType action);
        Int32 GetUserId();
        Boolean IsActionSupported(Int32 idObject, ActionType action);
        Boolean IsProccessOfPermissionType(Int32 idObject, ActionType action, PermmisionType permission);
        /// <summary>
        /// Two overloads exist, one with explicit credentials and one without arguments.
        /// </summary>
        void ShowSecurityAdministration(String userName, String password);
        void ShowSecurityAdministration();
        void Refresh();
        Boolean UserLogedIsAdministrator();
        UserCredentials GetUserLoged();
        /// <summary>
        /// Processo que Verifica si la accion debe de realizarse a traves de una verificacion de credenciales o no, de acuerdo a la proteccion del documento.
        /// true - requiere validacion.
        /// false - accion no protegida.
        /// </summary>
        bool VerifyPasswordForRestrictedAction(Int32 idObject, ActionType actionType, String password);
    }
}
