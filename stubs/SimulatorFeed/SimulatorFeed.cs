// Stand-in for the simulator's side of the shared memory: each argument Map.Field=value opens that
// map through the Utility library's MemoryMap classes, sets the field, writes the map back and
// prints what it wrote, e.g. SimulatorFeed.exe FlightData.IndicatedAirspeedPilot=120
using System;
using System.Globalization;
using System.Reflection;
using MemoryMap;

internal static class SimulatorFeed
{
    private static int Main(string[] args)
    {
        foreach (string arg in args)
        {
            string[] parts = arg.Split(new[] { '.', '=' }, 3);
            Type map = parts.Length == 3 ? typeof(AcfSystemsData).Assembly.GetType("MemoryMap." + parts[0]) : null;
            FieldInfo field = map?.GetNestedType("Fields").GetField(parts[1]);
            if (field == null)
            {
                Console.Error.WriteLine("unknown map or field: " + arg);
                return 1;
            }
            Type shared = map.BaseType;
            shared.GetMethod("openOrCreate").Invoke(null, null);
            shared.GetMethod("initialize").Invoke(null, null);
            shared.GetMethod("read").Invoke(null, null);
            object data = shared.GetField("data").GetValue(null);
            field.SetValue(data, Convert.ChangeType(parts[2], field.FieldType, CultureInfo.InvariantCulture));
            shared.GetMethod("write").Invoke(null, null);
            Console.WriteLine(parts[0] + "." + parts[1] + " = " + field.GetValue(data));
        }
        return 0;
    }
}
