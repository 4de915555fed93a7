/*
 * Model file kinds; Default is an alias of Eap (1).
 */
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Configuration {

    public enum EaFileType {

        None = 0,

        Default = 1,

        Eap = 1,

        Eapx = 2,

        Qea = 3,

        Qeax = 4
    }
}
