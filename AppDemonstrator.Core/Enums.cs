/*
 * Declares two enums, each with three values: the app modes and the player availability states.
 */
namespace AppDemonstrator.Core
{
    public enum AppMode { Learn, TestSingle, TestMulti }
    public enum PlayerStatus { Available, Busy, Offline }
}
