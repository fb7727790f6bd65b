// Writes the config tables of StreamingAssets/config.assetbundle from tables.json with the game's own
// DataUtil.writeObjFromType. tables.json maps each table name to its row class and the rows:
//   { "tank_config_bin": { "TankConfig": [ {"id":1, ...}, ... ] }, ... }
// A field a row leaves out keeps its class's start value; a string, array or list still null after
// that is written empty, so the readers find no null.
//   dotnet run --project tools/TableWriter -- tools/TableWriter/tables.json StreamingAssets/config.assetbundle
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using LitJson;

public class Program
{
    public static void Main(string[] args)
    {
        JsonData tables = JsonMapper.ToObject(File.ReadAllText(args[0]));
        Assembly game = typeof(DataUtil).Assembly;
        foreach (string tableName in tables.Keys)
        {
            foreach (string className in tables[tableName].Keys)
            {
                Type rowType = game.GetType(className, true);
                Array rows = (Array)JsonMapper.ToObject(tables[tableName][className].ToJson(), rowType.MakeArrayType());
                for (int i = 0; i < rows.Length; i++)
                {
                    fillNulls(rows.GetValue(i));
                }
                using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(args[1], tableName + ".bytes"))))
                {
                    DataUtil.writeObjFromType(bw, rows);
                }
                Console.WriteLine(tableName + ": " + rows.Length + " " + className);
            }
        }
    }

    static void fillNulls(object row)
    {
        foreach (FieldInfo field in row.GetType().GetFields())
        {
            object v = field.GetValue(row);
            Type t = field.FieldType;
            if (v == null && t == typeof(string))
            {
                field.SetValue(row, string.Empty);
            }
            else if (v == null && t.IsArray)
            {
                field.SetValue(row, Array.CreateInstance(t.GetElementType(), 0));
            }
            else if (v == null && typeof(IList).IsAssignableFrom(t))
            {
                field.SetValue(row, Activator.CreateInstance(t));
            }
            else if (v is Array arr && !t.GetElementType().IsPrimitive && t.GetElementType() != typeof(string) && !t.GetElementType().IsArray)
            {
                foreach (object o in arr)
                {
                    fillNulls(o);
                }
            }
        }
    }
}
