/*
 * A transition canvas type that adds no members of its own to BaseCanvas.
 */
namespace Alice.View.Common.Transition
{
    public class TransitionCanvas : BaseCanvas<TransitionCanvas>
    {
    }
}
