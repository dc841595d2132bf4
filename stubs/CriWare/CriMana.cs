// Stand-in for CRIWARE Sofdec2's movie classes (CriMana.Player, CriManaMovieControllerForUI): a host movie service kept as plain state; a started movie is Playing and reaches PlayEnd on the controller's next update (after any appended files); nothing is shown.
using System.Collections.Generic;
using UnityEngine;

namespace CriMana
{
    public class Player
    {
        public enum Status
        {
            Stop,
            Dechead,
            WaitPrep,
            Prep,
            Ready,
            Playing,
            PlayEnd,
            Error,
            StopProcessing,
            ReadyForRendering
        }

        public enum SetMode
        {
            New,
            Append,
            AppendRepeatedly
        }

        Status playerStatus = Status.Stop;
        string moviePath;
        readonly Queue<string> appended = new Queue<string>();
        float volume = 1f;

        public Status status { get { return playerStatus; } }

        /// <summary>Sets the movie file (New), or queues it to follow the current one (Append).</summary>
        public bool SetFile(CriFsBinder binder, string moviePath, SetMode setMode = SetMode.New)
        {
            if (setMode == SetMode.New || playerStatus != Status.Playing)
            {
                appended.Clear();
                this.moviePath = moviePath;
            }
            else
            {
                appended.Enqueue(moviePath);
            }
            return true;
        }

        public void SetVolume(float volume)
        {
            this.volume = volume;
        }

        public void Start()
        {
            playerStatus = Status.Playing;
        }

        public void Stop()
        {
            appended.Clear();
            playerStatus = Status.Stop;
        }

        /// <summary>One update of playback: the current file ends; the next appended one starts, or the player reaches PlayEnd.</summary>
        internal void Update()
        {
            if (playerStatus != Status.Playing) return;
            if (appended.Count > 0)
            {
                moviePath = appended.Dequeue();
                return;
            }
            playerStatus = Status.PlayEnd;
        }
    }
}

public class CriManaMovieControllerForUI : MonoBehaviour
{
    public string moviePath;

    CriMana.Player moviePlayer;

    public CriMana.Player player
    {
        get
        {
            if (moviePlayer == null)
            {
                moviePlayer = new CriMana.Player();
                if (!string.IsNullOrEmpty(moviePath)) moviePlayer.SetFile(null, moviePath);
            }
            return moviePlayer;
        }
    }

    public void Play()
    {
        player.Start();
    }

    public void Stop()
    {
        player.Stop();
    }

    void Update()
    {
        player.Update();
    }
}
