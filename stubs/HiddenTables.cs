// Stand-in for the app's hidden string and number tables (StringResources, ArrayStore), which are
// not in the project. An entry reads as its own id (a string in decimal, a number as itself) unless
// a value is set for it: in hidden-tables.json, for an entry whose default makes the code throw on a
// job's path, or by a test's own setup through Set, to point a value at this machine.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

public static class StringResources
{
    private static readonly Dictionary<int, string> Values = HiddenTables.Load<string>("strings");

    public static string LookupString(int id) =>
        Values.TryGetValue(id, out var value) ? value : id.ToString(CultureInfo.InvariantCulture);

    public static void Set(int id, string value) => Values[id] = value;
}

public static class ArrayStore
{
    private static readonly Dictionary<int, double> Values = HiddenTables.Load<double>("numbers");

    public static int GetInt(int index) => (int)GetDouble(index);

    public static float GetFloat(int index) => (float)GetDouble(index);

    public static double GetDouble(int index) => Values.TryGetValue(index, out var value) ? value : index;

    public static void Set(int index, double value) => Values[index] = value;
}

internal static class HiddenTables
{
    internal static Dictionary<int, T> Load<T>(string table)
    {
        using var stream = typeof(HiddenTables).Assembly.GetManifestResourceStream("hidden-tables.json");
        using var document = JsonDocument.Parse(stream);
        var values = new Dictionary<int, T>();
        foreach (var entry in document.RootElement.GetProperty(table).EnumerateObject())
            values[int.Parse(entry.Name, CultureInfo.InvariantCulture)] = entry.Value.GetProperty("value").Deserialize<T>();
        return values;
    }
}
