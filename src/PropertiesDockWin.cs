using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FenbeVo
{
    /// <summary>
    /// Content of the "propertiesdockwin" dockable window: the selected image's labelled metadata.
    /// </summary>
    public class PropertiesDockWin : UserControl
    {
        public List<KeyValuePair<string, string>> FeatureProperties;

        internal DataGridView grid;
        internal Label noDataLabel;

        public PropertiesDockWin()
        {
            InitializeComponent();
            AddinEnv.propsDockwinUI = this;
        }

        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            this.noDataLabel = new Label();
            this.grid.Dock = DockStyle.Fill;
            this.grid.ReadOnly = true;
            this.grid.AllowUserToAddRows = false;
            this.grid.RowHeadersVisible = false;
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.Columns.Add("Property", "Property");
            this.grid.Columns.Add("Value", "Value");
            this.noDataLabel.Dock = DockStyle.Top;
            this.noDataLabel.Text = "No image properties: select an image layer.";
            this.Controls.Add(this.grid);
            this.Controls.Add(this.noDataLabel);
            this.Name = "PropertiesDockWin";
            this.Size = new System.Drawing.Size(300, 400);
        }

        public void HideNoDataLabel()
        {
            noDataLabel.Visible = false;
        }

        /// <summary>
        /// Fills the grid from FeatureProperties; null empties it and shows the no-data label.
        /// </summary>
        public void RefreshGrid()
        {
            grid.Rows.Clear();
            noDataLabel.Visible = FeatureProperties == null;
            if (FeatureProperties != null)
            {
                foreach (var property in FeatureProperties)
                {
                    grid.Rows.Add(property.Key, property.Value);
                }
            }
        }

        /// <summary>
        /// The dockable window class named in the add-in manifest; ArcMap creates it and asks it
        /// for its content.
        /// </summary>
        public class AddinImplementation : ESRI.ArcGIS.Desktop.AddIns.DockableWindow
        {
            private PropertiesDockWin m_windowUI;

            protected override IntPtr OnCreateChild()
            {
                m_windowUI = new PropertiesDockWin();
                return m_windowUI.Handle;
            }
        }
    }
}
