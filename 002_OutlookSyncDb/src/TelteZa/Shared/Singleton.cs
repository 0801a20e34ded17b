/*
 * Lazy, thread-safe single instance of T. The nested class's static constructor runs once, on the
 * first read of UniqueInstance.
 */
namespace TelteZa.Shared
{
    public class Singleton<T> where T : class, new()
    {
        private Singleton()
        { }

        public static T UniqueInstance
        {
            get
            {
                return SingletonCreator.instance;
            }
        }

        private class SingletonCreator
        {
            internal static readonly T instance;
            static SingletonCreator()
            {
                instance = new T();
            }
        }
    }
}
