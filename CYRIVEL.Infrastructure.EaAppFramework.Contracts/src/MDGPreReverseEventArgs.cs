/*
 * Event data before MDG reverse engineering. The file path arrives untyped as object and is kept
 * as received.
 */
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class MDGPreReverseEventArgs : MDGEventArgs
	{
		public object FilePath { get; private set; }

		public MDGPreReverseEventArgs(Repository repository, string packageGuid, object filePath) : base (repository, packageGuid) { 
			this.FilePath = filePath;
		}
	}
}
