/*
 * Event data for the MDG merge callback. It keeps the host's synchronisation, export and import
 * arguments as settable properties, exactly as received, and reports the long result as Success.
 */
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class MDGMergeEventArgs : MDGReturnEventArgs<long>
	{
		public object SynchObjects { get; set; }
		public string SynchType { get; set; }
		public object ExportObjects { get; set; }
		public object ExportFiles { get; set; }
		public object ImportFiles { get; set; }
		public string IgnoreLocked { get; set; }
		public string Language { get; set; }
		public bool Success {
			get { 
				return ReturnValue != 0; 
			}
			set {
				ReturnValue = value ? 1 : 0;
			}
		}

		public MDGMergeEventArgs(Repository repository, string packageGuid, object synchObjects, string synchType, object exportObjects, object exportFiles, object importFiles, string ignoreLocked, string language)
			: base(repository, packageGuid)
		{ 
			// Success starts true, so ReturnValue is 1 unless a handler sets it false, which
			// stores 0. Any nonzero value written to ReturnValue directly also reads as success.
			this.Success = true;
			this.SynchObjects = synchObjects;
			this.SynchType = synchType;
			this.ExportObjects = exportObjects;
			this.ExportFiles = exportFiles;
			this.ImportFiles = importFiles;
			this.IgnoreLocked = ignoreLocked;
			this.Language = language;
		}
	}
}
