// Stand-in for Unity's UnityEngine.Light: a light component that lights nothing (callers only hand it on).
namespace UnityEngine
{
    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
    }
}
