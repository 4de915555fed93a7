using System.Reflection;

namespace CYRIVEL.Components.AboutBox.Plugin
{
	/// <summary>
	/// Represent a single available Plugin
	/// </summary>
	public class AvailableBasePlugin
	{
		/// <summary>
		/// The instance of the plugin
		/// </summary>
		public IPlugin Instance { get; set; }

		/// <summary>
		/// The assembly information
		/// </summary>
		public Assembly AssemblyInfo { get; set; }
     
		/// <summary>
		/// The plugin load source
		/// </summary>
		public PluginLoadSource LoadSource { get; set; }
	}
}
