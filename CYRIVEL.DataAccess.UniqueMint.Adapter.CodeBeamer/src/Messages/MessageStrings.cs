/*
 * Hands out message texts by position: every accessor is a static method that indexes the shared
 * CachedStrings array with its own fixed slot, 0 through 87 in the order the accessors are
 * declared. No accessor checks or fills the array, so whatever code assigns CachedStrings decides
 * every result. Each call reads the array again rather than keeping a copy. A null array makes any
 * call throw NullReferenceException, and an array of fewer than 88 elements makes the accessors
 * past its end throw IndexOutOfRangeException.
 */
namespace Messages
{
    /// <summary>
    /// The adapter's hidden message texts (log messages, field and group names, query parts). Their
    /// bytes are not in this repository: the accessors only read their cache slot, which nothing
    /// fills, so the first read stops the job that needs it.
    /// </summary>
    internal static class MessageStrings
    {
        /// <summary>
        /// One slot per accessor; left unassigned.
        /// </summary>
        internal static string[] CachedStrings;

        public static string @as() => CachedStrings[0];
        public static string Adapter_CodebeamerMaster_Log() => CachedStrings[1];
        public static string Adapter_CodebeamerObsoletes_WarnMessage() => CachedStrings[2];
        /// <summary>
        /// Names here differ only by case, so BW reads slot 3 while bW further down reads slot 59;
        /// a call with the wrong case still compiles and returns the other text.
        /// </summary>
        public static string BW() => CachedStrings[3];
        public static string Bj() => CachedStrings[4];
        public static string Br() => CachedStrings[5];
        public static string Bz() => CachedStrings[6];
        public static string CA() => CachedStrings[7];
        public static string CB() => CachedStrings[8];
        public static string Ca() => CachedStrings[9];
        public static string Cb() => CachedStrings[10];
        public static string Cc() => CachedStrings[11];
        /// <summary>
        /// Slot numbers are unique and contiguous; inserting an accessor without renumbering the
        /// ones below it would make two accessors share a slot and shift the texts that callers
        /// see.
        /// </summary>
        public static string CodebeamerRefGroupName() => CachedStrings[12];
        public static string Codebeamer_FindTrackerItemsByTracker() => CachedStrings[13];
        public static string Codebeamer_FindTrackerItemsByTrackerEnd() => CachedStrings[14];
        public static string Codebeamer_ProjectsTracker_Name() => CachedStrings[15];
        public static string Codebeamer_PublicId_Name() => CachedStrings[16];
        /// <summary>
        /// DefaultGroupName and GroupNamePrefix sit in slots 17 and 19, with E() between them at
        /// 18; the slot comes only from the literal index in each body, not from the name.
        /// </summary>
        public static string DefaultGroupName() => CachedStrings[17];
        public static string E() => CachedStrings[18];
        public static string GroupNamePrefix() => CachedStrings[19];
        public static string ReadOnlyPropertyName() => CachedStrings[20];
        public static string SystemErrorUnexpectedlyCouldntFindReferenceTargetOwner() => CachedStrings[21];
        /// <summary>
        /// U, V and Z read slots 22 to 24, while their lowercase twins v and z read 86 and 87.
        /// </summary>
        public static string U() => CachedStrings[22];
        public static string V() => CachedStrings[23];
        public static string Z() => CachedStrings[24];
        public static string aI() => CachedStrings[25];
        public static string aJ() => CachedStrings[26];
        public static string aK() => CachedStrings[27];
        public static string aL() => CachedStrings[28];
        public static string aW() => CachedStrings[29];
        public static string aY() => CachedStrings[30];
        public static string ad() => CachedStrings[31];
        public static string ai() => CachedStrings[32];
        public static string aj() => CachedStrings[33];
        public static string ak() => CachedStrings[34];
        public static string ao() => CachedStrings[35];
        public static string aq() => CachedStrings[36];
        public static string at() => CachedStrings[37];
        /// <summary>
        /// b() reads slot 38 and is separate from the two-letter b members that follow it, which
        /// run from bC at slot 39 to bz at slot 84.
        /// </summary>
        public static string b() => CachedStrings[38];
        public static string bC() => CachedStrings[39];
        public static string bD() => CachedStrings[40];
        public static string bE() => CachedStrings[41];
        public static string bF() => CachedStrings[42];
        public static string bG() => CachedStrings[43];
        public static string bH() => CachedStrings[44];
        public static string bI() => CachedStrings[45];
        public static string bJ() => CachedStrings[46];
        public static string bK() => CachedStrings[47];
        public static string bL() => CachedStrings[48];
        public static string bM() => CachedStrings[49];
        public static string bN() => CachedStrings[50];
        public static string bO() => CachedStrings[51];
        public static string bP() => CachedStrings[52];
        public static string bQ() => CachedStrings[53];
        public static string bR() => CachedStrings[54];
        public static string bS() => CachedStrings[55];
        public static string bT() => CachedStrings[56];
        public static string bU() => CachedStrings[57];
        public static string bV() => CachedStrings[58];
        public static string bW() => CachedStrings[59];
        public static string bX() => CachedStrings[60];
        public static string bb() => CachedStrings[61];
        public static string bc() => CachedStrings[62];
        public static string bd() => CachedStrings[63];
        public static string be() => CachedStrings[64];
        public static string bf() => CachedStrings[65];
        public static string bg() => CachedStrings[66];
        public static string bh() => CachedStrings[67];
        public static string bi() => CachedStrings[68];
        public static string bj() => CachedStrings[69];
        public static string bk() => CachedStrings[70];
        public static string bl() => CachedStrings[71];
        public static string bm() => CachedStrings[72];
        public static string bn() => CachedStrings[73];
        public static string bo() => CachedStrings[74];
        public static string bp() => CachedStrings[75];
        public static string bq() => CachedStrings[76];
        public static string br() => CachedStrings[77];
        public static string bs() => CachedStrings[78];
        public static string bt() => CachedStrings[79];
        public static string bu() => CachedStrings[80];
        public static string bv() => CachedStrings[81];
        public static string bw() => CachedStrings[82];
        public static string bx() => CachedStrings[83];
        public static string bz() => CachedStrings[84];
        public static string h() => CachedStrings[85];
        public static string v() => CachedStrings[86];
        /// <summary>
        /// z() reads the highest slot, 87, so the array needs at least 88 elements; an array
        /// exactly that long serves every accessor.
        /// </summary>
        public static string z() => CachedStrings[87];
    }
}
