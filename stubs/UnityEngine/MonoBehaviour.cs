// Stand-in for Unity's MonoBehaviour: coroutines and Invoke on the engine loop's clock.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
        // true once a coroutine waiting on this may go on
        internal virtual bool __ready(EngineLoop.Phase phase, EngineLoop.Routine r) { return phase == EngineLoop.Phase.Update && r.frame < Time.frameCount; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
        internal override bool __ready(EngineLoop.Phase phase, EngineLoop.Routine r) { return phase == EngineLoop.Phase.Update && Time.time >= r.until; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
        internal override bool __ready(EngineLoop.Phase phase, EngineLoop.Routine r) { return phase == EngineLoop.Phase.Fixed && r.frame < Time.frameCount; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
        internal override bool __ready(EngineLoop.Phase phase, EngineLoop.Routine r) { return phase == EngineLoop.Phase.EndOfFrame; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal EngineLoop.Routine routine;
        internal override bool __ready(EngineLoop.Phase phase, EngineLoop.Routine r) { return routine.done; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool __awoken, __onEnabled, __started;

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.startRoutine(this, routine); }
        public Coroutine StartCoroutine(string methodName)
        {
            // A method name that the type does not declare gives a null method here, so this line
            // throws NullReferenceException, unlike Unity, which logs an error that the coroutine
            // couldn't be started. The method is invoked with no arguments.
            IEnumerator e = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Invoke(this, null) as IEnumerator;
            return EngineLoop.startRoutine(this, e, methodName);
        }
        public void StopCoroutine(IEnumerator routine) { EngineLoop.stopRoutines(this, r => r.first == routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) EngineLoop.stopRoutines(this, r => r == routine.routine); }
        public void StopCoroutine(string methodName) { EngineLoop.stopRoutines(this, r => r.method == methodName); }
        public void StopAllCoroutines() { EngineLoop.stopRoutines(this, r => true); }

        public void Invoke(string methodName, float time) { EngineLoop.invoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.invoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { EngineLoop.cancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { EngineLoop.cancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return EngineLoop.isInvoking(this, methodName); }
        public bool IsInvoking() { return EngineLoop.isInvoking(this, null); }

        public static void print(object message) { Debug.Log(message); }
    }
}
