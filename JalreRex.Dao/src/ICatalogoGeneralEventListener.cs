namespace JalreRex.Dao
{
    /// <summary>
    /// Marca a los escuchas de eventos de NHibernate del catálogo general que viajan en los parámetros del Dal.
    /// </summary>
    public interface ICatalogoGeneralEventListener
    {
    }
}
