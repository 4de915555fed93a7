/*
 * Event data for MDG connect and disconnect. It carries the package id and GUID and exposes the
 * long result as Success, where nonzero means true and the value starts at 1.
 */
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class MDGConnectionEventArgs : MDGReturnEventArgs<long>
	{
		public long PackageId { get; private set; }
		public bool Success {
			get { 
				return ReturnValue != 0; 
			}
			set {
				ReturnValue = value ? 1 : 0;
			}
		}
		
		public MDGConnectionEventArgs(Repository repository, long packageId, string packageGuid) : base(repository, packageGuid) {
			this.PackageId = packageId;
			this.Success = true;
		}
				
		/// <summary>
		/// When no id is given, PackageId is 0.
		/// </summary>
		public MDGConnectionEventArgs(Repository repository, string packageGuid) : this (repository, 0L, packageGuid) {
		}

	}
}
