namespace Jalrerex.Container
{
    /// <summary>
    /// Resolves components registered by name in the application's Windsor container.
    /// </summary>
    public static class ServiceLocator
    {
        public static T GetService<T>(string key)
        {
            return IocContainer.Instance.GetContainer().Resolve<T>(key);
        }
    }
}
