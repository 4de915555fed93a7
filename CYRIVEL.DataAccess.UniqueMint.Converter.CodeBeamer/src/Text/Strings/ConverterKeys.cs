/*
 * Builds 83 text values from a fixed block of masked bytes, decoding each one only when first
 * asked for and keeping the result. The static constructor fills EncodedBytes and unmasks it in
 * place, then sizes CachedStrings with one slot per accessor. Each StringAtN accessor passes its
 * slot number and a fixed byte offset and length to Decode. Decode reads that span as UTF-8 and
 * stores the result in the slot, so later calls return the stored string without reading the bytes
 * again. The spans sit end to end: each accessor's offset is the previous offset plus the previous
 * length.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Text.Strings
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    class ConverterKeys 
    {
        /// <summary>
        /// Holds the unmasked byte block once the static constructor finishes. Every accessor reads
        /// its span out of this one array, so changing any span's length means shifting the offsets
        /// of all accessors after it.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// One slot per accessor, indexed by the number in the accessor's name; a null slot means
        /// that value has not been decoded yet.
        /// </summary>
        internal static string[] CachedStrings;
        /// <summary>
        /// Reads length bytes starting at offset as UTF-8, stores the string at
        /// CachedStrings[index] and returns it. Nothing here checks that index matches the span, so
        /// each caller must pass its own slot number. If offset plus length runs past the end of
        /// EncodedBytes, GetString throws ArgumentOutOfRangeException before the store, and the
        /// slot stays null.
        /// </summary>
        static string Decode(int index, int offset, int length)
        {
            // UTF8.GetString replaces byte sequences that are not valid UTF-8 with the replacement
            // character instead of throwing, so a misplaced offset yields garbled text rather than
            // an error. Length counts bytes, not characters, because one character can take
            // several bytes.
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, length);
            // Storing before returning is what lets the null-coalescing check in each accessor
            // skip this method next time. Two threads reaching the same empty slot may both decode
            // it; both write equal strings, so the later write changes nothing.
            CachedStrings[index] = value;
            return value;
        }
        /// <summary>
        /// Span starts at byte 0 and covers 30 bytes, so the next accessor begins at 30.
        /// </summary>
        public static string StringAt0()
        {
            // The ?? operator returns the cached string when the slot is non-null and calls Decode
            // only while it is null, so on a single thread each slot is decoded at most once.
            return CachedStrings[0] ?? Decode(0, 0, 30);
        }
        public static string StringAt1()
        {
            // Offset 30 comes from StringAt0's span, 0 + 30; this span covers bytes 30 to 39, and
            // StringAt2 continues at 40.
            return CachedStrings[1] ?? Decode(1, 30, 10);
        }
        public static string StringAt2()
        {
            return CachedStrings[2] ?? Decode(2, 40, 33);
        }
        public static string StringAt3()
        {
            return CachedStrings[3] ?? Decode(3, 73, 20);
        }
        public static string StringAt4()
        {
            return CachedStrings[4] ?? Decode(4, 93, 34);
        }
        public static string StringAt5()
        {
            return CachedStrings[5] ?? Decode(5, 127, 24);
        }
        public static string StringAt6()
        {
            // Length 0 consumes no bytes, which is why StringAt7 starts at the same offset, 151.
            // GetString with a zero count returns a non-null string, so the slot is still filled
            // and later calls take the cached path.
            return CachedStrings[6] ?? Decode(6, 151, 0);
        }
        public static string StringAt7()
        {
            // Shares offset 151 with StringAt6 because the previous span was empty; it covers
            // bytes 151 to 176, and 151 + 26 gives StringAt8's offset of 177.
            return CachedStrings[7] ?? Decode(7, 151, 26);
        }
        public static string StringAt8()
        {
            return CachedStrings[8] ?? Decode(8, 177, 21);
        }
        public static string StringAt9()
        {
            // Single-byte span at 198, which always decodes to exactly one character; the next
            // span starts at 199.
            return CachedStrings[9] ?? Decode(9, 198, 1);
        }
        public static string StringAt10()
        {
            return CachedStrings[10] ?? Decode(10, 199, 23);
        }
        public static string StringAt11()
        {
            return CachedStrings[11] ?? Decode(11, 222, 27);
        }
        public static string StringAt12()
        {
            return CachedStrings[12] ?? Decode(12, 249, 27);
        }
        public static string StringAt13()
        {
            return CachedStrings[13] ?? Decode(13, 276, 2);
        }
        public static string StringAt14()
        {
            return CachedStrings[14] ?? Decode(14, 278, 29);
        }
        public static string StringAt15()
        {
            return CachedStrings[15] ?? Decode(15, 307, 29);
        }
        public static string StringAt16()
        {
            return CachedStrings[16] ?? Decode(16, 336, 29);
        }
        public static string StringAt17()
        {
            return CachedStrings[17] ?? Decode(17, 365, 28);
        }
        public static string StringAt18()
        {
            return CachedStrings[18] ?? Decode(18, 393, 27);
        }
        public static string StringAt19()
        {
            return CachedStrings[19] ?? Decode(19, 420, 23);
        }
        public static string StringAt20()
        {
            // Three bytes, from 443 to 445; even spans this short get their own cache slot, and
            // StringAt21 resumes at 446.
            return CachedStrings[20] ?? Decode(20, 443, 3);
        }
        public static string StringAt21()
        {
            return CachedStrings[21] ?? Decode(21, 446, 24);
        }
        public static string StringAt22()
        {
            return CachedStrings[22] ?? Decode(22, 470, 23);
        }
        public static string StringAt23()
        {
            return CachedStrings[23] ?? Decode(23, 493, 25);
        }
        public static string StringAt24()
        {
            return CachedStrings[24] ?? Decode(24, 518, 13);
        }
        public static string StringAt25()
        {
            return CachedStrings[25] ?? Decode(25, 531, 5);
        }
        public static string StringAt26()
        {
            return CachedStrings[26] ?? Decode(26, 536, 4);
        }
        public static string StringAt27()
        {
            return CachedStrings[27] ?? Decode(27, 540, 5);
        }
        public static string StringAt28()
        {
            return CachedStrings[28] ?? Decode(28, 545, 1);
        }
        public static string StringAt29()
        {
            return CachedStrings[29] ?? Decode(29, 546, 8);
        }
        public static string StringAt30()
        {
            return CachedStrings[30] ?? Decode(30, 554, 10);
        }
        public static string StringAt31()
        {
            return CachedStrings[31] ?? Decode(31, 564, 1);
        }
        public static string StringAt32()
        {
            return CachedStrings[32] ?? Decode(32, 565, 27);
        }
        public static string StringAt33()
        {
            return CachedStrings[33] ?? Decode(33, 592, 5);
        }
        public static string StringAt34()
        {
            return CachedStrings[34] ?? Decode(34, 597, 11);
        }
        public static string StringAt35()
        {
            return CachedStrings[35] ?? Decode(35, 608, 6);
        }
        public static string StringAt36()
        {
            return CachedStrings[36] ?? Decode(36, 614, 6);
        }
        public static string StringAt37()
        {
            return CachedStrings[37] ?? Decode(37, 620, 18);
        }
        public static string StringAt38()
        {
            return CachedStrings[38] ?? Decode(38, 638, 14);
        }
        public static string StringAt39()
        {
            return CachedStrings[39] ?? Decode(39, 652, 4);
        }
        public static string StringAt40()
        {
            return CachedStrings[40] ?? Decode(40, 656, 12);
        }
        public static string StringAt41()
        {
            return CachedStrings[41] ?? Decode(41, 668, 15);
        }
        public static string StringAt42()
        {
            return CachedStrings[42] ?? Decode(42, 683, 4);
        }
        public static string StringAt43()
        {
            return CachedStrings[43] ?? Decode(43, 687, 23);
        }
        public static string StringAt44()
        {
            return CachedStrings[44] ?? Decode(44, 710, 18);
        }
        public static string StringAt45()
        {
            return CachedStrings[45] ?? Decode(45, 728, 11);
        }
        public static string StringAt46()
        {
            return CachedStrings[46] ?? Decode(46, 739, 23);
        }
        public static string StringAt47()
        {
            return CachedStrings[47] ?? Decode(47, 762, 5);
        }
        public static string StringAt48()
        {
            return CachedStrings[48] ?? Decode(48, 767, 6);
        }
        public static string StringAt49()
        {
            return CachedStrings[49] ?? Decode(49, 773, 12);
        }
        public static string StringAt50()
        {
            return CachedStrings[50] ?? Decode(50, 785, 29);
        }
        public static string StringAt51()
        {
            return CachedStrings[51] ?? Decode(51, 814, 1);
        }
        public static string StringAt52()
        {
            // Two-byte span covering 815 and 816, directly after StringAt51's single byte at 814.
            return CachedStrings[52] ?? Decode(52, 815, 2);
        }
        public static string StringAt53()
        {
            return CachedStrings[53] ?? Decode(53, 817, 2);
        }
        public static string StringAt54()
        {
            return CachedStrings[54] ?? Decode(54, 819, 38);
        }
        public static string StringAt55()
        {
            return CachedStrings[55] ?? Decode(55, 857, 12);
        }
        public static string StringAt56()
        {
            return CachedStrings[56] ?? Decode(56, 869, 32);
        }
        public static string StringAt57()
        {
            return CachedStrings[57] ?? Decode(57, 901, 1);
        }
        public static string StringAt58()
        {
            return CachedStrings[58] ?? Decode(58, 902, 11);
        }
        public static string StringAt59()
        {
            return CachedStrings[59] ?? Decode(59, 913, 7);
        }
        public static string StringAt60()
        {
            return CachedStrings[60] ?? Decode(60, 920, 11);
        }
        public static string StringAt61()
        {
            return CachedStrings[61] ?? Decode(61, 931, 15);
        }
        public static string StringAt62()
        {
            return CachedStrings[62] ?? Decode(62, 946, 6);
        }
        public static string StringAt63()
        {
            return CachedStrings[63] ?? Decode(63, 952, 27);
        }
        public static string StringAt64()
        {
            return CachedStrings[64] ?? Decode(64, 979, 20);
        }
        public static string StringAt65()
        {
            return CachedStrings[65] ?? Decode(65, 999, 14);
        }
        public static string StringAt66()
        {
            return CachedStrings[66] ?? Decode(66, 1013, 11);
        }
        public static string StringAt67()
        {
            return CachedStrings[67] ?? Decode(67, 1024, 26);
        }
        public static string StringAt68()
        {
            return CachedStrings[68] ?? Decode(68, 1050, 34);
        }
        public static string StringAt69()
        {
            return CachedStrings[69] ?? Decode(69, 1084, 1);
        }
        public static string StringAt70()
        {
            // Follows StringAt69's one-byte span at 1084, so this one covers only byte 1085, and
            // StringAt71 starts at 1086.
            return CachedStrings[70] ?? Decode(70, 1085, 1);
        }
        public static string StringAt71()
        {
            return CachedStrings[71] ?? Decode(71, 1086, 52);
        }
        public static string StringAt72()
        {
            return CachedStrings[72] ?? Decode(72, 1138, 10);
        }
        public static string StringAt73()
        {
            // The longest span in the table, 79 bytes from 1148 to 1226; StringAt74 begins at 1148
            // + 79 = 1227.
            return CachedStrings[73] ?? Decode(73, 1148, 79);
        }
        public static string StringAt74()
        {
            return CachedStrings[74] ?? Decode(74, 1227, 37);
        }
        public static string StringAt75()
        {
            return CachedStrings[75] ?? Decode(75, 1264, 7);
        }
        public static string StringAt76()
        {
            return CachedStrings[76] ?? Decode(76, 1271, 32);
        }
        public static string StringAt77()
        {
            return CachedStrings[77] ?? Decode(77, 1303, 23);
        }
        public static string StringAt78()
        {
            return CachedStrings[78] ?? Decode(78, 1326, 34);
        }
        public static string StringAt79()
        {
            return CachedStrings[79] ?? Decode(79, 1360, 36);
        }
        public static string StringAt80()
        {
            return CachedStrings[80] ?? Decode(80, 1396, 2);
        }
        public static string StringAt81()
        {
            return CachedStrings[81] ?? Decode(81, 1398, 5);
        }
        /// <summary>
        /// Last accessor: it covers bytes 1403 to 1412 and uses slot 82, the highest index the
        /// 83-slot cache allows. Adding another accessor means growing CachedStrings and starting
        /// the new span at 1413.
        /// </summary>
        public static string StringAt82()
        {
            return CachedStrings[82] ?? Decode(82, 1403, 10);
        }
        /// <summary>
        /// Runs once, before the first access to any static member, so both arrays are ready before
        /// any accessor checks its slot. The arrays must be set up here, since reading a slot of a
        /// null CachedStrings would throw NullReferenceException.
        /// </summary>
        static ConverterKeys()
        {
            // Size 83 matches the accessors StringAt0 through StringAt82; an accessor using index
            // 83 or higher would throw IndexOutOfRangeException.
            CachedStrings = new string[83];
            // The literal holds the masked form. The loop below rewrites the array in place, so
            // once the constructor returns the array holds only unmasked bytes.
            EncodedBytes = new byte[] {239, 234, 136, 250, 222, 202, 207, 196, 196, 202, 195, 210, 134, 150, 138, 149, 128, 
129, 232, 216, 221, 212, 221, 218, 215, 245, 220, 208, 209, 196, 221, 198, 199, 228, 
236, 236, 226, 178, 189, 182, 199, 239, 229, 236, 227, 233, 240, 165, 215, 254, 236, 
248, 250, 254, 232, 252, 178, 162, 190, 161, 172, 173, 215, 231, 143, 138, 156, 140, 
138, 171, 141, 153, 135, 209, 208, 209, 215, 202, 212, 212, 215, 203, 201, 173, 206, 
207, 198, 205, 194, 201, 192, 193, 172, 178, 152, 144, 167, 174, 166, 189, 238, 130, 
169, 185, 163, 167, 161, 181, 167, 231, 245, 235, 234, 225, 226, 148, 177, 187, 181, 
187, 187, 182, 180, 149, 183, 163, 177, 144, 107, 11, 123, 89, 75, 76, 69, 75, 75, 
64, 83, 1, 23, 9, 20, 31, 0, 122, 77, 77, 86, 80, 78, 120, 115, 19, 99, 65, 83, 84, 
93, 83, 99, 104, 123, 41, 63, 33, 60, 55, 56, 79, 97, 111, 97, 114, 101, 98, 127, 94, 
89, 57, 77, 111, 121, 126, 123, 117, 121, 114, 101, 55, 37, 59, 90, 81, 82, 57, 1, 
28, 92, 40, 35, 67, 51, 17, 3, 4, 13, 3, 19, 24, 11, 89, 79, 81, 76, 71, 72, 53, 28, 
16, 17, 4, 49, 52, 106, 24, 56, 44, 45, 38, 42, 36, 33, 48, 96, 112, 104, 119, 126, 
127, 20, 58, 53, 60, 45, 47, 61, 62, 55, 22, 17, 113, 5, 39, 49, 54, 195, 205, 193, 
202, 221, 143, 157, 131, 146, 153, 154, 227, 199, 196, 207, 198, 213, 215, 215, 203, 
147, 142, 249, 252, 146, 224, 192, 212, 213, 222, 210, 220, 233, 248, 168, 184, 160, 
191, 182, 183, 192, 236, 242, 229, 227, 245, 215, 241, 227, 247, 253, 220, 223, 191, 
207, 237, 247, 240, 249, 247, 255, 244, 231, 181, 219, 197, 216, 211, 212, 173, 131, 
159, 134, 134, 146, 182, 143, 131, 144, 141, 191, 186, 216, 170, 142, 154, 159, 148, 
148, 154, 147, 130, 214, 198, 218, 197, 240, 241, 138, 166, 188, 171, 169, 191, 161, 
172, 172, 174, 180, 130, 133, 229, 137, 171, 189, 186, 183, 185, 181, 190, 161, 243, 
225, 255, 230, 237, 238, 150, 69, 70, 88, 69, 75, 87, 69, 89, 91, 102, 97, 1, 117, 
87, 65, 70, 83, 93, 81, 90, 77, 31, 13, 19, 2, 9, 10, 119, 89, 89, 64, 86, 101, 103, 
103, 123, 75, 78, 44, 94, 114, 102, 99, 104, 96, 110, 103, 118, 58, 42, 54, 41, 36, 
37, 76, 117, 115, 96, 117, 32, 56, 39, 81, 84, 74, 56, 24, 12, 13, 6, 10, 4, 1, 16, 
64, 80, 72, 87, 94, 95, 41, 15, 25, 13, 11, 12, 57, 60, 82, 32, 0, 20, 21, 30, 18, 
28, 41, 56, 104, 120, 96, 127, 118, 119, 17, 55, 57, 45, 35, 2, 5, 101, 9, 43, 61, 
58, 55, 57, 53, 62, 33, 115, 97, 127, 102, 109, 110, 6, 222, 210, 196, 204, 235, 215, 
232, 194, 193, 214, 205, 196, 200, 211, 197, 209, 211, 212, 214, 154, 234, 198, 204, 
216, 252, 210, 221, 212, 251, 206, 225, 216, 230, 176, 197, 240, 219, 226, 224, 200, 
250, 247, 211, 245, 227, 245, 225, 234, 238, 226, 232, 252, 241, 175, 172, 173, 163, 
190, 160, 160, 187, 167, 165, 193, 218, 219, 210, 217, 222, 213, 220, 221, 204, 211, 
208, 209, 214, 215, 212, 213, 181, 140, 150, 156, 140, 146, 133, 162, 135, 158, 156, 
174, 130, 142, 132, 144, 153, 164, 189, 187, 173, 170, 152, 172, 176, 164, 165, 181, 
149, 168, 177, 183, 185, 190, 155, 182, 176, 177, 185, 190, 166, 188, 162, 148, 184, 
179, 157, 166, 105, 68, 70, 71, 75, 76, 88, 66, 80, 102, 78, 69, 82, 85, 81, 64, 106, 
73, 87, 73, 91, 77, 72, 68, 121, 90, 94, 85, 117, 88, 90, 91, 111, 104, 124, 108, 106, 
64, 110, 103, 103, 96, 116, 85, 127, 119, 97, 86, 117, 110, 106, 122, 123, 92, 115, 
115, 124, 118, 115, 101, 121, 101, 81, 123, 14, 36, 31, 7, 11, 29, 56, 12, 16, 4, 5, 
21, 37, 8, 10, 11, 31, 24, 12, 22, 12, 58, 18, 25, 59, 0, 62, 16, 0, 30, 19, 20, 40, 
39, 45, 29, 47, 61, 43, 40, 54, 0, 47, 47, 40, 34, 39, 49, 53, 41, 29, 55, 58, 16, 
43, 51, 55, 33, 51, 51, 9, 62, 48, 22, 200, 255, 209, 217, 203, 240, 220, 193, 195, 
192, 197, 201, 201, 203, 192, 192, 200, 248, 202, 220, 223, 203, 217, 217, 240, 202, 
243, 222, 210, 210, 246, 208, 235, 230, 237, 251, 205, 224, 226, 251, 231, 241, 243, 
232, 233, 233, 183, 198, 216, 210, 252, 226, 218, 166, 171, 173, 162, 163, 161, 164, 
187, 161, 209, 211, 168, 198, 220, 222, 219, 170, 193, 172, 164, 161, 214, 204, 215, 
161, 160, 210, 206, 203, 189, 192, 188, 201, 185, 185, 143, 163, 156, 144, 149, 146, 
156, 154, 166, 175, 173, 187, 189, 140, 173, 163, 226, 173, 175, 181, 230, 160, 161, 
177, 250, 152, 183, 189, 187, 157, 185, 188, 191, 182, 162, 133, 175, 167, 177, 245, 
76, 68, 90, 9, 9, 8, 115, 66, 64, 73, 69, 66, 82, 115, 93, 85, 95, 110, 85, 85, 106, 
70, 76, 88, 109, 64, 68, 84, 68, 82, 91, 65, 115, 123, 109, 79, 103, 106, 96, 105, 
80, 102, 102, 100, 116, 98, 106, 102, 127, 68, 76, 107, 127, 124, 121, 97, 65, 103, 
117, 99, 115, 120, 96, 108, 26, 14, 46, 28, 2, 3, 61, 24, 3, 15, 9, 7, 15, 2, 0, 43, 
27, 22, 29, 60, 63, 95, 47, 13, 23, 16, 25, 23, 31, 20, 7, 85, 123, 101, 120, 115, 
116, 59, 19, 4, 47, 51, 47, 51, 50, 34, 32, 19, 59, 55, 45, 60, 45, 22, 47, 14, 39, 
33, 34, 62, 49, 54, 32, 48, 231, 202, 216, 217, 199, 193, 203, 141, 205, 197, 128, 
134, 221, 151, 217, 130, 154, 213, 215, 205, 158, 217, 211, 200, 220, 215, 252, 216, 
216, 220, 242, 220, 239, 231, 236, 169, 231, 252, 172, 227, 237, 247, 160, 229, 227, 
225, 237, 235, 255, 255, 184, 255, 241, 237, 188, 186, 233, 163, 237, 182, 234, 187, 
217, 244, 154, 155, 129, 135, 137, 207, 131, 139, 194, 182, 141, 141, 178, 158, 148, 
128, 192, 220, 131, 201, 131, 216, 220, 174, 134, 150, 130, 148, 153, 131, 141, 133, 
175, 184, 242, 238, 181, 254, 177, 234, 226, 173, 175, 181, 230, 161, 171, 176, 180, 
191, 181, 182, 186, 186, 176, 130, 181, 166, 185, 181, 146, 178, 160, 176, 73, 95, 
77, 77, 14, 70, 66, 91, 67, 79, 73, 69, 6, 85, 65, 67, 95, 73, 93, 87, 93, 90, 28, 
84, 92, 19, 67, 94, 67, 69, 87, 80, 42, 102, 103, 109, 107, 99, 34, 45, 81, 108, 117, 
115, 101, 98, 62, 37, 97, 43, 101, 53, 62, 75, 125, 111, 117, 118, 100, 43, 54, 108, 
37, 104, 70, 75, 60, 16, 30, 10, 86, 77, 25, 81, 29, 2, 9, 3, 1, 39, 31, 26, 21, 28, 
12, 43, 5, 13, 23, 83, 87, 10, 70, 10, 83, 85, 35, 56, 104, 39, 33, 59, 108, 62, 55, 
51, 48, 46, 52, 51, 33, 33, 21, 41, 60, 48, 48, 62, 48, 16, 43, 6, 61, 61, 2, 46, 36, 
48, 138, 140, 211, 153, 211, 136, 140, 196, 209, 131, 206, 206, 210, 135, 215, 208, 
202, 203, 215, 203, 202, 218, 216, 233, 136, 246, 241, 145, 229, 199, 209, 214, 227, 
237, 225, 234, 253, 175, 189, 163, 178, 185, 186, 209, 233, 244, 193, 196, 186, 200, 
232, 252, 253, 246, 250, 244, 241, 224, 176, 160, 184, 167, 174, 175, 185, 159, 141, 
155, 139, 128, 152, 148, 146, 134, 179, 149, 148, 142, 138, 130, 174, 193, 189, 184, 
222, 172, 140, 152, 145, 154, 150, 152, 149, 132, 212, 196, 228, 251, 242, 243, 157, 
187, 169, 191, 167, 172, 180, 184, 182, 162, 151, 177, 168, 178, 182, 190, 138, 229, 
145, 178, 182, 182, 188, 142, 186, 190, 186, 190, 108, 66, 77, 69, 74};
            // Each byte is XORed with its own position and with 170. The int result is cast back
            // to byte, which keeps only the low 8 bits, so the position part of the mask repeats
            // every 256 bytes. For example, position 0 uses mask 0 ^ 170 = 170, position 1 uses 1
            // ^ 170 = 171, and position 256 uses 170 again. XOR undoes itself, so running the loop
            // a second time would bring back the masked form; it must run exactly once, before any
            // Decode call.
            for (int i = 0; i < EncodedBytes.Length; i++)
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
        }
    }
}
