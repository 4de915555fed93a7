/*
 * Generic base that adds a read-only package GUID to repository event data with a typed, settable
 * return value.
 */
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class MDGReturnEventArgs<T> : RepositoryReturnEventArgs<T>
	{
		public string PackageGuid { get; private set; }
		public MDGReturnEventArgs(Repository repository, string packageGuid) : base(repository) { 
			PackageGuid = packageGuid;
		}
	}
}
