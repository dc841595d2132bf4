/*
 * Implementers receive a BaseController.BaseInitialData through a single Initialize call.
 */
using Alice.Controller.Common;

namespace Alice.Controller.Common
{
    public interface ITransitionInitialize
    {
        void Initialize(BaseController.BaseInitialData data);
    }
}
