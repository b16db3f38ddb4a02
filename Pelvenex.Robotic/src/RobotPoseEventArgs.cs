/*
 * Delegate type for pose events, taking only the event data and no sender.
 */
namespace Pelvenex.Robotic
{
    public delegate void RobotEventHandler(RobotPoseEventArgs e);
}
