// Stand-in for ArcMap, the host program. It does the host's part for an add-in and no more: reads
// the add-in's manifest, loads its library and hands the application to its [StartupObject] class;
// shows the toolbar's buttons, calling OnUpdate on a timer and OnClick on a click; shows a table of
// contents of the focus map, the add-in's dockable windows and a map scale box. It draws no map.
// Usage: ArcMap [add-in folder]   (default: this program's folder)
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;
using AddInButton = ESRI.ArcGIS.Desktop.AddIns.Button;

namespace ArcMapStandIn
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.Run(new HostForm(args.Length > 0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory));
        }
    }

    class HostForm : Form
    {
        private static readonly XNamespace ns = "http://schemas.esri.com/Desktop/AddIns";
        private readonly MxApplicationClass app = new MxApplicationClass();
        private readonly Dictionary<ToolStripButton, AddInButton> buttons = new Dictionary<ToolStripButton, AddInButton>();
        private readonly ToolStrip toolbar = new ToolStrip { Name = "toolbar" };
        private readonly TreeView contents = new TreeView { Name = "contents", Dock = DockStyle.Left, Width = 260, HideSelection = false };
        private readonly Panel dockPanel = new Panel { Name = "dock", Dock = DockStyle.Right, Width = 320 };
        private readonly ToolStripTextBox scaleBox = new ToolStripTextBox { Name = "scale", Text = "100000" };
        private readonly ToolStripStatusLabel status = new ToolStripStatusLabel { Name = "status", Spring = true, TextAlign = ContentAlignment.MiddleLeft };

        private string shownLayers;

        private IMxDocument Document => (IMxDocument)app.Document;

        public HostForm(string addInFolder)
        {
            Text = "ArcMap (stand-in)";
            ClientSize = new Size(1000, 600);
            StatusStrip statusStrip = new StatusStrip();
            statusStrip.Items.Add(status);
            ToolStrip scaleStrip = new ToolStrip();
            scaleStrip.Items.Add(new ToolStripLabel("Scale 1:"));
            scaleStrip.Items.Add(scaleBox);
            scaleBox.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) Report(() => Document.FocusMap.MapScale = double.Parse(scaleBox.Text)); };
            Controls.Add(new Label { Text = "(the stand-in draws no map)", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(dockPanel);
            Controls.Add(contents);
            Controls.Add(scaleStrip);
            Controls.Add(toolbar);
            Controls.Add(statusStrip);
            Application.ThreadException += (sender, e) => status.Text = "Error: " + e.Exception.Message;

            // Only one node can be selected and there is no node for the map, so SelectedItem here
            // is always a single ILayer. ArcMap can also give an ISet when several items are
            // selected, or the map when the data frame is selected.
            contents.AfterSelect += (sender, e) => Document.SelectedItem = e.Node.Tag;
            LoadAddIn(addInFolder);

            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (sender, e) => UpdateAddIn();
            timer.Start();
        }

        /// <summary>Loads the add-in from its manifest and hands it the application.</summary>
        private void LoadAddIn(string folder)
        {
            // Reads Config.esriaddinx and the library straight from a folder, whereas ArcMap
            // installs packed .esriAddIn files and loads them from its own add-in cache.
            XElement manifest = XElement.Load(Path.Combine(folder, "Config.esriaddinx"));
            XElement addIn = manifest.Element(ns + "AddIn");
            Assembly library = Assembly.LoadFrom(Path.Combine(folder, (string)addIn.Attribute("library")));
            string prefix = (string)addIn.Attribute("namespace") + ".";

            Type startup = library.GetTypes().Single(t => t.IsDefined(typeof(StartupObjectAttribute)));
            ((AddInEntryPoint)Activator.CreateInstance(startup)).Load(app);

            foreach (XElement window in addIn.Descendants(ns + "DockableWindow"))
            {
                app.DockableWindowTypes[(string)window.Attribute("id")] = library.GetType(prefix + (string)window.Attribute("class"), true);
            }
            Dictionary<string, XElement> commands = addIn.Descendants(ns + "Commands").Elements(ns + "Button").ToDictionary(b => (string)b.Attribute("id"));
            foreach (XElement item in addIn.Descendants(ns + "Toolbar").Descendants(ns + "Button"))
            {
                XElement command = commands[(string)item.Attribute("refID")];
                AddInButton button = (AddInButton)Activator.CreateInstance(library.GetType(prefix + (string)command.Attribute("class"), true), true);
                ToolStripButton toolStripButton = new ToolStripButton((string)command.Attribute("caption")) { Name = (string)command.Attribute("id") };
                toolStripButton.Click += (sender, e) => Report(button.Click);
                toolbar.Items.Add(toolStripButton);
                buttons.Add(toolStripButton, button);
            }
            status.Text = "Loaded " + (string)manifest.Element(ns + "Name") + " " + (string)manifest.Element(ns + "Version");
        }

        /// <summary>
        /// Lets each button update itself, redraws the table of contents when the map's layers
        /// changed, and docks the windows the add-in shows.
        /// </summary>
        private void UpdateAddIn()
        {
            RefreshContents();
            foreach (var pair in buttons)
            {
                Report(pair.Value.Update);
                pair.Key.Enabled = pair.Value.Enabled;
                pair.Key.Text = pair.Value.Caption ?? pair.Key.Text;
            }
            foreach (DockableWindowClass window in app.DockableWindows)
            {
                if (window.Visible && window.Child.Parent != dockPanel)
                {
                    window.Child.Dock = DockStyle.Fill;
                    dockPanel.Controls.Add(window.Child);
                }
                window.Child.Visible = window.Visible;
            }
        }

        /// <summary>Runs an add-in call; an exception out of it shows in the status line.</summary>
        private void Report(Action call)
        {
            try
            {
                call();
            }
            catch (Exception ex)
            {
                status.Text = "Error: " + ex.GetBaseException().Message;
            }
        }

        private void RefreshContents()
        {
            string layers = Describe(Document.FocusMap.Layer);
            if (layers == shownLayers)
            {
                return;
            }
            shownLayers = layers;
            contents.BeginUpdate();
            contents.Nodes.Clear();
            foreach (ILayer layer in Document.FocusMap.Layer)
            {
                contents.Nodes.Add(LayerNode(layer));
            }
            contents.ExpandAll();
            contents.EndUpdate();
        }

        /// <summary>The layers' names and identities, groups with their layers.</summary>
        private static string Describe(IEnumerable<ILayer> layers)
        {
            return string.Join(";", layers.Select(l => l.Name + "#" + l.GetHashCode()
                + (l is ICompositeLayer c ? "(" + Describe(Enumerable.Range(0, c.Count).Select(c.get_Layer)) + ")" : "")));
        }

        private static TreeNode LayerNode(ILayer layer)
        {
            TreeNode node = new TreeNode(layer.Name) { Tag = layer };
            if (layer is ICompositeLayer composite)
            {
                for (int i = 0; i < composite.Count; i++)
                {
                    node.Nodes.Add(LayerNode(composite.get_Layer(i)));
                }
            }
            return node;
        }
    }
}
