// Stands in for the Transitions library (dot-net-transitions, a WinForms animation library that is
// not served on NuGet): the members 009 calls. A Transition moves properties of its targets from
// their current values to the given ones over the time of its transition type, driven by a
// WinForms timer on the UI thread. Int properties (Left, Height) are interpolated; any other kind
// (a string such as PictureBox.ImageLocation) is set once, when the transition ends.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace Transitions
{
    /// <summary>
    /// How far a transition has got: the share of the change (0 to 1) after elapsed milliseconds.
    /// </summary>
    public interface ITransitionType
    {
        double GetProgress(long elapsed, out bool completed);
    }

    /// <summary>
    /// Base of the transition types: the share of the time gone, shaped by Ease.
    /// </summary>
    public abstract class TransitionTypeBase : ITransitionType
    {
        readonly int duration;

        protected TransitionTypeBase(int duration)
        {
            this.duration = Math.Max(duration, 1);
        }

        public double GetProgress(long elapsed, out bool completed)
        {
            completed = elapsed >= duration;
            return completed ? 1 : Ease((double)elapsed / duration);
        }

        protected abstract double Ease(double time);
    }

    /// <summary>Constant speed.</summary>
    public class TransitionType_Linear : TransitionTypeBase
    {
        public TransitionType_Linear(int duration) : base(duration) { }

        protected override double Ease(double time) { return time; }
    }

    /// <summary>Starts still and speeds up.</summary>
    public class TransitionType_Acceleration : TransitionTypeBase
    {
        public TransitionType_Acceleration(int duration) : base(duration) { }

        protected override double Ease(double time) { return time * time; }
    }

    /// <summary>Starts fast and slows down to a stop.</summary>
    public class TransitionType_Deceleration : TransitionTypeBase
    {
        public TransitionType_Deceleration(int duration) : base(duration) { }

        protected override double Ease(double time) { return 1 - (1 - time) * (1 - time); }
    }

    public class Transition
    {
        public class Args : EventArgs
        {
        }

        class Change
        {
            public object Target;
            public PropertyInfo Property;
            public object Start;
            public object End;
        }

        readonly ITransitionType transitionType;
        readonly List<Change> changes = new List<Change>();
        Timer timer;
        Stopwatch watch;

        public event EventHandler<Args> TransitionCompletedEvent;

        public Transition(ITransitionType transitionType)
        {
            this.transitionType = transitionType;
        }

        public void add(object target, string propertyName, object destinationValue)
        {
            PropertyInfo property = target.GetType().GetProperty(propertyName);
            if (property == null)
            {
                throw new ArgumentException(target.GetType().Name + " has no property " + propertyName);
            }
            changes.Add(new Change { Target = target, Property = property, End = destinationValue });
        }

        public void run()
        {
            foreach (Change change in changes)
            {
                change.Start = change.Property.GetValue(change.Target, null);
            }
            watch = Stopwatch.StartNew();
            timer = new Timer { Interval = 15 };
            timer.Tick += timer_Tick;
            timer.Start();
        }

        /// <summary>
        /// Runs the transitions one after the other.
        /// </summary>
        public static void runChain(params Transition[] transitions)
        {
            if (transitions == null || transitions.Length == 0)
            {
                return;
            }
            for (int i = 0; i < transitions.Length - 1; i++)
            {
                Transition next = transitions[i + 1];
                transitions[i].TransitionCompletedEvent += (sender, e) => next.run();
            }
            transitions[0].run();
        }

        void timer_Tick(object sender, EventArgs e)
        {
            bool completed;
            double progress = transitionType.GetProgress(watch.ElapsedMilliseconds, out completed);
            foreach (Change change in changes)
            {
                Control control = change.Target as Control;
                if (control != null && control.IsDisposed)
                {
                    // The target is gone (its window closed): the transition ends here, unreported.
                    timer.Stop();
                    timer.Dispose();
                    return;
                }
                object value = completed ? change.End : Interpolate(change.Start, change.End, progress);
                if (value != null)
                {
                    change.Property.SetValue(change.Target, value, null);
                }
            }
            if (completed)
            {
                timer.Stop();
                timer.Dispose();
                if (TransitionCompletedEvent != null)
                {
                    TransitionCompletedEvent(this, new Args());
                }
            }
        }

        /// <summary>
        /// The value between start and end, or null for kinds that only take their end value.
        /// </summary>
        static object Interpolate(object start, object end, double progress)
        {
            if (start is int && end is int)
            {
                return (int)Math.Round((int)start + ((int)end - (int)start) * progress);
            }
            return null;
        }
    }
}
