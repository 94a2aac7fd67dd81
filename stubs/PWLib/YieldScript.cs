// Stands in for the maker's library (PWLib.Scripting): a script written as an iterator, stepped
// one yield at a time from a timer, with only the members that VelriNor calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace PWLib.Scripting
{
    public class YieldScript
    {
        private readonly Func<YieldScript, IEnumerator> _scriptFunction;
        private readonly List<Action> _cancelHandlers = new List<Action>();
        private readonly Stopwatch _delayTimer = new Stopwatch();
        private IEnumerator _script;
        private long _delayMsec;
        private bool _cancelled;

        public YieldScript(Func<YieldScript, IEnumerator> scriptFunction)
        {
            _scriptFunction = scriptFunction;
        }

        /// <summary>
        /// Runs the script on to its next yield, unless a delay is still running. The reference is
        /// set to null once the script ends, throws or is cancelled; a null one is left alone.
        /// </summary>
        public static void Step(ref YieldScript script)
        {
            if (script == null)
            {
                return;
            }
            if (script._cancelled)
            {
                script = null;
                return;
            }
            if (script._delayTimer.IsRunning && script._delayTimer.ElapsedMilliseconds < script._delayMsec)
            {
                return;
            }
            script._delayTimer.Reset();

            try
            {
                if (script._script == null)
                {
                    script._script = script._scriptFunction(script);
                }
                if (!script._script.MoveNext() || script._cancelled)
                {
                    script = null;
                }
            }
            catch (Exception)
            {
                script = null;
                throw;
            }
        }

        /// <summary>
        /// The script goes on only once this many milliseconds have passed.
        /// </summary>
        public void Delay(int msec)
        {
            _delayMsec = msec;
            _delayTimer.Restart();
        }

        public void AddCancelHandler(Action handler)
        {
            _cancelHandlers.Add(handler);
        }

        public void Cancel()
        {
            _cancelled = true;
            foreach (var handler in _cancelHandlers)
            {
                handler();
            }
        }
    }
}
