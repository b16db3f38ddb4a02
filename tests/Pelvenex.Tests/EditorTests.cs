/*
 * Drives FormBinaryDecisionEditor and FormJsonNodePicker without a user. Private methods are
 * reached by reflection through Call, and modal dialogs are answered from a Shown handler or a
 * polling timer. Json values are compared as the text that Json.WriteToFile produces, so a round
 * trip must keep field order and number formatting as well as the values.
 */
using Pelvenex.Controls;
using Pelvenex.Controls.ATM;
using Pelvenex.Math;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Pelvenex.Tests
{
    public class EditorTests
    {
        internal static string Text(Json json)
        {
            var path = Path.GetTempFileName();
            Json.WriteToFile(path, json);
            return File.ReadAllText(path);
        }

        /// <summary>
        /// The method is looked up by name among non-public instance methods. A wrong name makes
        /// GetMethod return null and the call throw NullReferenceException. An exception inside the
        /// method arrives wrapped in TargetInvocationException.
        /// </summary>
        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        static void AddROI(Json roi, Point3f p, string method, float radius, int threshold)
        {
            roi["Point"].From(p);
            roi["Method"] = method;
            roi["Radius"] = radius;
            roi["Threshold"] = threshold;
        }

        [Fact]
        public void ANodePutIntoTheTablesReadsBackTheSame()
        {
            var node = new Json();
            node["Name"] = "model";
            node["PlcToPc"] = 64;
            AddROI(node["ROIs"][0], new Point3f(1, 2.5f, 3), "PointCounter", 15.5f, 30);
            AddROI(node["ROIs"][1], new Point3f(-4, 5, 6), "EdgePointCounter", 5, 7);
            node["Decisions"][0]["Country"] = "DE";
            node["Decisions"][0]["Values"][0] = true;
            node["Decisions"][0]["Values"][1] = false;
            // This only reads index 1, leaving a decision with neither Country nor Values between
            // DE and FR; its table row must then hold three nulls.
            _ = node["Decisions"][1];
            node["Decisions"][2]["Country"] = "FR";
            node["Decisions"][2]["Values"][0] = false;
            node["Decisions"][2]["Values"][1] = true;
            string expected = Text(node);

            using (var editor = new FormBinaryDecisionEditor())
            {
                Call(editor, "CreateTables", node);
                var rows = editor.Controls.Find("dgv_decision", true).OfType<DataGridView>().Single().Rows;
                Assert.Equal(new object[] { "DE", true, false }, rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal(new object[] { null, null, null }, rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal(new object[] { "FR", false, true }, rows[2].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                // GetJson must give back text identical to the input, so the ROIs, Name and
                // PlcToPc must survive the tables along with the decisions.
                Assert.Equal(expected, Text((Json)Call(editor, "GetJson")));
            }
        }

        [Fact]
        public void NodePickedInTheShownDialogIsKeptAfterItCloses()
        {
            var path = Path.GetTempFileName();
            var file = new Json();
            file["Other"] = 1;
            file["Models"]["A"] = "a";
            Json.WriteToFile(path, file);

            using (var picker = new FormJsonNodePicker())
            {
                // ShowDialog blocks until the dialog closes, so the node is picked from Shown
                // while the dialog runs.
                picker.Shown += (s, e) =>
                {
                    picker.Open(path);
                    var tree = picker.Controls.OfType<TreeView>().Single();
                    // This is the root's second child, Models, which follows Other as in the file.
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    picker.AcceptButton.PerformClick();
                };

                Assert.Equal(DialogResult.OK, picker.ShowDialog());
                // B is set only after the dialog has closed. The asserts below find B under
                // Models, so SelectedNode is the node held inside JsonObj, not a copy.
                picker.SelectedNode["B"] = 2;

                Assert.Equal(path, picker.FileName);
                Assert.Equal(2, (int)picker.JsonObj["Models"]["B"]);
                Assert.Equal("a", (string)picker.JsonObj["Models"]["A"]);
            }
        }

        [Fact]
        public void ExportToNodeWritesTheFileOnlyWhenTheSaveIsConfirmed()
        {
            var path = Path.GetTempFileName();
            var file = new Json();
            file["Models"]["A"] = "a";
            Json.WriteToFile(path, file);
            string before = File.ReadAllText(path);

            using (var editor = new FormBinaryDecisionEditor())
            {
                foreach (var answer in new[] { "Cancel", "OK" })
                {
                    // Answers the picker first, then the save confirmation, as a user would.
                    bool picked = false;
                    // The click handler below blocks in modal dialogs. Ticks from this Windows
                    // Forms timer still run on their message loop every 50 ms, and they play the
                    // user.
                    var timer = new Timer { Interval = 50 };
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        {
                            // The editor is never shown, so the Visible checks keep it out of both
                            // branches. picked is new on each pass and makes the picker be
                            // answered once, before any other form.
                            if (!picked && form is FormJsonNodePicker picker && picker.Visible)
                            {
                                picker.Open(path);
                                var tree = picker.Controls.OfType<TreeView>().Single();
                                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                                picked = true;
                                picker.AcceptButton.PerformClick();
                            }
                            else if (picked && !(form is FormJsonNodePicker) && form.Visible)
                            {
                                var buttons = form.Controls.OfType<Button>().ToList();
                                // The timer is stopped before the click so that no later tick acts
                                // on a closing dialog. A form with no button of that text gets its
                                // first button pressed.
                                timer.Stop();
                                (buttons.FirstOrDefault(b => b.Text == answer) ?? buttons.First()).PerformClick();
                            }
                        }
                    };
                    timer.Start();
                    Call(editor, "bt_ExportToNode_Click", null, System.EventArgs.Empty);
                    timer.Dispose();

                    if (answer == "Cancel") Assert.Equal(before, File.ReadAllText(path));
                }
                var written = Json.ReadFromFile(path);
                Assert.Equal("a", (string)written["Models"]["A"]);
                // After OK, the chosen Models node keeps A and also holds the editor's PlcToPc
                // value of 64.
                Assert.Equal(64, (int)written["Models"]["PlcToPc"]);
            }
        }

        [Fact]
        public void EditingControlShowingWithNoControlDoesNotThrow()
        {
            using (var editor = new FormBinaryDecisionEditor())
            {
                // The cast to object makes params get an array with one null argument; a bare null
                // would be taken as the array itself.
                Call(editor, "CreateTables", (object)null);
                var points = editor.Controls.Find("dgv_points", true).OfType<DataGridView>().Single();

                // This raises EditingControlShowing with no editing control. Any exception from
                // the grid's handlers comes out of Invoke and fails the test.
                typeof(DataGridView).GetMethod("OnEditingControlShowing", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(points, new object[] { new DataGridViewEditingControlShowingEventArgs(null, new DataGridViewCellStyle()) });
            }
        }
    }
}
