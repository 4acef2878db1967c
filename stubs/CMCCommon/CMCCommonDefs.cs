// Stand-in for the shared-components library CMCCommon, which no package registry serves.
// It holds only the member that Whiteboard.Common calls.

namespace CMCCommon
{
	/// <summary>
	/// Definitions shared by the components.
	/// </summary>
	public class CMCCommonDefs
	{
		/// <summary>
		/// Registry key path of the shared components' root, without a trailing backslash.
		/// </summary>
		/// <returns>The registry key path</returns>
		public static string GetSharedComponentsRegistryRoot()
		{
			return "SOFTWARE\\SharedComponents";
		}
	}
}
