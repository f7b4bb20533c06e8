// Does AutoCAD's part for the plug-in: opens a drawing holding layer "0" and the layers named on the command
// line, finds the commands of the IxsaNo assembly by their CommandMethod global names, as AutoCAD does when it
// loads it, and at the Command: prompt runs each name typed, then prints the drawing's layers.
using System;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

Database db = (Application.DocumentManager.MdiActiveDocument = new Document()).Database;
using (Transaction tr = db.TransactionManager.StartTransaction())
{
    LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
    foreach (string name in args)
        lt.Add(new LayerTableRecord { Name = name });
    tr.Commit();
}

var commands = typeof(IxsaNo.LayISO).Assembly.GetTypes()
    .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
    .Where(m => m.GetCustomAttribute<CommandMethodAttribute>() != null)
    .ToDictionary(m => m.GetCustomAttribute<CommandMethodAttribute>().GlobalName);

Console.Write("Command: ");
for (string name; (name = Console.ReadLine()) != null; Console.Write("Command: "))
{
    if (!commands.TryGetValue(name, out MethodInfo command))
    {
        Console.WriteLine($"Unknown command \"{name}\".");
        continue;
    }
    command.Invoke(null, null);
    using Transaction tr = db.TransactionManager.StartTransaction();
    LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
    Console.WriteLine(string.Join(", ", lt.Cast<ObjectId>()
        .Select(id => (LayerTableRecord)tr.GetObject(id, OpenMode.ForRead))
        .Select(r => $"{r.Name} {(r.IsOff ? "off" : "on")}")));
}
Console.WriteLine();
