// Part of the stand-ins: loads the simulated machines from machines.json beside the program.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;

internal static class SimulatedMachines
{
    public static Dictionary<string, T> Load<T>(string section)
    {
        string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "machines.json");
        var machines = File.Exists(file) ? JObject.Parse(File.ReadAllText(file))[section]?.ToObject<Dictionary<string, T>>() : null;
        return machines ?? new Dictionary<string, T>();
    }
}
