// Stand-in for Unity's UnityEngine.Ping: answers at once (isDone true, time 0), as a reachable host would.
namespace UnityEngine
{
    public sealed class Ping
    {
        public Ping(string address) { ip = address; }

        public string ip { get; private set; }
        public bool isDone { get { return true; } }
        public int time { get { return 0; } }

        public void DestroyPing() { }
    }
}
