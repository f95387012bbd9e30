// Stand-ins for engine plug-ins: placeholder until the plug-in types land.
internal static class PluginsPlaceholder { }
