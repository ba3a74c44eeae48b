using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game once per run, as the player does, with its save in a fresh folder.
/// </summary>
public class GameFixture
{
    public GameFixture()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
        new GameObject("GameEntry").AddComponent<GameEntry>();
        EngineLoop.Frame(0.1f);
    }

    public static T Form<T>() where T : UIFormLogic
    {
        return (T)GameEntry.uIManager.GetUIByName(typeof(T).Name);
    }

    /// <summary>
    /// Closes the form if it is open and lets a frame recycle it.
    /// </summary>
    public static void Recycle(string formName)
    {
        GameEntry.uIManager.CloseUIForm(formName);
        EngineLoop.Frame(0.1f);
    }

    public static T OpenFresh<T>() where T : UIFormLogic
    {
        Recycle(typeof(T).Name);
        GameEntry.uIManager.OpenUIForm(typeof(T).Name);
        return Form<T>();
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}
