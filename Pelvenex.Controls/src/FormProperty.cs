using System;
using System.Windows.Forms;

namespace Pelvenex.Controls
{
    /// <summary>
    /// A dialog that shows the given object's properties in a PropertyGrid, where they can be
    /// edited.
    /// </summary>
    public class FormProperty : Form
    {
        readonly PropertyGrid grid = new PropertyGrid();

        public FormProperty(object obj)
        {
            Text = "Properties";
            Width = 400;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = obj;
            Controls.Add(grid);
        }

        /// <summary>
        /// Shows the dialog for obj; onChange runs after each value changed in the grid.
        /// </summary>
        public static DialogResult ShowDialog(object obj, Action onChange)
        {
            using (var form = new FormProperty(obj))
            {
                form.grid.PropertyValueChanged += (s, e) => onChange();
                return form.ShowDialog();
            }
        }
    }
}
