// Stand-in for the screen fader asset: nothing is drawn; the screen's darkness (0 to 1) is its
// state. Its steps run one after another by Time.deltaTime. Only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using ScreenFaderComponents.Actions;
using ScreenFaderComponents.Enumerators;
using UnityEngine;

public class Fader : MonoBehaviour
{
    static Fader instance;
    readonly Queue<object> steps = new Queue<object>();

    public float darkness;
    public FadeState state = FadeState.Stop;

    public static Fader Instance
    {
        get
        {
            if (instance == null)
            {
                var screen = new GameObject("Fader");
                DontDestroyOnLoad(screen);
                instance = screen.AddComponent<Fader>();
            }
            return instance;
        }
    }

    /// <summary>Darkens the screen over the time.</summary>
    public Fader FadeIn(float time) => Queue(new Fade(this, FadeDirection.In, time));

    public Fader FadeOut(float time) => Queue(new Fade(this, FadeDirection.Out, time));

    public Fader Pause(float time) => Queue(new Fade(this, null, time));

    public Fader StartCoroutine(MonoBehaviour behaviour, IEnumerator routine) => Queue(new Routine(routine));

    Fader Queue(object step)
    {
        steps.Enqueue(step);
        return this;
    }

    void Update()
    {
        if (steps.Count == 0) return;
        var step = steps.Peek();
        if (step is IAction action)
        {
            action.Execute();
            if (action.Completed) steps.Dequeue();
        }
        else
        {
            var timed = (IParametrizedAction)step;
            timed.Execute(Time.deltaTime);
            if (timed.Completed) steps.Dequeue();
        }
        if (steps.Count == 0) state = FadeState.Stop;
    }

    /// <summary>A fade, or with no direction a pause; its argument is the time passed.</summary>
    class Fade : IParametrizedAction
    {
        readonly Fader fader;
        readonly FadeDirection? direction;
        readonly float time;
        float elapsed;

        public bool Completed { get; set; }

        public Fade(Fader fader, FadeDirection? direction, float time)
        {
            this.fader = fader;
            this.direction = direction;
            this.time = time;
        }

        public void Execute(params object[] args)
        {
            elapsed += (float)args[0];
            Completed = elapsed >= time;
            if (direction == null) return;
            float part = Math.Min(elapsed / time, 1f);
            bool fadeIn = direction == FadeDirection.In;
            fader.darkness = fadeIn ? part : 1 - part;
            fader.state = fadeIn ? (Completed ? FadeState.InEnd : FadeState.In) : (Completed ? FadeState.OutEnd : FadeState.Out);
        }
    }

    class Routine : IAction
    {
        readonly IEnumerator routine;

        public bool Completed { get; set; }

        public Routine(IEnumerator routine) => this.routine = routine;

        public void Execute() => Completed = !routine.MoveNext();
    }
}
