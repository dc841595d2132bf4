namespace RenvaNix.Core.Common
{
    /// <summary>
    /// Receives the animation events that an AnimationEventRelay below it passes on.
    /// </summary>
    public interface IAnimationEventReceiver
    {
        void OnAnimationEvent(string eventName);
    }
}
