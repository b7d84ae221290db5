// Engine stand-in (not Unity's code): UnityEngine.Playables' PlayableDirector, a timeline that plays
// nothing: Play starts its clock, the frame loop moves time on, and at its duration (0 without the
// timeline asset) it stops as a timeline with wrap mode None does: state Paused and time 0.
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }

    public class PlayableDirector : Behaviour
    {
        static readonly List<PlayableDirector> playing = new List<PlayableDirector>();

        static PlayableDirector()
        {
            EngineLoop.FrameStarted += () =>
            {
                foreach (PlayableDirector d in playing.ToArray())
                {
                    d.time += Time.deltaTime;
                    if (d.time >= d.duration) d.Stop();
                }
            };
            EngineLoop.Resetting += playing.Clear;
        }

        public PlayState state { get; private set; } = PlayState.Paused;
        public double time { get; set; }
        public double duration { get; set; }

        public void Play()
        {
            state = PlayState.Playing;
            if (!playing.Contains(this)) playing.Add(this);
        }

        public void Pause()
        {
            state = PlayState.Paused;
            playing.Remove(this);
        }

        public void Stop()
        {
            Pause();
            time = 0;
        }
    }
}
