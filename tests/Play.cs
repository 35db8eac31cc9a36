using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the game through the example, as a player types it; what the game and the
/// example print is kept in Output.
/// </summary>
public class Play
{
    public readonly StringWriter Output = new StringWriter();
    readonly Session session;

    public Play(params string[] commands)
    {
        Console.SetOut(Output);
        session = new Session(Output);
        Do(commands);
    }

    /// <summary>Runs the commands; answers what they printed.</summary>
    public string Do(params string[] commands)
    {
        int from = Output.GetStringBuilder().Length;
        foreach (string command in commands) session.Execute(command);
        return Output.ToString().Substring(from);
    }

    public GameObject Obj(string name) => Session.Find(name);
    public bool Active(string name) => Obj(name).activeInHierarchy;
    public string Text(string name) => Obj(name).GetComponent<Text>().text;
    public T Get<T>(string name) => Obj(name).GetComponent<T>();
}
