/*
 * Tests the IxsaNo layer commands against an in-memory drawing. Each test builds a new active
 * document with NewDrawing, runs commands through Run, which finds them by CommandMethod global
 * name and invokes them by reflection, and then reads every layer's off flag with Layers. The
 * Layers result is keyed by layer name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using IxsaNo;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

public class LayISOTests
{
    /// <summary>
    /// TP-10 is not in this list, and the last test expects LayiSO to reject it.
    /// </summary>
    static readonly string[] Standard = { "0", "Defpoints", "TP-1", "TP-2", "TP-3", "TP-4", "TP-5", "TP-6", "TP-7", "TP-8", "TP-9", "TP-11", "TP-18", "TP-25", "TP-48", "TP-78" };

    // A new active drawing holding "0" and the given layers.
    static void NewDrawing(params (string Name, bool IsOff)[] layers)
    {
        Database db = (Application.DocumentManager.MdiActiveDocument = new Document()).Database;
        using Transaction tr = db.TransactionManager.StartTransaction();
        LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForWrite);
        foreach (var (name, off) in layers)
            lt.Add(new LayerTableRecord { Name = name, IsOff = off });
    }

    static Dictionary<string, bool> Layers()
    {
        Database db = Application.DocumentManager.MdiActiveDocument.Database;
        using Transaction tr = db.TransactionManager.StartTransaction();
        LayerTable lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
        // The value is IsOff, so true means off. ToDictionary throws if a layer name appears
        // twice.
        return lt.Cast<ObjectId>().Select(id => (LayerTableRecord)tr.GetObject(id, OpenMode.ForRead))
            .ToDictionary(r => r.Name, r => r.IsOff);
    }

    // Runs a command found by its global name, as AutoCAD does.
    static void Run(string globalName) => typeof(LayISO).GetMethods()
        .Single(m => m.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName == globalName)
        .Invoke(null, null);

    [Fact]
    public void Command00CreatesAndTurnsOnEveryStandardLayerOnly()
    {
        NewDrawing(("TP-1", true), ("Walls", true));
        Run("00");
        var layers = Layers();
        // False means on. Indexing also throws if a standard layer was never created.
        Assert.All(Standard, name => Assert.False(layers[name], name));
        Assert.True(layers["Walls"]);
    }

    [Theory]
    [InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5), InlineData(6), InlineData(7), InlineData(8), InlineData(9)]
    public void NumberedCommandIsolatesItsLayer(int n)
    {
        // Another isolate first turns TP-n off and creates the layers the drawing lacks.
        NewDrawing(("Walls", false));
        // Layer n's own command can't serve as the setup, so n = 1 uses 22. For n = 3, 11 runs
        // first and then 33.
        Run(n == 1 ? "22" : "11");
        Run($"{n}{n}");
        var layers = Layers();
        // For n = 2, TP-2 must be on (false) and TP-1 off (true).
        Assert.All(Standard, name => Assert.Equal(name != $"TP-{n}", layers[name]));
        Assert.False(layers["Walls"]);
    }

    [Fact]
    public void LayiSOWithANameNotInTheListThrowsAndChangesNothing()
    {
        NewDrawing(("TP-1", false));
        Assert.Throws<ArgumentOutOfRangeException>(() => LayISO.LayiSO("TP-10"));
        // After the throw, the drawing must still hold only 0 and TP-1, both on.
        Assert.Equal(new Dictionary<string, bool> { ["0"] = false, ["TP-1"] = false }, Layers());
    }
}
