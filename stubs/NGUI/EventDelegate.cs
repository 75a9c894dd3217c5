// Stand-in for NGUI's EventDelegate: a handler in a widget's list (UIButton.onClick, UIToggle.onChange,
// UIInput.onSubmit, UITweener.onFinished), given as a callback or as a target object and a method name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    public bool oneShot;
    Callback mCallback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCallback = call; }

    /// <summary>Runs the handler: the callback, or the target's method of that name (whatever its access).</summary>
    public bool Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        if (target == null || string.IsNullOrEmpty(methodName)) return false;
        var method = FindMethod(target.GetType(), methodName);
        if (method == null) return false;
        try { method.Invoke(target, null); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        return true;
    }

    static MethodInfo FindMethod(Type type, string name)
    {
        for (var t = type; t != null; t = t.BaseType)
        {
            // Only parameterless methods are found here, unlike NGUI's EventDelegate, which can
            // also call a method with stored parameters.
            var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (m != null) return m;
        }
        return null;
    }

    bool Matches(Callback call) { return mCallback != null && mCallback.Equals(call); }

    /// <summary>Runs every handler of the list, in order; one-shot handlers are dropped after running.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (var del in list.ToArray())
        {
            if (del == null) continue;
            del.Execute();
            if (del.oneShot) list.Remove(del);
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (var del in list) if (del != null && del.Matches(callback)) return del;
        var added = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(added);
        return added;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev != null && ev.oneShot); }
    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null || ev == null) return;
        foreach (var del in list) if (del == ev || (del != null && del.target == ev.target && del.methodName == ev.methodName && del.mCallback == ev.mCallback)) return;
        ev.oneShot = oneShot;
        list.Add(ev);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].Matches(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
