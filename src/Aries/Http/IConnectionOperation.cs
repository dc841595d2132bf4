/*
 * Extends IOperation with a URL, a settable timeout and a free tag for the caller.
 */
using Aries.Coroutines;

namespace Aries.Http
{
    public interface IConnectionOperation : IOperation
    {
        object Tag { get; set; }
        string Url { get; }
        float Timeout { get; set; }
    }
}
