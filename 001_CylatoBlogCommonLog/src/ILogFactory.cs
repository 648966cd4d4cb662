/*
 * Contract for creating a logger labelled with a type.
 */
namespace Cylato.Blog.Common.Log
{
    public interface ILogFactory
    {
        ILog Log(System.Type type);
    }
}
