/*
 * Event data holding the repository and package GUID, for MDG callbacks that have no return slot.
 */
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class MDGEventArgs : RepositoryEventArgs
	{
		public string PackageGuid { get; private set; }
		public MDGEventArgs(Repository repository, string packageGuid) : base(repository) {
			PackageGuid = packageGuid;
		}
	}
}
