/*
 * Event data for the MDG view callback, carrying a code id. Handled maps onto a long ReturnValue,
 * so false is 0 and true is 1.
 */
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class MDGViewEventArgs : MDGReturnEventArgs<long>
	{
		public string CodeId { get; private set; }
		public bool Handled {
			get { 
				return ReturnValue != 0; 
			}
			set {
				ReturnValue = value ? 1 : 0;
			}
		}

		public MDGViewEventArgs(Repository repository, string packageGuid, string codeId) : base (repository, packageGuid) { 
			// Set explicitly so the default answer is 0, meaning not handled.
			this.Handled = false;
			this.CodeId = codeId;
		}
	}
}
