/*
 * Edits a decision model: a name, a list of 3D points each with a counting method, radius and
 * threshold, and a table of named rows holding one check per point. Points come either from a
 * plain point file, which gives them default settings, or from a whole model read from a file or
 * from a node picked in FormJsonNodePicker. Each of these paths ends in CreateTables, which
 * rebuilds both grids from m_points. GetJson reads the grids back into a model, which is then
 * written to a file or merged into a picked node. Grid rows and decision columns line up with
 * m_points by index, so each handler that changes the points rebuilds or clears the grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pelvenex.Math;

namespace Pelvenex.Controls.ATM
{
    public partial class FormBinaryDecisionEditor : Form
    {
        /// <summary>
        /// Point i backs row i of dgv_points and check column i + 1 of dgv_decision; GetJson reads
        /// them by these same indices.
        /// </summary>
        List<Point3f> m_points = new List<Point3f>();

        public FormBinaryDecisionEditor()
        {
            InitializeComponent();
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        /// <summary>
        /// Only digits and control keys such as Backspace get through, so typed values have no sign
        /// or decimal point. Export relies on this when it parses them.
        /// </summary>
        private void NumberColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            // https://stackoverflow.com/questions/16325382/how-to-configure-a-datagridview-to-contain-only-numbers
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Rebuilds both grids from m_points. With a model, its ROIs first replace m_points, and
        /// once the default rows exist its settings and decisions are written into them; with no
        /// model, each point keeps the defaults set below.
        /// </summary>
        private void CreateTables(Json j = null)
        {
            if (j != null)
            {
                tb_ModelName.Text = j["Name"];
                var ROIs = j["ROIs"];
                // Cleared so the model's ROIs replace the held points instead of adding to them.
                m_points.Clear();
                for (int i = 0; i < ROIs.Count; i++)
                {
                    m_points.Add(ROIs[i]["Point"].To<Point3f>());
                }
            }

            // Clearing the columns also drops their rows, so each rebuild starts from empty grids.
            dgv_points.Columns.Clear();
            dgv_decision.Columns.Clear();

            dgv_points.AutoGenerateColumns = false;
            dgv_points.AllowUserToAddRows = false;

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "Point";
            colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colName.ReadOnly = true;
            dgv_points.Columns.Add(colName);

            // The combo cells offer only these two names, and every new row starts with the first.
            var methods  = new List<string> { "EdgePointCounter", "PointCounter" };

            DataGridViewComboBoxColumn colMethod = new DataGridViewComboBoxColumn();
            colMethod.DataSource = methods;
            colMethod.HeaderText = "Method";
            colMethod.SortMode = DataGridViewColumnSortMode.NotSortable;
            colMethod.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgv_points.Columns.Add(colMethod);

            DataGridViewTextBoxColumn colRadius = new DataGridViewTextBoxColumn();
            colRadius.HeaderText = "Radius";
            colRadius.SortMode = DataGridViewColumnSortMode.NotSortable;
            colRadius.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgv_points.Columns.Add(colRadius);

            DataGridViewTextBoxColumn colThreshold = new DataGridViewTextBoxColumn();
            colThreshold.HeaderText = "Threshold";
            colThreshold.SortMode = DataGridViewColumnSortMode.NotSortable;
            colThreshold.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgv_points.Columns.Add(colThreshold);

            for (int i = 0; i < m_points.Count; i++)
            {
                // Each point gets a row named by its index, with radius 10 and threshold 20; three
                // points give rows P0, P1 and P2.
                dgv_points.Rows.Add("P" + i, methods[0], 10, 20);
            }

            dgv_points.EditingControlShowing += (o_, e_) => {
                // Mono raises this with no control when a click starts a combo box cell's edit;
                // then there is nothing to filter.
                if (e_.Control == null) return;
                // The grid can hand the same editing control to later edits, so the filter is
                // removed first and added again only for a number column; otherwise it would stack
                // up or stay on other text cells.
                e_.Control.KeyPress -= new KeyPressEventHandler(NumberColumn_KeyPress);
                int column = dgv_points.CurrentCell.ColumnIndex;
                // Indices follow the order the columns were added: Point, Method, Radius,
                // Threshold.
                if( column == 2 || column == 3) // only for colRadius, colThreshold number
                {
                    TextBox tb = e_.Control as TextBox;
                    if (tb != null)
                    {
                        tb.KeyPress += new KeyPressEventHandler(NumberColumn_KeyPress);
                    }
                }
            };

            dgv_decision.AutoGenerateColumns = false;
            // The new-row placeholder is made once all columns are in, so that it has a cell for each.
            dgv_decision.AllowUserToAddRows = false;

            DataGridViewTextBoxColumn colDecisionName = new DataGridViewTextBoxColumn();
            colDecisionName.HeaderText = "Country";
            colDecisionName.SortMode = DataGridViewColumnSortMode.NotSortable;
            colDecisionName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dgv_decision.Columns.Add(colDecisionName);

            for (int i = 0; i < m_points.Count; i++)
            {
                DataGridViewCheckBoxColumn col= new DataGridViewCheckBoxColumn();
                col.HeaderText = "P" + i;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                // Unset check cells show as unchecked, but their Value can still be null, which
                // GetJson writes as false.
                col.DefaultCellStyle.NullValue = false;
                dgv_decision.Columns.Add(col);
            }
            dgv_decision.AllowUserToAddRows = true;

            if (j != null)
            {
                var ROIs = j["ROIs"];
                for( int i = 0; i < ROIs.Count; i ++)
                {
                    var ROI = ROIs[i];
                    // Row i was made for ROI i in the loop above, since m_points was filled from
                    // the same list.
                    dgv_points.Rows[i].Cells[1].Value = (string)ROI["Method"];
                    dgv_points.Rows[i].Cells[2].Value = (float)ROI["Radius"];
                    dgv_points.Rows[i].Cells[3].Value = (int)ROI["Threshold"];
                }

                var decisions = j["Decisions"];
                for( int i = 0; i < decisions.Count; i ++)
                {
                    // The grid's empty new-row placeholder. Cloning it gives a row with the Country
                    // cell and one check cell per point.
                    DataGridViewRow row = (DataGridViewRow)dgv_decision.Rows[dgv_decision.NewRowIndex].Clone(); // copy form template
                    var decision = decisions[i];
                    row.Cells[0].Value = (string)decision["Country"];
                    var values = decision["Values"];
                    // Values[k] goes into column k + 1, after Country; with three points,
                    // Values[2] fills the P2 cell at index 3. A list longer than the point count
                    // throws, and the calling handler logs it.
                    for( int j_ = 0; j_ <values.Count; j_ ++)
                    {
                        row.Cells[j_+1].Value = (bool)values[j_];
                    }

                    dgv_decision.Rows.Add(row);
                }
            }
        }

        private void bt_LoadPoints_Click(object sender, EventArgs e)
        {
            try
            {
                String filename = Pelvenex.FileDialog.ShowOpenJsonFileDialog();
                // An empty filename returns with nothing changed.
                if (filename == "") return;

                Json j = Json.ReadFromFile(filename);

                // The file is an array whose elements each hold a point under "p"; points are
                // appended to those already held, and CreateTables then gives every held point a
                // default row.
                for (int i = 0; i < j.Count; i++)
                {
                    Point3f p = new Point3f();
                    p.Read(j[i]["p"]);
                    m_points.Add(p);
                }

                CreateTables();
            }
            catch (Exception ex)
            {
                // Columns and points are cleared so no half-built table stays on screen, and no
                // point is left without its row.
                m_points.Clear();
                dgv_points.Columns.Clear();
                dgv_decision.Columns.Clear();

                Logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Builds the model from the grids, pairing row i of dgv_points with m_points[i].
        /// </summary>
        private Json GetJson()
        {
            Json jOut = new Json();

            jOut["Name"] = tb_ModelName.Text;
            jOut["PlcToPc"] = 64;

            Json ROIs = jOut["ROIs"];


            for( int i = 0; i < dgv_points.Rows.Count; i ++)
            {
                DataGridViewRow dgvRow = dgv_points.Rows[i];
                Json jROI = ROIs[i];

                jROI["Point"].From(m_points[i]);
                // Radius and Threshold cells hold either the numbers set as defaults or typed
                // text, so each is turned to a string and parsed. A cell that is empty or not a
                // number throws here, and the caller's catch logs it.
                jROI["Method"] = dgvRow.Cells[1].Value.ToString();
                // Radius is a float, as import reads it, so an imported fraction is kept.
                jROI["Radius"] = float.Parse(dgvRow.Cells[2].Value.ToString());
                jROI["Threshold"] = int.Parse(dgvRow.Cells[3].Value.ToString());
            }

            Json jD = jOut["Decisions"];

            for( int i = 0; i < dgv_decision.Rows.Count; i ++)
            {
                DataGridViewRow dgvRow = dgv_decision.Rows[i];

                // The placeholder row is always last, so reaching it ends the rows.
                if (dgvRow.IsNewRow) break;

                Json jDecision = jD[i];
                object country = dgvRow.Cells[0].Value;
                // A row whose Country was never set gets no Country or Values written.
                if (country == null) continue;

                jDecision["Country"] = country.ToString();
                Json jValues = jDecision["Values"];

                // One value per point, so the list length follows m_points.
                for( int j = 0; j < m_points.Count; j ++)
                {
                    object value = dgvRow.Cells[j + 1].Value;
                    // A check cell never touched has a null Value and is written as false.
                    if (value == null)
                        jValues[j] = false;
                    else
                        jValues[j] = (bool)value;
                }
            }

            return jOut;
        }

        private void btExportJson_Click(object sender, EventArgs e)
        {
            try
            {
                String filename = Pelvenex.FileDialog.ShowSaveJsonFileDialog();
                if (filename == "") return;

                // GetJson runs inside the try, so if it throws, the error is logged and no file is
                // written.
                Json.WriteToFile(filename, GetJson());
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void btImportJson_Click(object sender, EventArgs e)
        {
            try
            {
                String filename = Pelvenex.FileDialog.ShowOpenJsonFileDialog();
                if (filename == "") return;

                Json j = Json.ReadFromFile(filename);

                // The file must hold a whole model with Name, ROIs and Decisions, as CreateTables
                // reads them.
                CreateTables(j);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void bt_ImportNode_Click(object sender, EventArgs e)
        {
            try
            {
                using FormJsonNodePicker form = new FormJsonNodePicker();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.SelectedNode != null)
                    {
                        // The picked node is read as a whole model, in the same layout as an
                        // imported file.
                        CreateTables(form.SelectedNode);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void bt_ExportToNode_Click(object sender, EventArgs e)
        {
            try
            {
                using FormJsonNodePicker form = new FormJsonNodePicker();
                if( form.ShowDialog() == DialogResult.OK)
                {
                    if( form.SelectedNode != null)
                    {
                        // Only an object or null node takes keys; any other kind is left untouched
                        // and no message is shown.
                        if( form.SelectedNode.IsObject || form.SelectedNode.IsNull)
                        {
                            Json j = GetJson();
                            var keys = j.GetKeys();
                            foreach( String key in keys)
                            {
                                // Each top-level key of the model replaces the same key in the
                                // node, and keys the model lacks stay as they were.
                                form.SelectedNode[key] = j[key];
                            }

                            // The node is changed whether or not the user saves; saving writes the
                            // picker's JsonObj to its FileName.
                            if( MessageBox.Show("Do you want to save json file?", "Save confirmation", MessageBoxButtons.OKCancel) == DialogResult.OK)
                            {
                                Json.WriteToFile(form.FileName, form.JsonObj);
                            }
                        }
                    }
                }
            }
            catch( System.Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }
    }
}
