/*
 * Event data raised by the Hi5 listener for each parsed pose line.
 */
namespace Pelvenex.Robotic.Huyndai
{
    public class Hi5PoseReceivedEventArgs : RobotPoseEventArgs
    {
    }
}
