/*
 * Hands out strings by position: each GetStringN returns element N of the single static array
 * CachedStrings, so all 173 accessors share one array, and its contents alone decide what they
 * return. The methods keep no state of their own, check nothing and can be called in any order.
 * Each one only needs the field to refer to an array longer than its index at the moment of the
 * call. Otherwise indexing throws: NullReferenceException when there is no array,
 * IndexOutOfRangeException when the array is too short.
 */
namespace App.Strings {
    /// <summary>
    /// Hidden string table of this assembly (TypeProvider). Its data is absent from the source, so
    /// CachedStrings stays unassigned and each accessor only reads its cache slot.
    /// </summary>
    internal partial class StringTable {

        /// <summary>
        /// The one shared store behind every accessor. It is internal and not readonly, so code in
        /// this assembly can assign or swap it, and each call indexes whichever array the field
        /// holds at that moment. Index 172 is the highest one read, so an array of length 173 or
        /// more satisfies all accessors, and entries past 172 are never read by this class.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// Index 0 is the first slot, so even this call throws IndexOutOfRangeException when the
        /// array has length 0.
        /// </summary>
        public static string GetString0() {
            return CachedStrings[0];
        }

        public static string GetString1() {
            return CachedStrings[1];
        }

        public static string GetString2() {
            return CachedStrings[2];
        }

        public static string GetString3() {
            return CachedStrings[3];
        }

        public static string GetString4() {
            return CachedStrings[4];
        }

        /// <summary>
        /// Returns the reference stored in slot 5 as it is; if that element is null, the caller
        /// gets null rather than an exception.
        /// </summary>
        public static string GetString5() {
            return CachedStrings[5];
        }

        public static string GetString6() {
            return CachedStrings[6];
        }

        public static string GetString7() {
            return CachedStrings[7];
        }

        public static string GetString8() {
            return CachedStrings[8];
        }

        public static string GetString9() {
            return CachedStrings[9];
        }

        /// <summary>
        /// Needs CachedStrings.Length of at least 11; an array of 10 entries ends at index 9, so
        /// this read throws.
        /// </summary>
        public static string GetString10() {
            return CachedStrings[10];
        }

        public static string GetString11() {
            return CachedStrings[11];
        }

        public static string GetString12() {
            return CachedStrings[12];
        }

        public static string GetString13() {
            return CachedStrings[13];
        }

        public static string GetString14() {
            return CachedStrings[14];
        }

        /// <summary>
        /// Reads the field afresh on each call, so if CachedStrings is replaced between two calls,
        /// the second call returns slot 15 of the new array.
        /// </summary>
        public static string GetString15() {
            return CachedStrings[15];
        }

        public static string GetString16() {
            return CachedStrings[16];
        }

        public static string GetString17() {
            return CachedStrings[17];
        }

        public static string GetString18() {
            return CachedStrings[18];
        }

        public static string GetString19() {
            return CachedStrings[19];
        }

        /// <summary>
        /// Worked bound: with 21 entries (indices 0 to 20), this is the last accessor that
        /// succeeds, and GetString21 on the same array throws.
        /// </summary>
        public static string GetString20() {
            return CachedStrings[20];
        }

        public static string GetString21() {
            return CachedStrings[21];
        }

        public static string GetString22() {
            return CachedStrings[22];
        }

        public static string GetString23() {
            return CachedStrings[23];
        }

        public static string GetString24() {
            return CachedStrings[24];
        }

        /// <summary>
        /// Static and parameterless, so it needs no instance; its only input is the shared field,
        /// read at index 25.
        /// </summary>
        public static string GetString25() {
            return CachedStrings[25];
        }

        public static string GetString26() {
            return CachedStrings[26];
        }

        public static string GetString27() {
            return CachedStrings[27];
        }

        public static string GetString28() {
            return CachedStrings[28];
        }

        public static string GetString29() {
            return CachedStrings[29];
        }

        /// <summary>
        /// An array of length 30 serves only GetString0 through GetString29; this call needs one
        /// more entry.
        /// </summary>
        public static string GetString30() {
            return CachedStrings[30];
        }

        public static string GetString31() {
            return CachedStrings[31];
        }

        public static string GetString32() {
            return CachedStrings[32];
        }

        public static string GetString33() {
            return CachedStrings[33];
        }

        public static string GetString34() {
            return CachedStrings[34];
        }

        /// <summary>
        /// No conversion or fallback happens: whatever value slot 35 holds is exactly what the
        /// caller receives.
        /// </summary>
        public static string GetString35() {
            return CachedStrings[35];
        }

        public static string GetString36() {
            return CachedStrings[36];
        }

        public static string GetString37() {
            return CachedStrings[37];
        }

        public static string GetString38() {
            return CachedStrings[38];
        }

        public static string GetString39() {
            return CachedStrings[39];
        }

        /// <summary>
        /// If CachedStrings refers to no array, this throws NullReferenceException before any
        /// bounds check, the same as every other accessor here.
        /// </summary>
        public static string GetString40() {
            return CachedStrings[40];
        }

        public static string GetString41() {
            return CachedStrings[41];
        }

        public static string GetString42() {
            return CachedStrings[42];
        }

        public static string GetString43() {
            return CachedStrings[43];
        }

        public static string GetString44() {
            return CachedStrings[44];
        }

        /// <summary>
        /// Indexing is zero-based, so GetStringN reads the (N+1)th element, here the 46th, and
        /// needs at least 46 entries.
        /// </summary>
        public static string GetString45() {
            return CachedStrings[45];
        }

        public static string GetString46() {
            return CachedStrings[46];
        }

        public static string GetString47() {
            return CachedStrings[47];
        }

        public static string GetString48() {
            return CachedStrings[48];
        }

        public static string GetString49() {
            return CachedStrings[49];
        }

        /// <summary>
        /// A caller that needs several slots makes one array read per call; nothing is cached
        /// beyond the array itself.
        /// </summary>
        public static string GetString50() {
            return CachedStrings[50];
        }

        public static string GetString51() {
            return CachedStrings[51];
        }

        public static string GetString52() {
            return CachedStrings[52];
        }

        public static string GetString53() {
            return CachedStrings[53];
        }

        public static string GetString54() {
            return CachedStrings[54];
        }

        /// <summary>
        /// Writing a new value into CachedStrings[55] changes what this returns on the next call,
        /// because the element is read at call time and not stored anywhere else.
        /// </summary>
        public static string GetString55() {
            return CachedStrings[55];
        }

        public static string GetString56() {
            return CachedStrings[56];
        }

        public static string GetString57() {
            return CachedStrings[57];
        }

        public static string GetString58() {
            return CachedStrings[58];
        }

        public static string GetString59() {
            return CachedStrings[59];
        }

        /// <summary>
        /// Requires CachedStrings.Length to be greater than 60: a length of 61 works, and a length
        /// of 60 throws IndexOutOfRangeException.
        /// </summary>
        public static string GetString60() {
            return CachedStrings[60];
        }

        public static string GetString61() {
            return CachedStrings[61];
        }

        public static string GetString62() {
            return CachedStrings[62];
        }

        public static string GetString63() {
            return CachedStrings[63];
        }

        public static string GetString64() {
            return CachedStrings[64];
        }

        /// <summary>
        /// No lock is taken. A call that races with a reassignment of the field reads either the
        /// old array or the new one, because reading a reference is atomic.
        /// </summary>
        public static string GetString65() {
            return CachedStrings[65];
        }

        public static string GetString66() {
            return CachedStrings[66];
        }

        public static string GetString67() {
            return CachedStrings[67];
        }

        public static string GetString68() {
            return CachedStrings[68];
        }

        public static string GetString69() {
            return CachedStrings[69];
        }

        /// <summary>
        /// One bounds-checked read of slot 70, with no side effect on the array or the field.
        /// </summary>
        public static string GetString70() {
            return CachedStrings[70];
        }

        public static string GetString71() {
            return CachedStrings[71];
        }

        public static string GetString72() {
            return CachedStrings[72];
        }

        public static string GetString73() {
            return CachedStrings[73];
        }

        public static string GetString74() {
            return CachedStrings[74];
        }

        /// <summary>
        /// Throws IndexOutOfRangeException for any array of 75 entries or fewer; 76 is the smallest
        /// length that works.
        /// </summary>
        public static string GetString75() {
            return CachedStrings[75];
        }

        public static string GetString76() {
            return CachedStrings[76];
        }

        public static string GetString77() {
            return CachedStrings[77];
        }

        public static string GetString78() {
            return CachedStrings[78];
        }

        public static string GetString79() {
            return CachedStrings[79];
        }

        /// <summary>
        /// The method number and the array index are the same value, 80; renumbering one without
        /// the other would make this method return a neighbouring slot.
        /// </summary>
        public static string GetString80() {
            return CachedStrings[80];
        }

        public static string GetString81() {
            return CachedStrings[81];
        }

        public static string GetString82() {
            return CachedStrings[82];
        }

        public static string GetString83() {
            return CachedStrings[83];
        }

        public static string GetString84() {
            return CachedStrings[84];
        }

        /// <summary>
        /// The array element type is string, which matches the return type, so no cast happens and
        /// none can fail here.
        /// </summary>
        public static string GetString85() {
            return CachedStrings[85];
        }

        public static string GetString86() {
            return CachedStrings[86];
        }

        public static string GetString87() {
            return CachedStrings[87];
        }

        public static string GetString88() {
            return CachedStrings[88];
        }

        public static string GetString89() {
            return CachedStrings[89];
        }

        /// <summary>
        /// Needs 91 or more entries. Any exception reaches the caller uncaught, because this method
        /// has no handler.
        /// </summary>
        public static string GetString90() {
            return CachedStrings[90];
        }

        public static string GetString91() {
            return CachedStrings[91];
        }

        public static string GetString92() {
            return CachedStrings[92];
        }

        public static string GetString93() {
            return CachedStrings[93];
        }

        public static string GetString94() {
            return CachedStrings[94];
        }

        /// <summary>
        /// Reading slot 95 leaves the array unchanged, so calling this any number of times, in any
        /// order with the others, gives the same result until the array changes.
        /// </summary>
        public static string GetString95() {
            return CachedStrings[95];
        }

        public static string GetString96() {
            return CachedStrings[96];
        }

        public static string GetString97() {
            return CachedStrings[97];
        }

        public static string GetString98() {
            return CachedStrings[98];
        }

        public static string GetString99() {
            return CachedStrings[99];
        }

        /// <summary>
        /// The first accessor with a three-digit index; it needs CachedStrings.Length of at least
        /// 101.
        /// </summary>
        public static string GetString100() {
            return CachedStrings[100];
        }

        public static string GetString101() {
            return CachedStrings[101];
        }

        public static string GetString102() {
            return CachedStrings[102];
        }

        public static string GetString103() {
            return CachedStrings[103];
        }

        public static string GetString104() {
            return CachedStrings[104];
        }

        /// <summary>
        /// A null element at index 105 is returned as null, so callers that dereference the result
        /// must allow for it.
        /// </summary>
        public static string GetString105() {
            return CachedStrings[105];
        }

        public static string GetString106() {
            return CachedStrings[106];
        }

        public static string GetString107() {
            return CachedStrings[107];
        }

        public static string GetString108() {
            return CachedStrings[108];
        }

        public static string GetString109() {
            return CachedStrings[109];
        }

        /// <summary>
        /// A single zero-based read, so 111 is the smallest length that lets this succeed.
        /// </summary>
        public static string GetString110() {
            return CachedStrings[110];
        }

        public static string GetString111() {
            return CachedStrings[111];
        }

        public static string GetString112() {
            return CachedStrings[112];
        }

        public static string GetString113() {
            return CachedStrings[113];
        }

        public static string GetString114() {
            return CachedStrings[114];
        }

        /// <summary>
        /// Because every accessor shares the field, an array that is too short makes this accessor
        /// and every higher-numbered one throw, while the lower-numbered ones still work.
        /// </summary>
        public static string GetString115() {
            return CachedStrings[115];
        }

        public static string GetString116() {
            return CachedStrings[116];
        }

        public static string GetString117() {
            return CachedStrings[117];
        }

        public static string GetString118() {
            return CachedStrings[118];
        }

        public static string GetString119() {
            return CachedStrings[119];
        }

        /// <summary>
        /// Requires at least 121 entries; with exactly 121, this call succeeds and GetString121 is
        /// the first to throw.
        /// </summary>
        public static string GetString120() {
            return CachedStrings[120];
        }

        public static string GetString121() {
            return CachedStrings[121];
        }

        public static string GetString122() {
            return CachedStrings[122];
        }

        public static string GetString123() {
            return CachedStrings[123];
        }

        public static string GetString124() {
            return CachedStrings[124];
        }

        /// <summary>
        /// Each call reads the field once and indexes it once; there is no loop, no lookup by key
        /// and no fallback to a default string.
        /// </summary>
        public static string GetString125() {
            return CachedStrings[125];
        }

        public static string GetString126() {
            return CachedStrings[126];
        }

        public static string GetString127() {
            return CachedStrings[127];
        }

        public static string GetString128() {
            return CachedStrings[128];
        }

        public static string GetString129() {
            return CachedStrings[129];
        }

        /// <summary>
        /// The returned reference is the string held at slot 130. Strings are immutable, so the
        /// caller cannot change the array's contents through it.
        /// </summary>
        public static string GetString130() {
            return CachedStrings[130];
        }

        public static string GetString131() {
            return CachedStrings[131];
        }

        public static string GetString132() {
            return CachedStrings[132];
        }

        public static string GetString133() {
            return CachedStrings[133];
        }

        public static string GetString134() {
            return CachedStrings[134];
        }

        /// <summary>
        /// Needs CachedStrings.Length of at least 136, because an array of length 135 ends at index
        /// 134.
        /// </summary>
        public static string GetString135() {
            return CachedStrings[135];
        }

        public static string GetString136() {
            return CachedStrings[136];
        }

        public static string GetString137() {
            return CachedStrings[137];
        }

        public static string GetString138() {
            return CachedStrings[138];
        }

        public static string GetString139() {
            return CachedStrings[139];
        }

        /// <summary>
        /// A NullReferenceException here means the field holds no array; an
        /// IndexOutOfRangeException means the array has 140 entries or fewer.
        /// </summary>
        public static string GetString140() {
            return CachedStrings[140];
        }

        public static string GetString141() {
            return CachedStrings[141];
        }

        public static string GetString142() {
            return CachedStrings[142];
        }

        public static string GetString143() {
            return CachedStrings[143];
        }

        public static string GetString144() {
            return CachedStrings[144];
        }

        /// <summary>
        /// Public on an internal class, so only code in this assembly, or in an assembly it grants
        /// access to, can reach it.
        /// </summary>
        public static string GetString145() {
            return CachedStrings[145];
        }

        public static string GetString146() {
            return CachedStrings[146];
        }

        public static string GetString147() {
            return CachedStrings[147];
        }

        public static string GetString148() {
            return CachedStrings[148];
        }

        public static string GetString149() {
            return CachedStrings[149];
        }

        /// <summary>
        /// Needs 151 or more entries; an accessor added for a higher index requires the array to
        /// grow to at least that index plus one.
        /// </summary>
        public static string GetString150() {
            return CachedStrings[150];
        }

        public static string GetString151() {
            return CachedStrings[151];
        }

        public static string GetString152() {
            return CachedStrings[152];
        }

        public static string GetString153() {
            return CachedStrings[153];
        }

        public static string GetString154() {
            return CachedStrings[154];
        }

        /// <summary>
        /// As with its neighbours, the result depends only on CachedStrings at call time and not on
        /// any earlier call.
        /// </summary>
        public static string GetString155() {
            return CachedStrings[155];
        }

        public static string GetString156() {
            return CachedStrings[156];
        }

        public static string GetString157() {
            return CachedStrings[157];
        }

        public static string GetString158() {
            return CachedStrings[158];
        }

        public static string GetString159() {
            return CachedStrings[159];
        }

        /// <summary>
        /// Requires a length above 160; with 161 entries, index 160 is the last valid read.
        /// </summary>
        public static string GetString160() {
            return CachedStrings[160];
        }

        public static string GetString161() {
            return CachedStrings[161];
        }

        public static string GetString162() {
            return CachedStrings[162];
        }

        public static string GetString163() {
            return CachedStrings[163];
        }

        public static string GetString164() {
            return CachedStrings[164];
        }

        /// <summary>
        /// Seven slots remain above this one, and index 165 needs an array of at least 166 entries.
        /// </summary>
        public static string GetString165() {
            return CachedStrings[165];
        }

        public static string GetString166() {
            return CachedStrings[166];
        }

        public static string GetString167() {
            return CachedStrings[167];
        }

        public static string GetString168() {
            return CachedStrings[168];
        }

        public static string GetString169() {
            return CachedStrings[169];
        }

        /// <summary>
        /// Needs 171 entries; an array of exactly 171 serves this call but leaves GetString171 and
        /// GetString172 throwing.
        /// </summary>
        public static string GetString170() {
            return CachedStrings[170];
        }

        public static string GetString171() {
            return CachedStrings[171];
        }

        /// <summary>
        /// The highest index read in the class, so 173 entries is the smallest array that lets
        /// every accessor, this one included, return without throwing.
        /// </summary>
        public static string GetString172() {
            return CachedStrings[172];
        }
    }
}
