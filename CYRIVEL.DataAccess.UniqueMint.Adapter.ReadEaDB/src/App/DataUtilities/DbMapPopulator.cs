/*
 * Fills a DbMapXml with a fixed catalogue that maps table names to column names. Each AddNew call
 * pairs one decoded table name with an array of decoded column names, and the result is a list of
 * DbMapXmlItem entries in call order. DbMapDictionary.InitFirebird is the shown caller. It creates
 * an empty DbMapXml, runs Populate on it, and turns every table/column pair into a lowercase
 * lookup key that maps back to the column string exactly as decoded here. The casing of each
 * decoded column string is therefore what DbMapDictionary.Get later returns in Firebird mode.
 * Populate keeps no state of its own and appends to whatever the passed DbMapXml already holds.
 */
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory.DatabaseMap.Serialize;

namespace App.DataUtilities
{
    /// <summary>
    /// Holder for the static Populate method; nothing here creates or uses an instance.
    /// </summary>
    internal class DbMapPopulator
    {
        /// <summary>
        /// Appends 26 entries, which yield 386 table/column keys in InitFirebird. It does not clear
        /// dbMapXml first, so running it twice on the same object repeats every table, and
        /// InitFirebird's Dictionary.Add would then throw an ArgumentException on the first
        /// repeated key. A null dbMapXml fails at the first AddNew.
        /// </summary>
        public static void Populate(DbMapXml dbMapXml)
        {

            // Contributes 27 keys to the Firebird column map, one per column. Columns within one
            // entry must differ even when case is ignored, because InitFirebird lowercases both
            // table and column before Dictionary.Add. Two spellings of one name in the same list
            // would collide and throw.
            dbMapXml.AddNew(StringDecoder.GetString219(), new[] {
                StringDecoder.GetString496()
                , StringDecoder.GetString497()
                , StringDecoder.GetString498()
                , StringDecoder.GetString499()
                , StringDecoder.GetString500()
                , StringDecoder.GetString501()
                , StringDecoder.GetString502()
                , StringDecoder.GetString503()
                , StringDecoder.GetString504()
                , StringDecoder.GetString505()
                , StringDecoder.GetString506()
                , StringDecoder.GetString507()
                , StringDecoder.GetString508()
                , StringDecoder.GetString509()
                , StringDecoder.GetString426()
                , StringDecoder.GetString510()
                , StringDecoder.GetString511()
                , StringDecoder.GetString512()
                , StringDecoder.GetString513()
                , StringDecoder.GetString514()
                , StringDecoder.GetString515()
                , StringDecoder.GetString516()
                , StringDecoder.GetString517()
                , StringDecoder.GetString518()
                , StringDecoder.GetString519()
                , StringDecoder.GetString520()
                , StringDecoder.GetString521()
             });

            // Six columns; GetString426 and several others also occur in the first entry. Sharing
            // a column string across tables causes no collision, because each lookup key starts
            // with the lowercased table name, so the same column yields a distinct key per table.
            dbMapXml.AddNew(StringDecoder.GetString221(), new[] {
                StringDecoder.GetString496()
                , StringDecoder.GetString298()
                , StringDecoder.GetString522()
                , StringDecoder.GetString519()
                , StringDecoder.GetString508()
                , StringDecoder.GetString426()
             });

            // Its six-column list matches, string for string and in order, the lists given to the
            // GetString223 and GetString195 tables. Each call builds its own array and
            // DbMapXmlItem copies it with AddRange, so editing one of these lists leaves the
            // others untouched.
            dbMapXml.AddNew(StringDecoder.GetString220(), new[] {
                StringDecoder.GetString523()
                , StringDecoder.GetString524()
                , StringDecoder.GetString525()
                , StringDecoder.GetString526()
                , StringDecoder.GetString508()
                , StringDecoder.GetString520()
            });

            // The largest entry, with 79 columns, about a fifth of all keys Populate yields. It
            // reuses runs found elsewhere; for example, GetString573 to GetString577 also appear
            // in the GetString217 entry.
            dbMapXml.AddNew(StringDecoder.GetString222(), new[] {
                StringDecoder.GetString527()
                , StringDecoder.GetString497()
                , StringDecoder.GetString528()
                , StringDecoder.GetString508()
                , StringDecoder.GetString529()
                , StringDecoder.GetString530()
                , StringDecoder.GetString531()
                , StringDecoder.GetString532()
                , StringDecoder.GetString533()
                , StringDecoder.GetString534()
                , StringDecoder.GetString535()
                , StringDecoder.GetString536()
                , StringDecoder.GetString537()
                , StringDecoder.GetString538()
                , StringDecoder.GetString539()
                , StringDecoder.GetString540()
                , StringDecoder.GetString541()
                , StringDecoder.GetString542()
                , StringDecoder.GetString543()
                , StringDecoder.GetString544()
                , StringDecoder.GetString545()
                , StringDecoder.GetString546()
                , StringDecoder.GetString547()
                , StringDecoder.GetString548()
                , StringDecoder.GetString549()
                , StringDecoder.GetString550()
                , StringDecoder.GetString551()
                , StringDecoder.GetString552()
                , StringDecoder.GetString553()
                , StringDecoder.GetString554()
                , StringDecoder.GetString555()
                , StringDecoder.GetString556()
                , StringDecoder.GetString557()
                , StringDecoder.GetString558()
                , StringDecoder.GetString559()
                , StringDecoder.GetString560()
                , StringDecoder.GetString561()
                , StringDecoder.GetString562()
                , StringDecoder.GetString563()
                , StringDecoder.GetString564()
                , StringDecoder.GetString565()
                , StringDecoder.GetString566()
                , StringDecoder.GetString567()
                , StringDecoder.GetString568()
                , StringDecoder.GetString569()
                , StringDecoder.GetString570()
                , StringDecoder.GetString499()
                , StringDecoder.GetString571()
                , StringDecoder.GetString572()
                , StringDecoder.GetString573()
                , StringDecoder.GetString574()
                , StringDecoder.GetString575()
                , StringDecoder.GetString576()
                , StringDecoder.GetString577()
                , StringDecoder.GetString578()
                , StringDecoder.GetString520()
                , StringDecoder.GetString579()
                , StringDecoder.GetString580()
                , StringDecoder.GetString581()
                , StringDecoder.GetString582()
                , StringDecoder.GetString583()
                , StringDecoder.GetString584()
                , StringDecoder.GetString585()
                , StringDecoder.GetString586()
                , StringDecoder.GetString587()
                , StringDecoder.GetString588()
                , StringDecoder.GetString589()
                , StringDecoder.GetString590()
                , StringDecoder.GetString591()
                , StringDecoder.GetString592()
                , StringDecoder.GetString593()
                , StringDecoder.GetString594()
                , StringDecoder.GetString595()
                , StringDecoder.GetString521()
                , StringDecoder.GetString596()
                , StringDecoder.GetString597()
                , StringDecoder.GetString598()
                , StringDecoder.GetString599()
                , StringDecoder.GetString600()
             });

            // Four columns. GetString298 is shared with the GetString221, GetString228 and
            // GetString238 entries, and each table gets its own key for it.
            dbMapXml.AddNew(StringDecoder.GetString224(), new[] {
                StringDecoder.GetString601()
                , StringDecoder.GetString298()
                , StringDecoder.GetString602()
                , StringDecoder.GetString508()
            });

            // Same column list as the GetString220 entry; only the table name differs, so
            // InitFirebird adds six keys that differ from that entry's keys only in their table
            // part.
            dbMapXml.AddNew(StringDecoder.GetString223(), new[] {
                StringDecoder.GetString523()
                , StringDecoder.GetString524()
                , StringDecoder.GetString525()
                , StringDecoder.GetString526()
                , StringDecoder.GetString508()
                , StringDecoder.GetString520()
            });

            // 29 columns. DbMapXml.Get searches tables in list order and columns in array order,
            // returning the first match that ignores case. Position therefore only matters if a
            // table name were registered twice.
            dbMapXml.AddNew(StringDecoder.GetString227(), new[] {
                StringDecoder.GetString603()
                , StringDecoder.GetString604()
                , StringDecoder.GetString605()
                , StringDecoder.GetString606()
                , StringDecoder.GetString497()
                , StringDecoder.GetString607()
                , StringDecoder.GetString608()
                , StringDecoder.GetString609()
                , StringDecoder.GetString508()
                , StringDecoder.GetString499()
                , StringDecoder.GetString610()
                , StringDecoder.GetString611()
                , StringDecoder.GetString612()
                , StringDecoder.GetString613()
                , StringDecoder.GetString614()
                , StringDecoder.GetString615()
                , StringDecoder.GetString514()
                , StringDecoder.GetString616()
                , StringDecoder.GetString617()
                , StringDecoder.GetString618()
                , StringDecoder.GetString619()
                , StringDecoder.GetString620()
                , StringDecoder.GetString621()
                , StringDecoder.GetString622()
                , StringDecoder.GetString623()
                , StringDecoder.GetString520()
                , StringDecoder.GetString624()
                , StringDecoder.GetString625()
                , StringDecoder.GetString521()
            });

            // Seven columns. This is one of the 8 lists without GetString508, which the other 18
            // include, so a lookup of that column under this table falls back in
            // DbMapDictionary.Get to the caller's own spelling.
            dbMapXml.AddNew(StringDecoder.GetString225(), new[] {
                StringDecoder.GetString578()
                , StringDecoder.GetString601()
                , StringDecoder.GetString626()
                , StringDecoder.GetString516()
                , StringDecoder.GetString627()
                , StringDecoder.GetString628()
                , StringDecoder.GetString629()
            });

            // Nine columns, ending with GetString629 like the GetString225 entry; neither includes
            // GetString508.
            dbMapXml.AddNew(StringDecoder.GetString226(), new[] {
                StringDecoder.GetString603()
                , StringDecoder.GetString496()
                , StringDecoder.GetString630()
                , StringDecoder.GetString631()
                , StringDecoder.GetString632()
                , StringDecoder.GetString633()
                , StringDecoder.GetString634()
                , StringDecoder.GetString635()
                , StringDecoder.GetString629()
            });

            // 14 columns, with GetString608 before GetString607, the reverse of the GetString227
            // entry. AddRange keeps array order, but the keyed lookups in DbMapDictionary do not
            // depend on it.
            dbMapXml.AddNew(StringDecoder.GetString248(), new[] {
                StringDecoder.GetString636()
                , StringDecoder.GetString637()
                , StringDecoder.GetString508()
                , StringDecoder.GetString516()
                , StringDecoder.GetString524()
                , StringDecoder.GetString638()
                , StringDecoder.GetString639()
                , StringDecoder.GetString640()
                , StringDecoder.GetString641()
                , StringDecoder.GetString608()
                , StringDecoder.GetString607()
                , StringDecoder.GetString642()
                , StringDecoder.GetString634()
                , StringDecoder.GetString643()
            });

            // Four columns. DbMapXml.Exists finds this table in any casing, just as the table part
            // of each InitFirebird key is lowercased.
            dbMapXml.AddNew(StringDecoder.GetString250(), new[] {
                StringDecoder.GetString644()
                , StringDecoder.GetString519()
                , StringDecoder.GetString645()
                , StringDecoder.GetString646()
            });

            // Registered after GetString250 although its getter number is lower. Entries are not
            // sorted, and the shown lookups do not depend on their order.
            dbMapXml.AddNew(StringDecoder.GetString249(), new[] {
                StringDecoder.GetString647()
                , StringDecoder.GetString497()
                , StringDecoder.GetString519()
                , StringDecoder.GetString648()
            });

            // 57 columns, the second largest entry. It contains GetString616 and GetString617 as a
            // pair, as do the GetString227 and GetString218 entries.
            dbMapXml.AddNew(StringDecoder.GetString217(), new[] {
                StringDecoder.GetString496()
                , StringDecoder.GetString649()
                , StringDecoder.GetString603()
                , StringDecoder.GetString497()
                , StringDecoder.GetString650()
                , StringDecoder.GetString608()
                , StringDecoder.GetString607()
                , StringDecoder.GetString651()
                , StringDecoder.GetString604()
                , StringDecoder.GetString499()
                , StringDecoder.GetString652()
                , StringDecoder.GetString653()
                , StringDecoder.GetString654()
                , StringDecoder.GetString516()
                , StringDecoder.GetString655()
                , StringDecoder.GetString656()
                , StringDecoder.GetString657()
                , StringDecoder.GetString658()
                , StringDecoder.GetString659()
                , StringDecoder.GetString616()
                , StringDecoder.GetString617()
                , StringDecoder.GetString660()
                , StringDecoder.GetString661()
                , StringDecoder.GetString662()
                , StringDecoder.GetString573()
                , StringDecoder.GetString574()
                , StringDecoder.GetString575()
                , StringDecoder.GetString576()
                , StringDecoder.GetString577()
                , StringDecoder.GetString663()
                , StringDecoder.GetString664()
                , StringDecoder.GetString665()
                , StringDecoder.GetString666()
                , StringDecoder.GetString667()
                , StringDecoder.GetString668()
                , StringDecoder.GetString669()
                , StringDecoder.GetString670()
                , StringDecoder.GetString671()
                , StringDecoder.GetString498()
                , StringDecoder.GetString511()
                , StringDecoder.GetString672()
                , StringDecoder.GetString517()
                , StringDecoder.GetString520()
                , StringDecoder.GetString605()
                , StringDecoder.GetString673()
                , StringDecoder.GetString674()
                , StringDecoder.GetString624()
                , StringDecoder.GetString583()
                , StringDecoder.GetString584()
                , StringDecoder.GetString585()
                , StringDecoder.GetString642()
                , StringDecoder.GetString590()
                , StringDecoder.GetString675()
                , StringDecoder.GetString676()
                , StringDecoder.GetString521()
                , StringDecoder.GetString600()
                , StringDecoder.GetString591()
            });

            // Six columns. The first two are shared with the GetString221 entry, and the third,
            // GetString602, with the GetString224 entry.
            dbMapXml.AddNew(StringDecoder.GetString228(), new[] {
                StringDecoder.GetString496()
                , StringDecoder.GetString298()
                , StringDecoder.GetString602()
                , StringDecoder.GetString677()
                , StringDecoder.GetString508()
                , StringDecoder.GetString660()
            });

            // Six columns; GetString651 also occurs in the GetString217 entry. DbMapDictionary.Get
            // returns the spelling stored here, so a request for any of these columns in any case
            // gets back this exact string.
            dbMapXml.AddNew(StringDecoder.GetString229(), new[] {
                StringDecoder.GetString496()
                , StringDecoder.GetString678()
                , StringDecoder.GetString519()
                , StringDecoder.GetString651()
                , StringDecoder.GetString679()
                , StringDecoder.GetString680()
            });

            // Like the GetString220 list, but with GetString496 in place of GetString524 and
            // GetString681 in place of GetString526, so only the replacements are mapped for this
            // table.
            dbMapXml.AddNew(StringDecoder.GetString231(), new[] {
                StringDecoder.GetString523()
                , StringDecoder.GetString496()
                , StringDecoder.GetString525()
                , StringDecoder.GetString681()
                , StringDecoder.GetString508()
                , StringDecoder.GetString520()
            });

            // Ten columns, including GetString660, which the GetString217 and GetString228 entries
            // also contain.
            dbMapXml.AddNew(StringDecoder.GetString230(), new[] {
                StringDecoder.GetString682()
                , StringDecoder.GetString496()
                , StringDecoder.GetString683()
                , StringDecoder.GetString684()
                , StringDecoder.GetString660()
                , StringDecoder.GetString508()
                , StringDecoder.GetString685()
                , StringDecoder.GetString686()
                , StringDecoder.GetString687()
                , StringDecoder.GetString688()
            });

            // Seven columns; GetString689 to GetString692 appear only in this entry.
            dbMapXml.AddNew(StringDecoder.GetString232(), new[] {
                StringDecoder.GetString496()
                , StringDecoder.GetString689()
                , StringDecoder.GetString690()
                , StringDecoder.GetString691()
                , StringDecoder.GetString508()
                , StringDecoder.GetString692()
                , StringDecoder.GetString520()
            });

            // 27 columns, opening with GetString693 as the next two entries also do.
            dbMapXml.AddNew(StringDecoder.GetString235(), new[] {
                StringDecoder.GetString693()
                , StringDecoder.GetString496()
                , StringDecoder.GetString497()
                , StringDecoder.GetString498()
                , StringDecoder.GetString519()
                , StringDecoder.GetString694()
                , StringDecoder.GetString499()
                , StringDecoder.GetString501()
                , StringDecoder.GetString663()
                , StringDecoder.GetString508()
                , StringDecoder.GetString695()
                , StringDecoder.GetString661()
                , StringDecoder.GetString511()
                , StringDecoder.GetString696()
                , StringDecoder.GetString510()
                , StringDecoder.GetString515()
                , StringDecoder.GetString516()
                , StringDecoder.GetString697()
                , StringDecoder.GetString698()
                , StringDecoder.GetString517()
                , StringDecoder.GetString699()
                , StringDecoder.GetString583()
                , StringDecoder.GetString584()
                , StringDecoder.GetString700()
                , StringDecoder.GetString590()
                , StringDecoder.GetString520()
                , StringDecoder.GetString521()
            });

            // 12 columns; every column except GetString518 and GetString701 also occurs in the
            // GetString235 entry.
            dbMapXml.AddNew(StringDecoder.GetString233(), new[] {
                StringDecoder.GetString693()
                , StringDecoder.GetString497()
                , StringDecoder.GetString519()
                , StringDecoder.GetString518()
                , StringDecoder.GetString508()
                , StringDecoder.GetString510()
                , StringDecoder.GetString515()
                , StringDecoder.GetString516()
                , StringDecoder.GetString701()
                , StringDecoder.GetString517()
                , StringDecoder.GetString520()
                , StringDecoder.GetString521()
            });

            // Four columns; GetString702 occurs only in this entry.
            dbMapXml.AddNew(StringDecoder.GetString234(), new[] {
                StringDecoder.GetString693()
                , StringDecoder.GetString702()
                , StringDecoder.GetString519()
                , StringDecoder.GetString508()
            });

            // Third table with the GetString220 column list; InitFirebird adds another six keys
            // for it.
            dbMapXml.AddNew(StringDecoder.GetString195(), new[] {
                StringDecoder.GetString523()
                , StringDecoder.GetString524()
                , StringDecoder.GetString525()
                , StringDecoder.GetString526()
                , StringDecoder.GetString508()
                , StringDecoder.GetString520()
            });

            // 23 columns; GetString704 to GetString713 occur only in this entry, while
            // GetString714 recurs in the GetString238 entry.
            dbMapXml.AddNew(StringDecoder.GetString218(), new[] {
                StringDecoder.GetString604()
                , StringDecoder.GetString497()
                , StringDecoder.GetString703()
                , StringDecoder.GetString616()
                , StringDecoder.GetString617()
                , StringDecoder.GetString508()
                , StringDecoder.GetString520()
                , StringDecoder.GetString704()
                , StringDecoder.GetString705()
                , StringDecoder.GetString706()
                , StringDecoder.GetString707()
                , StringDecoder.GetString607()
                , StringDecoder.GetString708()
                , StringDecoder.GetString709()
                , StringDecoder.GetString710()
                , StringDecoder.GetString711()
                , StringDecoder.GetString712()
                , StringDecoder.GetString713()
                , StringDecoder.GetString714()
                , StringDecoder.GetString624()
                , StringDecoder.GetString675()
                , StringDecoder.GetString715()
                , StringDecoder.GetString716()
            });

            // Nine columns; GetString718 recurs in the GetString238 entry, while GetString717 and
            // GetString719 to GetString722 occur only here.
            dbMapXml.AddNew(StringDecoder.GetString236(), new[] {
                StringDecoder.GetString499()
                , StringDecoder.GetString717()
                , StringDecoder.GetString718()
                , StringDecoder.GetString719()
                , StringDecoder.GetString720()
                , StringDecoder.GetString721()
                , StringDecoder.GetString516()
                , StringDecoder.GetString520()
                , StringDecoder.GetString722()
            });

            // Five columns. It opens with GetString523 and GetString524 like the GetString220
            // list, then diverges and has no GetString520.
            dbMapXml.AddNew(StringDecoder.GetString237(), new[] {
                StringDecoder.GetString523()
                , StringDecoder.GetString524()
                , StringDecoder.GetString723()
                , StringDecoder.GetString724()
                , StringDecoder.GetString508()
            });

            // Last of the 26 entries, with 13 columns. Since InitFirebird clears its map and
            // builds a fresh DbMapXml each time, any entry added here takes effect on the next
            // InitFirebird call.
            dbMapXml.AddNew(StringDecoder.GetString238(), new[] {
                StringDecoder.GetString725()
                , StringDecoder.GetString497()
                , StringDecoder.GetString519()
                , StringDecoder.GetString664()
                , StringDecoder.GetString714()
                , StringDecoder.GetString683()
                , StringDecoder.GetString298()
                , StringDecoder.GetString726()
                , StringDecoder.GetString727()
                , StringDecoder.GetString718()
                , StringDecoder.GetString728()
                , StringDecoder.GetString729()
                , StringDecoder.GetString730()
            });
        }
    }
}
