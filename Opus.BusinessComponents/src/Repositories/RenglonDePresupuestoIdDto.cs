namespace Opus.BusinessComponents.Repositories
{
    /// <summary>
    /// The id of a budget row, as the hierarchy queries of NHHojaDePresupuestoRepository return it.
    /// </summary>
    public class RenglonDePresupuestoIdDto
    {
        public RenglonDePresupuestoIdDto(int renglonDePresupuestoId)
        {
            RenglonDePresupuestoId = renglonDePresupuestoId;
        }

        public int RenglonDePresupuestoId { get; private set; }
    }
}
