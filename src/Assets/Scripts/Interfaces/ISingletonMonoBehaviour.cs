/*
 * Internal interface with one read-only bool property, isSingletonObject.
 */
namespace LunarConsolePluginInternal
{
    interface ISingletonMonoBehaviour
    {
        bool isSingletonObject { get; }
    }
}
