/*
 * Holds the save progress callback; Default is one shared instance with a no-op callback, and a
 * newly constructed instance starts with OnSaveProgress null.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    public class SaveOptions
    {
        static readonly SaveOptions _defaultSaveOptions;

        static SaveOptions()
        {            
            _defaultSaveOptions = new SaveOptions
            {
                OnSaveProgress = (_, __, ___) => { }
            };
        }
        public static SaveOptions Default => _defaultSaveOptions;
        
        public SaveProgressHandler OnSaveProgress { get; set; }
    }
}
