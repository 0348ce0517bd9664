using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example the way a player does, with its typed commands, and reads the scene's
/// objects. Each test begins with nothing saved.
/// </summary>
public abstract class Driver
{
    StringWriter output = new StringWriter();

    protected Driver()
    {
        File.Delete("PlayerPrefs.txt");
    }

    /// <summary>A new run of the example: every static back to its start; what is saved stays.</summary>
    protected void Start(string menu)
    {
        foreach (Assembly assembly in new[] { typeof(PlayUI).Assembly, typeof(GameObject).Assembly, typeof(Game).Assembly })
            foreach (Type type in assembly.GetTypes().Where(t => !t.Name.Contains('<') && !t.IsGenericTypeDefinition))
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!field.IsLiteral && !field.IsInitOnly)
                        field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                if (type.TypeInitializer != null)
                    Rerun(type.TypeInitializer);
            }
        Console.SetOut(output);
        Console.SetError(TextWriter.Null);
        Game.Start(menu);
    }

    /// <summary>Runs a static constructor again, as a new process would run it once.</summary>
    static void Rerun(ConstructorInfo initializer)
    {
        DynamicMethod call = new DynamicMethod("rerun", null, Type.EmptyTypes, initializer.Module, true);
        ILGenerator il = call.GetILGenerator();
        il.Emit(OpCodes.Call, initializer);
        il.Emit(OpCodes.Ret);
        call.Invoke(null, null);
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands)
            Game.Command(command);
    }

    protected GameObject Get(string name)
    {
        return Game.Find(name);
    }

    protected T Get<T>(string name) where T : Component
    {
        return Game.Find(name).GetComponent<T>();
    }

    protected bool Shown(string name)
    {
        return Game.Find(name).activeInHierarchy;
    }

    protected string Out
    {
        get { return output.ToString(); }
    }

    protected int Count(string line)
    {
        return Out.Split('\n').Count(l => l.TrimEnd() == line);
    }

    /// <summary>A value as PlayerPrefs.txt holds it, 0 when missing.</summary>
    protected int Saved(string key)
    {
        string line = File.ReadAllLines("PlayerPrefs.txt").FirstOrDefault(l => l.StartsWith(key + "="));
        return line == null ? 0 : int.Parse(line.Substring(key.Length + 1));
    }
}
