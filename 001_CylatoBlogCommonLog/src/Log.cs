/*
 * Static entry point holding one process-wide factory, starting as the console one. BindFactory
 * swaps it for all later Entry calls.
 */
using Cylato.Blog.Common.Log.Factory;

namespace Cylato.Blog.Common.Log
{
    public class Log
    {
        private static ILogFactory _activeFactory;

        static Log()
        {
            if (_activeFactory == null)
                _activeFactory = new ConsoleLogFactory();
        }

        public static void BindFactory(ILogFactory factory)
        {
            _activeFactory = factory;
        }

        public static ILog Entry(System.Type type)
        {
            return _activeFactory.Log(type);
        }

        public static ILog Entry(object objectType)
        {
            // Labels by the object's runtime type, and a null object passes a null type.
            return objectType != null ? Entry(objectType.GetType()) : Entry(null as System.Type);
        }
    }
}
