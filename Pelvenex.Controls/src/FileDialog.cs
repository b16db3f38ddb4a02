using System.Windows.Forms;

namespace Pelvenex
{
    /// <summary>
    /// File dialogs for JSON files. Each returns the chosen path, or "" when cancelled.
    /// </summary>
    public static class FileDialog
    {
        const string JsonFilter = "JSON files (*.json)|*.json|All files (*.*)|*.*";

        public static string ShowOpenJsonFileDialog()
        {
            return Show(new OpenFileDialog { Filter = JsonFilter });
        }

        public static string ShowSaveJsonFileDialog()
        {
            return Show(new SaveFileDialog { Filter = JsonFilter, DefaultExt = "json" });
        }

        static string Show(System.Windows.Forms.FileDialog dialog)
        {
            using (dialog)
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
        }
    }
}
