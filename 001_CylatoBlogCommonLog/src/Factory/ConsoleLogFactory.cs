/*
 * Default logger source; each logger it returns writes one comma-separated line of timestamp, type
 * name, status and message through Debug.Print to any attached debug listeners.
 */
namespace Cylato.Blog.Common.Log.Factory
{
    internal class ConsoleLogFactory : ILogFactory
    {
        public virtual ILog Log(System.Type type)
        {
            return new ConsoleLogger(type);
        }

        private class ConsoleLogger : ILog
        {
            private readonly string _objectType;

            public ConsoleLogger(System.Type type)
            {
                // A null type is labelled "Null" instead of throwing.
                _objectType = type != null ? type.ToString() : "Null";
            }

            public virtual void Message(StatusType statusType, string message)
            {
                // Debug.Print calls are compiled out unless DEBUG is defined.
                System.Diagnostics.Debug.Print("{0},{1},{2},{3}",
                    System.DateTime.Now.ToString("d/M/yyyy hh:mm:ss"), _objectType, statusType, message);
            }
        }
    }
}
