/*
 * Checks the Json tree two ways: a RobotPose stored under an indexed path survives a write to a
 * temp file and a read back, and reading absent keys or indexes attaches new nodes that later
 * writes fill in.
 */
using Pelvenex.Robotic;
using System.IO;
using Xunit;

namespace Pelvenex.Tests
{
    public class JsonTests
    {
        [Fact]
        public void RobotPoseSurvivesWriteToFileAndReadFromFile()
        {
            var pose = new RobotPose(1.5, -2, 300.25, 10, 20, -30);
            var root = new Json();
            // Neither "Poses" nor index 0 exists yet, so indexing builds both before From stores
            // the pose.
            root["Poses"][0].From(pose);
            var path = Path.GetTempFileName();
            Json.WriteToFile(path, root);

            var back = Json.ReadFromFile(path)["Poses"][0].To<RobotPose>();

            Assert.Equal(pose.ToString(), back.ToString());
            Assert.Contains("\n", File.ReadAllText(path));
        }

        [Fact]
        public void NodesReadFromAbsentKeysAndIndexesStayInTheTree()
        {
            var root = new Json();
            // rois is only a reference, and root must see the write made through it below.
            Json rois = root["ROIs"];
            rois[1]["Radius"] = 10;
            root["Name"] = "model";

            Assert.True(root.IsObject);
            Assert.Equal(new[] { "ROIs", "Name" }, root.GetKeys());
            Assert.Equal(2, root["ROIs"].Count);
            Assert.True(root["ROIs"][0].IsNull);
            Assert.Equal(10f, (float)root["ROIs"][1]["Radius"]);
            Assert.Equal(10, (int)root["ROIs"][1]["Radius"]);
            string name = root["Name"];
            Assert.Equal("model", name);
            Assert.Null((string)root["ROIs"][0]["Country"]);
        }
    }
}
