// Stand-in for Unity's yield instructions and coroutines, stepped by Engine each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public sealed class Coroutine : YieldInstruction
    {
        private enum Wait
        {
            NextFrame,
            Seconds,
            EndOfFrame,
            FixedStep,
            Other
        }

        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private Wait wait;
        private int resumeFrame;
        private float resumeTime;
        private object waitingOn;

        /// <summary>
        /// Public here; Unity's Coroutine exposes no such member, so script code that reads done
        /// does not compile against Unity.
        /// </summary>
        public bool done { get; private set; }

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
        }

        internal bool WaitsForEndOfFrame
        {
            get { return !done && wait == Wait.EndOfFrame; }
        }

        internal bool WaitsForFixedStep
        {
            get { return !done && wait == Wait.FixedStep; }
        }

        // True when the coroutine may go on in the regular pass after Update.
        internal bool Ready()
        {
            switch (wait)
            {
                case Wait.NextFrame:
                    return Time.frameCount >= resumeFrame;
                case Wait.Seconds:
                    return Time.time >= resumeTime;
                case Wait.Other:
                    if (waitingOn is Coroutine c)
                    {
                        return c.done;
                    }
                    return ((AsyncOperation)waitingOn).isDone;
                default:
                    return false;
            }
        }

        // Runs the coroutine up to its next yield.
        internal void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Engine.ReportException(e);
                    done = true;
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        done = true;
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                SetWait(current);
                return;
            }
        }

        private void SetWait(object current)
        {
            waitingOn = null;
            switch (current)
            {
                case WaitForSeconds seconds:
                    wait = Wait.Seconds;
                    resumeTime = Time.time + seconds.seconds;
                    break;
                case WaitForEndOfFrame _:
                    wait = Wait.EndOfFrame;
                    break;
                case WaitForFixedUpdate _:
                    wait = Wait.FixedStep;
                    break;
                case Coroutine _:
                case AsyncOperation _:
                    wait = Wait.Other;
                    waitingOn = current;
                    break;
                default:
                    wait = Wait.NextFrame;
                    resumeFrame = Time.frameCount + 1;
                    break;
            }
        }
    }
}
