using System;
using System.Windows.Forms;

namespace Pelvenex.Controls
{
    /// <summary>
    /// Opens a JSON file and shows its nodes as a tree, so that one can be picked. SelectedNode is a
    /// node of JsonObj itself, so a change made to it is in JsonObj when that is written back to
    /// FileName.
    /// </summary>
    public partial class FormJsonNodePicker : Form
    {
        public string FileName { get; private set; } = "";
        public Json JsonObj { get; private set; }
        /// <summary>
        /// Kept from the tree's AfterSelect, since Mono's TreeView gives no selected node once the
        /// dialog has closed.
        /// </summary>
        public Json SelectedNode { get; private set; }

        public FormJsonNodePicker()
        {
            InitializeComponent();
            tv_Nodes.AfterSelect += (s, e) => SelectedNode = e.Node.Tag as Json;
        }

        private void bt_Open_Click(object sender, EventArgs e)
        {
            try
            {
                String filename = Pelvenex.FileDialog.ShowOpenJsonFileDialog();
                if (filename == "") return;

                Open(filename);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Reads the file and shows its tree, with the root selected.
        /// </summary>
        public void Open(string filename)
        {
            JsonObj = Json.ReadFromFile(filename);
            FileName = filename;
            lb_FileName.Text = filename;

            tv_Nodes.Nodes.Clear();
            var root = AddNode(tv_Nodes.Nodes, "root", JsonObj);
            root.Expand();
            tv_Nodes.SelectedNode = root;
        }

        static TreeNode AddNode(TreeNodeCollection parent, string name, Json node)
        {
            var tn = parent.Add(name);
            tn.Tag = node;
            if (node.IsObject)
            {
                foreach (var key in node.GetKeys())
                    AddNode(tn.Nodes, key, node[key]);
            }
            else if (node.Count > 0)
            {
                for (int i = 0; i < node.Count; i++)
                    AddNode(tn.Nodes, "[" + i + "]", node[i]);
            }
            else if (!node.IsNull)
            {
                tn.Text = name + ": " + (string)node;
            }
            return tn;
        }
    }
}
