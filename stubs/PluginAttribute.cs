// Stand-in for the host program's plug-in SDK, not the host itself: only what this plug-in calls.
using System;

namespace AutoMate.Plugins
{
    /// <summary>
    /// Ties a plug-in's presentation to the plug-in type that defines it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAttribute : Attribute
    {
        public Type DefinedBy { get; set; }
    }
}
