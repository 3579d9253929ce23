/*
 * Base for the tests: each test gets a reset engine and static fields restored to the values
 * captured the first time the class is used. Make builds an inactive object with its script and
 * fills unset engine fields; the test wires the rest and then calls Activate to start it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, empty PlayerPrefs and the game's static state as at launch.</summary>
public abstract class UnityTest
{
    /// <summary>
    /// Captured once, including private statics of the listed types, before any test changes them.
    /// </summary>
    static readonly Dictionary<FieldInfo, object> launch = new[] { typeof(Config), typeof(stoptime), typeof(MainMenu), typeof(pauseMenu), typeof(valueProgress1), typeof(GoogleIABAgent) }
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .ToDictionary(f => f, f => f.GetValue(null));

    protected UnityTest()
    {
        Engine.Reset();
        foreach (var (field, value) in launch)
            field.SetValue(null, value is Array a ? a.Clone() : value);
    }

    /// <summary>An inactive object holding T, its unset engine fields filled; wire the rest, then Activate.</summary>
    protected static T Make<T>(string name = null) where T : MonoBehaviour
    {
        GameObject go = new GameObject(name ?? typeof(T).Name);
        // Inactive before AddComponent, so Awake and OnEnable wait until Activate.
        go.SetActive(false);
        T script = go.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            // Skips fields that the script already set and readonly fields.
            if (f.GetValue(script) != null || f.IsInitOnly) continue;
            // GameObject fields get an inactive object named after the field; Transform fields get
            // a new object of that type; engine components and sfxPlay get a component on an
            // active object that also carries an AudioSource.
            if (t == typeof(GameObject)) f.SetValue(script, Obj(f.Name, false));
            else if (typeof(Transform).IsAssignableFrom(t)) f.SetValue(script, new GameObject(f.Name, t).transform);
            else if (t == typeof(sfxPlay) || typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(GameObject).Assembly)
                f.SetValue(script, Obj(f.Name, true, typeof(AudioSource)).AddComponent(t));
        }
        return script;
    }

    protected static GameObject Obj(string name, bool active = true, params Type[] types)
    {
        GameObject go = new GameObject(name, types);
        go.SetActive(active);
        return go;
    }

    protected static GameObject[] Objs(int n, params Type[] types)
    {
        GameObject[] all = new GameObject[n];
        // Objects are named O0, O1 and so on, and all start inactive.
        for (int i = 0; i < n; i++) all[i] = Obj("O" + i, false, types);
        return all;
    }

    protected static T Activate<T>(T script) where T : Component
    {
        script.gameObject.SetActive(true);
        return script;
    }

    protected static void Frames(int n, float seconds = 0.02f)
    {
        for (int i = 0; i < n; i++) Engine.RunFrame(seconds);
    }
}
