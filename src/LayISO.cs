using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
namespace IxsaNo
{
    public class LayISO
    {
        [CommandMethod("00")]
        public static void LayON()
        {
            // Get acticte document and database
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            // Start Transaction
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Define list of layer name
                List<string> layerNameList = new List<string>() {"0", "Defpoints", "TP-1", "TP-2", "TP-3", "TP-4", "TP-5", "TP-6", "TP-7", "TP-8", "TP-9", "TP-11", "TP-18", "TP-25", "TP-48", "TP-78" };

                // Create or On layer in list
                foreach (string layer in layerNameList)
                {
                    // Opened ForRead on each pass. UpgradeOpen is only called when a layer must be
                    // added, so drawings that already have all the layers never write to the
                    // table.
                    LayerTable lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                                    LayerTableRecord ltr;

                    // Lookup is by name, so existing layers keep their color, linetype and other
                    // settings. Only missing ones get a new record with default properties.
                    if (!lt.Has(layer))
                    {
                        ltr = new LayerTableRecord();
                        ltr.Name = layer;
                        lt.UpgradeOpen();
                        lt.Add(ltr);
                        // The new record must be registered with the transaction before Commit so
                        // the database owns it and it is rolled back if the command fails.
                        tr.AddNewlyCreatedDBObject(ltr, true);
                    }
                    else
                    {
                        ltr = tr.GetObject(lt[layer], OpenMode.ForWrite) as LayerTableRecord;
                    }
                    // Nothing is saved until Commit. An exception before Commit leaves every
                    // layer, including ones added earlier in the loop, unchanged.
                    ltr.IsOff = false;
                }
                // Commit change and Dispose
                tr.Commit();
            }
        }
        [CommandMethod("11")]
        public static void TP1()
        {
            LayiSO("TP-1");
        }
        [CommandMethod("22")]
        public static void TP2()
        {
            LayiSO("TP-2");
        }
        [CommandMethod("33")]
        public static void TP3()
        {
            LayiSO("TP-3");
        }
        [CommandMethod("44")]
        public static void TP4()
        {
            LayiSO("TP-4");
        }
        [CommandMethod("55")]
        public static void TP5()
        {
            LayiSO("TP-5");
        }
        [CommandMethod("66")]
        public static void TP6()
        {
            LayiSO("TP-6");
        }
        [CommandMethod("77")]
        public static void TP7()
        {
            LayiSO("TP-7");
        }
        [CommandMethod("88")]
        public static void TP8()
        {
            LayiSO("TP-8");
        }
        [CommandMethod("99")]
        public static void TP9()
        {
            LayiSO("TP-9");
        }
        /// <summary>
        /// Shared by the numbered commands. The name passed must match an entry in the list below
        /// exactly.
        /// </summary>
        public static void LayiSO(string layerName)
        {
            // Get acticte document and database
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;

            // Start Transaction
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                // Define list of layer name
                List<string> layerNameList = new List<string>() { "0", "Defpoints", "TP-1", "TP-2", "TP-3", "TP-4", "TP-5", "TP-6", "TP-7", "TP-8", "TP-9", "TP-11", "TP-18", "TP-25", "TP-48", "TP-78" };
                // The name must be in the list: if not, IndexOf gives -1 and the indexer throws
                // before any change is made.
                _ = layerNameList[layerNameList.IndexOf(layerName)];
                // Create layer in list, On for the isolated one and Off for the rest
                foreach (string layer in layerNameList)
                {
                    LayerTable lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                    LayerTableRecord ltr;

                    if (!lt.Has(layer))
                    {
                        ltr = new LayerTableRecord();
                        ltr.Name = layer;
                        lt.UpgradeOpen();
                        lt.Add(ltr);
                        tr.AddNewlyCreatedDBObject(ltr, true);
                    }
                    else
                    {
                        ltr = tr.GetObject(lt[layer], OpenMode.ForWrite) as LayerTableRecord;
                    }
                    // The isolated layer goes on and every other standard layer goes off,
                    // including "0" and "Defpoints". This does not fail on the current layer,
                    // because IsOff only hides it, unlike freezing.
                    ltr.IsOff = layer != layerName;
                }
                // Commit change and Dispose
                tr.Commit();
            }
        }
    }
}
