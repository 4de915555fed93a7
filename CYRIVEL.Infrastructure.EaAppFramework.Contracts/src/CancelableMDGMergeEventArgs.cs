/*
 * Event data for the MDG pre-merge, post-merge and pre-generate callbacks. A zero long return
 * means abort or fail, which is the inverse of the Success-style args.
 */
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class CancelableMDGMergeEventArgs : MDGReturnEventArgs<long>
	{
		public bool AbortOrFail {
			get { 
				return ReturnValue == 0; 
			}
			set {
				// True stores 0 and false stores 1.
				ReturnValue = value ? 0 : 1;
			}
		}
		
		public CancelableMDGMergeEventArgs(Repository  repository, string packageGuid) : base(repository, packageGuid) { 
			this.AbortOrFail = false;
		}
	}
}
