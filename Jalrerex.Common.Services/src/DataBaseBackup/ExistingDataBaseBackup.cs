/*
 * Exception whose fixed message warns that the selected file is a backup copy rather than a
 * package.
 */
using System;

namespace Jalrerex.Common.Services.DataBaseBackup
{
    public class ExistingDataBaseBackup : Exception
    {
        public override string Message => "Importante - El archivo que selecciono es una copia de respaldo y no un paquete nversión. !!!";
    }
}
