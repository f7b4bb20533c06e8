// Stand-in for AutoCAD's .NET API (acmgd, acdbmgd, accoremgd): AutoCAD, the host CAD system, can't be had
// here. It holds only the members that the plug-in and its example call. Each Database keeps its drawing in
// memory; transactions have no undo and open modes are not checked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor { }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        public Database Database { get; } = new Database();
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; set; }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static Autodesk.AutoCAD.ApplicationServices.DocumentCollection DocumentManager { get; } = new();
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead, ForWrite }

    public readonly struct ObjectId
    {
        internal ObjectId(DBObject target) { Target = target; }
        internal DBObject Target { get; }
    }

    public class Database
    {
        public Database()
        {
            var layers = new LayerTable();
            layers.Add(new LayerTableRecord { Name = "0" });
            LayerTableId = new ObjectId(layers);
        }
        public ObjectId LayerTableId { get; }
        public TransactionManager TransactionManager { get; } = new();
    }

    public class TransactionManager
    {
        public Transaction StartTransaction() => new();
    }

    public class Transaction : IDisposable
    {
        public DBObject GetObject(ObjectId id, OpenMode mode) => id.Target;
        public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }
        public void Commit() { }
        /// <summary>
        /// This does nothing in this stub, so changes made without Commit are kept, unlike AutoCAD,
        /// which aborts a transaction disposed before Commit.
        /// </summary>
        public void Dispose() { }
    }

    public abstract class DBObject
    {
        public void UpgradeOpen() { }
    }

    public class LayerTable : DBObject, IEnumerable
    {
        private readonly List<LayerTableRecord> records = new();
        public bool Has(string name) => records.Any(r => r.Name == name);
        public ObjectId this[string name] => new(records.First(r => r.Name == name));
        /// <summary>
        /// This stub accepts a duplicate name, unlike AutoCAD, which rejects a second record with
        /// the same name.
        /// </summary>
        public void Add(LayerTableRecord record) => records.Add(record);
        public IEnumerator GetEnumerator() => records.Select(r => new ObjectId(r)).GetEnumerator();
    }

    public class LayerTableRecord : DBObject
    {
        public string Name { get; set; }
        public bool IsOff { get; set; }
    }
}
