// Stands in for ArcGIS Engine, which cannot run here: only what Form5 calls. Shapefile attributes are
// read for real through NetTopologySuite; the licence control always refuses, for no licence can be had.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using NetTopologySuite.IO.Esri.Dbf;

namespace ESRI.ArcGIS
{
    public enum ProductCode { EngineOrDesktop }

    public static class RuntimeManager
    {
        /// <summary>Binds the stand-in runtime; this grants no licence.</summary>
        public static bool Bind(ProductCode product) { return true; }
    }
}

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceFactory { IWorkspace OpenFromFile(string fileName, int hWnd); }

    public interface IWorkspace { }

    public interface IFeatureWorkspace { IFeatureClass OpenFeatureClass(string Name); }

    public interface IQueryFilter { }

    public interface IFeatureClass
    {
        int FindField(string Name);
        IFeatureCursor Search(IQueryFilter filter, bool Recycling);
    }

    public interface IFeatureCursor { IFeature NextFeature(); }

    public interface IFeature { object get_Value(int Index); }
}

namespace ESRI.ArcGIS.DataSourcesFile
{
    public class ShapefileWorkspaceFactory : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd) { return new ShapefileWorkspace(fileName); }
    }

    internal class ShapefileWorkspace : IWorkspace, IFeatureWorkspace
    {
        private readonly string folder;

        internal ShapefileWorkspace(string folder) { this.folder = folder; }

        public IFeatureClass OpenFeatureClass(string Name) { return new ShapefileFeatureClass(Path.Combine(folder, Name)); }
    }

    /// <summary>The attribute table (.dbf) of one shapefile, read in the encoding its .cpg names.</summary>
    internal class ShapefileFeatureClass : IFeatureClass
    {
        private readonly string dbfPath;
        private readonly List<string> fields = new List<string>();

        internal ShapefileFeatureClass(string shpPath)
        {
            dbfPath = Path.ChangeExtension(shpPath, ".dbf");
            using (var reader = new DbfReader(dbfPath))
                foreach (var field in reader.Fields) fields.Add(field.Name);
        }

        public int FindField(string Name) { return fields.FindIndex(name => string.Equals(name, Name, StringComparison.OrdinalIgnoreCase)); }

        public IFeatureCursor Search(IQueryFilter filter, bool Recycling)
        {
            var features = new Queue<IFeature>();
            using (var reader = new DbfReader(dbfPath))
                while (reader.Read())
                    features.Enqueue(new Feature(reader.Fields.GetValues()));
            return new FeatureCursor(features);
        }
    }

    internal class FeatureCursor : IFeatureCursor
    {
        private readonly Queue<IFeature> features;

        internal FeatureCursor(Queue<IFeature> features) { this.features = features; }

        public IFeature NextFeature() { return features.Count > 0 ? features.Dequeue() : null; }
    }

    internal class Feature : IFeature
    {
        private readonly object[] values;

        internal Feature(object[] values) { this.values = values; }

        /// <summary>An empty attribute reads as DBNull.Value, as in ArcGIS.</summary>
        public object get_Value(int Index) { return values[Index] ?? DBNull.Value; }
    }
}

namespace ESRI.ArcGIS.Controls
{
    /// <summary>
    /// Stands in for ArcGIS's licence control. No ArcGIS licence can be had here, so it always refuses:
    /// once the form that holds it is shown, it tells the user so and closes that form.
    /// </summary>
    public class AxLicenseControl : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent is Form form)
                form.Shown += (sender, args) =>
                {
                    MessageBox.Show("没有可用的 ArcGIS 许可，无法使用此功能。", "许可", MessageBoxButtons.OK);
                    form.Close();
                };
        }
    }
}
