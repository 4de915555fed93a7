namespace App.Strings {
    using System.Runtime.InteropServices;

    /// <summary>
    /// The class holds only static members, so this layout setting does not affect how the strings
    /// are stored or read.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable {

        /// <summary>
        /// After the static constructor has run, this holds the decoded UTF-8 bytes, not the stored
        /// form. Changing its contents from outside alters the text returned by any entry not yet
        /// cached.
        /// </summary>
        internal static byte[] EncodedData;

        /// <summary>
        /// A null slot means "not decoded yet". It is sized 106, one slot per GetStringN method,
        /// indexed 0..105.
        /// </summary>
        internal static string[] CachedStrings;

        /// <summary>
        /// This turns one byte range into a string and stores it in its slot, so later calls skip
        /// decoding. The range must lie inside EncodedData, or GetString throws
        /// ArgumentOutOfRangeException and nothing is cached. Count is in bytes, not characters, so
        /// a multi-byte UTF-8 character yields fewer characters than count. If two threads miss the
        /// cache at once, each decodes the same range. The last one to store wins, and both return
        /// equal text.
        /// </summary>
        private static string Decode(int index, int offset, int count) {
            // Offset and count come straight from the calling method. The result depends on those
            // numbers matching the packed layout described on the class.
            string value = System.Text.Encoding.UTF8.GetString(EncodedData, offset, count);
            // The cache is filled before returning, so every call after the first returns this
            // same string instance.
            CachedStrings[index] = value;
            return value;
        }

        public static string GetString0() {
            // The ?? operator decodes only while the slot is null. Decode never stores null, so a
            // slot is decoded at most once unless it is cleared from outside.
            return CachedStrings[0] ?? Decode(0, 0, 5);
        }

        public static string GetString1() {
            return CachedStrings[1] ?? Decode(1, 5, 35);
        }

        public static string GetString2() {
            return CachedStrings[2] ?? Decode(2, 40, 66);
        }

        public static string GetString3() {
            return CachedStrings[3] ?? Decode(3, 106, 61);
        }

        public static string GetString4() {
            return CachedStrings[4] ?? Decode(4, 167, 34);
        }

        public static string GetString5() {
            return CachedStrings[5] ?? Decode(5, 201, 16);
        }

        public static string GetString6() {
            return CachedStrings[6] ?? Decode(6, 217, 31);
        }

        public static string GetString7() {
            return CachedStrings[7] ?? Decode(7, 248, 13);
        }

        public static string GetString8() {
            return CachedStrings[8] ?? Decode(8, 261, 3);
        }

        public static string GetString9() {
            return CachedStrings[9] ?? Decode(9, 264, 17);
        }

        public static string GetString10() {
            return CachedStrings[10] ?? Decode(10, 281, 11);
        }

        public static string GetString11() {
            return CachedStrings[11] ?? Decode(11, 292, 6);
        }

        public static string GetString12() {
            return CachedStrings[12] ?? Decode(12, 298, 7);
        }

        public static string GetString13() {
            return CachedStrings[13] ?? Decode(13, 305, 4);
        }

        public static string GetString14() {
            return CachedStrings[14] ?? Decode(14, 309, 4);
        }

        public static string GetString15() {
            return CachedStrings[15] ?? Decode(15, 313, 5);
        }

        public static string GetString16() {
            return CachedStrings[16] ?? Decode(16, 318, 13);
        }

        public static string GetString17() {
            return CachedStrings[17] ?? Decode(17, 331, 10);
        }

        public static string GetString18() {
            return CachedStrings[18] ?? Decode(18, 341, 6);
        }

        public static string GetString19() {
            return CachedStrings[19] ?? Decode(19, 347, 5);
        }

        public static string GetString20() {
            return CachedStrings[20] ?? Decode(20, 352, 8);
        }

        public static string GetString21() {
            return CachedStrings[21] ?? Decode(21, 360, 4);
        }

        public static string GetString22() {
            return CachedStrings[22] ?? Decode(22, 364, 4);
        }

        public static string GetString23() {
            return CachedStrings[23] ?? Decode(23, 368, 11);
        }

        public static string GetString24() {
            return CachedStrings[24] ?? Decode(24, 379, 15);
        }

        public static string GetString25() {
            return CachedStrings[25] ?? Decode(25, 394, 5);
        }

        public static string GetString26() {
            return CachedStrings[26] ?? Decode(26, 399, 9);
        }

        public static string GetString27() {
            // A two-byte entry. Very short entries such as this one and the one-byte entries at
            // 41, 42, 62, 93 and 97 still need their own slot, so the packing stays continuous.
            return CachedStrings[27] ?? Decode(27, 408, 2);
        }

        public static string GetString28() {
            return CachedStrings[28] ?? Decode(28, 410, 7);
        }

        public static string GetString29() {
            return CachedStrings[29] ?? Decode(29, 417, 10);
        }

        public static string GetString30() {
            return CachedStrings[30] ?? Decode(30, 427, 11);
        }

        public static string GetString31() {
            return CachedStrings[31] ?? Decode(31, 438, 4);
        }

        public static string GetString32() {
            return CachedStrings[32] ?? Decode(32, 442, 10);
        }

        public static string GetString33() {
            return CachedStrings[33] ?? Decode(33, 452, 2);
        }

        public static string GetString34() {
            return CachedStrings[34] ?? Decode(34, 454, 5);
        }

        public static string GetString35() {
            return CachedStrings[35] ?? Decode(35, 459, 3);
        }

        public static string GetString36() {
            // This is the longest entry, 101 bytes, covering bytes 462..562. The next entry starts
            // at 563.
            return CachedStrings[36] ?? Decode(36, 462, 101);
        }

        public static string GetString37() {
            return CachedStrings[37] ?? Decode(37, 563, 2);
        }

        public static string GetString38() {
            return CachedStrings[38] ?? Decode(38, 565, 13);
        }

        public static string GetString39() {
            return CachedStrings[39] ?? Decode(39, 578, 10);
        }

        public static string GetString40() {
            return CachedStrings[40] ?? Decode(40, 588, 5);
        }

        public static string GetString41() {
            // One-byte entries sit at 593 and 594. Entry 43 starts at 595 = 594 + 1.
            return CachedStrings[41] ?? Decode(41, 593, 1);
        }

        public static string GetString42() {
            return CachedStrings[42] ?? Decode(42, 594, 1);
        }

        public static string GetString43() {
            return CachedStrings[43] ?? Decode(43, 595, 7);
        }

        public static string GetString44() {
            return CachedStrings[44] ?? Decode(44, 602, 19);
        }

        public static string GetString45() {
            return CachedStrings[45] ?? Decode(45, 621, 5);
        }

        public static string GetString46() {
            return CachedStrings[46] ?? Decode(46, 626, 2);
        }

        public static string GetString47() {
            return CachedStrings[47] ?? Decode(47, 628, 35);
        }

        public static string GetString48() {
            return CachedStrings[48] ?? Decode(48, 663, 8);
        }

        public static string GetString49() {
            return CachedStrings[49] ?? Decode(49, 671, 34);
        }

        public static string GetString50() {
            return CachedStrings[50] ?? Decode(50, 705, 7);
        }

        public static string GetString51() {
            return CachedStrings[51] ?? Decode(51, 712, 36);
        }

        public static string GetString52() {
            return CachedStrings[52] ?? Decode(52, 748, 9);
        }

        public static string GetString53() {
            return CachedStrings[53] ?? Decode(53, 757, 38);
        }

        public static string GetString54() {
            return CachedStrings[54] ?? Decode(54, 795, 11);
        }

        public static string GetString55() {
            return CachedStrings[55] ?? Decode(55, 806, 38);
        }

        public static string GetString56() {
            return CachedStrings[56] ?? Decode(56, 844, 11);
        }

        public static string GetString57() {
            return CachedStrings[57] ?? Decode(57, 855, 35);
        }

        public static string GetString58() {
            return CachedStrings[58] ?? Decode(58, 890, 8);
        }

        public static string GetString59() {
            return CachedStrings[59] ?? Decode(59, 898, 5);
        }

        public static string GetString60() {
            return CachedStrings[60] ?? Decode(60, 903, 27);
        }

        public static string GetString61() {
            return CachedStrings[61] ?? Decode(61, 930, 9);
        }

        public static string GetString62() {
            return CachedStrings[62] ?? Decode(62, 939, 1);
        }

        public static string GetString63() {
            return CachedStrings[63] ?? Decode(63, 940, 10);
        }

        public static string GetString64() {
            return CachedStrings[64] ?? Decode(64, 950, 8);
        }

        public static string GetString65() {
            return CachedStrings[65] ?? Decode(65, 958, 21);
        }

        public static string GetString66() {
            return CachedStrings[66] ?? Decode(66, 979, 5);
        }

        public static string GetString67() {
            return CachedStrings[67] ?? Decode(67, 984, 17);
        }

        public static string GetString68() {
            return CachedStrings[68] ?? Decode(68, 1001, 43);
        }

        public static string GetString69() {
            return CachedStrings[69] ?? Decode(69, 1044, 4);
        }

        public static string GetString70() {
            return CachedStrings[70] ?? Decode(70, 1048, 6);
        }

        public static string GetString71() {
            return CachedStrings[71] ?? Decode(71, 1054, 7);
        }

        public static string GetString72() {
            return CachedStrings[72] ?? Decode(72, 1061, 8);
        }

        public static string GetString73() {
            return CachedStrings[73] ?? Decode(73, 1069, 7);
        }

        public static string GetString74() {
            return CachedStrings[74] ?? Decode(74, 1076, 8);
        }

        public static string GetString75() {
            return CachedStrings[75] ?? Decode(75, 1084, 9);
        }

        public static string GetString76() {
            return CachedStrings[76] ?? Decode(76, 1093, 28);
        }

        public static string GetString77() {
            return CachedStrings[77] ?? Decode(77, 1121, 12);
        }

        public static string GetString78() {
            return CachedStrings[78] ?? Decode(78, 1133, 10);
        }

        public static string GetString79() {
            return CachedStrings[79] ?? Decode(79, 1143, 10);
        }

        public static string GetString80() {
            return CachedStrings[80] ?? Decode(80, 1153, 8);
        }

        public static string GetString81() {
            return CachedStrings[81] ?? Decode(81, 1161, 10);
        }

        public static string GetString82() {
            return CachedStrings[82] ?? Decode(82, 1171, 12);
        }

        public static string GetString83() {
            return CachedStrings[83] ?? Decode(83, 1183, 22);
        }

        public static string GetString84() {
            return CachedStrings[84] ?? Decode(84, 1205, 24);
        }

        public static string GetString85() {
            return CachedStrings[85] ?? Decode(85, 1229, 24);
        }

        public static string GetString86() {
            return CachedStrings[86] ?? Decode(86, 1253, 28);
        }

        public static string GetString87() {
            return CachedStrings[87] ?? Decode(87, 1281, 5);
        }

        public static string GetString88() {
            return CachedStrings[88] ?? Decode(88, 1286, 13);
        }

        public static string GetString89() {
            return CachedStrings[89] ?? Decode(89, 1299, 36);
        }

        public static string GetString90() {
            return CachedStrings[90] ?? Decode(90, 1335, 27);
        }

        public static string GetString91() {
            return CachedStrings[91] ?? Decode(91, 1362, 17);
        }

        public static string GetString92() {
            return CachedStrings[92] ?? Decode(92, 1379, 8);
        }

        public static string GetString93() {
            return CachedStrings[93] ?? Decode(93, 1387, 1);
        }

        public static string GetString94() {
            return CachedStrings[94] ?? Decode(94, 1388, 18);
        }

        public static string GetString95() {
            return CachedStrings[95] ?? Decode(95, 1406, 4);
        }

        public static string GetString96() {
            return CachedStrings[96] ?? Decode(96, 1410, 14);
        }

        public static string GetString97() {
            // This one-byte entry at 1424 is followed directly by entry 98 at 1425.
            return CachedStrings[97] ?? Decode(97, 1424, 1);
        }

        public static string GetString98() {
            return CachedStrings[98] ?? Decode(98, 1425, 24);
        }

        public static string GetString99() {
            return CachedStrings[99] ?? Decode(99, 1449, 30);
        }

        public static string GetString100() {
            return CachedStrings[100] ?? Decode(100, 1479, 10);
        }

        public static string GetString101() {
            return CachedStrings[101] ?? Decode(101, 1489, 39);
        }

        public static string GetString102() {
            return CachedStrings[102] ?? Decode(102, 1528, 50);
        }

        public static string GetString103() {
            return CachedStrings[103] ?? Decode(103, 1578, 8);
        }

        public static string GetString104() {
            return CachedStrings[104] ?? Decode(104, 1586, 9);
        }

        public static string GetString105() {
            // This is the last entry. Its end, 1595 + 5 = 1600, marks where the used part of
            // EncodedData stops.
            return CachedStrings[105] ?? Decode(105, 1595, 5);
        }

        /// <summary>
        /// The static constructor runs once, before the first access to any static member. Decoding
        /// therefore finishes before any GetStringN can read EncodedData.
        /// </summary>
        static StringTable() {
            // The cache array is created here, before any lookup, because every GetStringN reads a
            // slot. Without it, the first call would throw NullReferenceException. Its length must
            // match the number of GetStringN methods.
            CachedStrings = new string[106];
            // Bytes are stored in a masked form. Each stored byte equals the real byte XOR its own
            // index XOR 170. For example, a real byte 0 at index 1 is stored as 0 ^ 1 ^ 170 = 171.
            // Because the mask depends on the position, moving, inserting or removing a byte
            // changes the mask for every later byte. Any edit must re-mask all bytes from that
            // point on.
            EncodedData = new byte[] {128, 133, 208, 196, 194, 236, 195, 216, 206, 199, 128, 207, 201, 211, 132, 196, 222, 223, 152, 205, 219, 220, 212, 211, 221, 223, 223, 214, 207, 151, 196, 212, 254, 227, 168, 174, 245, 191, 241, 170, 241, 230, 236, 228, 229, 243, 164, 199, 243, 245, 219, 246, 240, 235, 249, 243, 230, 179, 246, 227, 249, 250, 180, 225, 181, 143, 135, 138, 155, 130, 137, 131, 150, 195, 151, 137, 131, 149, 129, 197, 191, 151, 157, 148, 155, 145, 136, 169, 139, 131, 149, 209, 203, 215, 211, 161, 143, 136, 128, 135, 129, 131, 131, 138, 155, 228, 179, 164, 170, 162, 167, 177, 250, 149, 183, 173, 187, 172, 252, 187, 160, 188, 189, 241, 162, 136, 160, 167, 82, 95, 81, 89, 75, 92, 12, 90, 74, 70, 82, 68, 6, 99, 65, 86, 89, 73, 81, 73, 74, 86, 83, 83, 18, 14, 16, 22, 99, 122, 120, 101, 120, 100, 110, 96, 98, 106, 43, 72, 112, 113, 111, 115, 38, 112, 108, 108, 118, 126, 56, 117, 113, 126, 120, 116, 124, 116, 48, 92, 82, 80, 52, 115, 3, 7, 13, 73, 73, 20, 92, 16, 69, 46, 36, 38, 70, 51, 1, 6, 18, 21, 23, 21, 17, 24, 5, 93, 85, 84, 80, 24, 5, 87, 21, 25, 56, 46, 41, 45, 55, 111, 32, 34, 35, 39, 37, 37, 104, 103, 108, 41, 53, 58, 60, 60, 58, 101, 124, 122, 117, 127, 112, 34, 61, 62, 36, 37, 207, 207, 146, 137, 137, 136, 133, 131, 239, 231, 231, 129, 242, 194, 199, 205, 212, 212, 212, 214, 217, 198, 134, 157, 149, 148, 144, 231, 211, 197, 199, 220, 229, 229, 178, 169, 203, 238, 216, 244, 242, 230, 197, 224, 210, 230, 230, 233, 255, 213, 247, 247, 251, 209, 253, 240, 247, 222, 233, 196, 251, 251, 208, 250, 137, 158, 133, 140, 128, 155, 141, 153, 139, 140, 142, 183, 143, 148, 141, 135, 147, 151, 145, 141, 135, 175, 137, 159, 158, 154, 147, 176, 154, 158, 149, 134, 135, 178, 157, 164, 162, 138, 180, 185, 172, 162, 173, 164, 178, 190, 180, 160, 190, 190, 171, 186, 172, 182, 172, 169, 187, 188, 190, 133, 183, 176, 179, 176, 78, 125, 73, 69, 91, 74, 120, 84, 82, 70, 78, 78, 82, 66, 87, 126, 102, 79, 100, 87, 98, 77, 97, 22, 91, 87, 70, 84, 68, 68, 93, 90, 100, 88, 124, 108, 124, 106, 99, 121, 123, 115, 101, 102, 99, 105, 97, 119, 123, 119, 113, 99, 123, 108, 104, 111, 103, 118, 121, 98, 87, 117, 103, 97, 24, 10, 11, 29, 84, 85, 45, 29, 18, 15, 25, 53, 7, 0, 52, 23, 21, 29, 17, 21, 27, 49, 29, 16, 23, 73, 80, 10, 70, 10, 88, 85, 4, 42, 37, 44, 116, 111, 55, 124, 63, 111, 96, 8, 53, 6, 38, 54, 46, 41, 57, 58, 42, 101, 124, 38, 96, 46, 124, 113, 17, 50, 58, 48, 216, 202, 196, 192, 212, 202, 223, 151, 130, 216, 147, 220, 138, 135, 240, 196, 221, 220, 221, 221, 232, 222, 208, 200, 215, 240, 223, 196, 216, 195, 142, 149, 241, 191, 245, 165, 174, 206, 252, 253, 238, 234, 229, 242, 210, 232, 190, 165, 225, 174, 229, 181, 190, 218, 221, 206, 226, 246, 243, 248, 240, 254, 247, 230, 219, 219, 170, 128, 128, 172, 131, 131, 150, 134, 142, 149, 168, 136, 144, 128, 137, 128, 133, 169, 140, 144, 154, 148, 158, 150, 184, 144, 133, 180, 155, 152, 186, 164, 187, 160, 186, 170, 136, 164, 163, 164, 178, 160, 171, 161, 165, 169, 169, 190, 145, 189, 155, 158, 252, 142, 162, 182, 179, 184, 176, 190, 183, 166, 10, 26, 6, 25, 20, 21, 124, 95, 77, 69, 73, 77, 67, 29, 30, 72, 95, 79, 89, 77, 71, 79, 89, 80, 87, 71, 81, 69, 79, 71, 81, 112, 75, 43, 91, 121, 107, 108, 101, 107, 107, 96, 115, 33, 55, 41, 52, 63, 32, 75, 106, 118, 120, 118, 112, 120, 40, 41, 114, 118, 117, 120, 120, 122, 24, 9, 15, 10, 1, 3, 3, 31, 39, 34, 64, 50, 22, 2, 7, 12, 28, 18, 27, 10, 94, 78, 82, 77, 72, 73, 32, 3, 25, 17, 29, 25, 47, 113, 114, 47, 33, 33, 56, 46, 45, 47, 47, 51, 32, 40, 42, 49, 57, 52, 52, 54, 44, 26, 29, 125, 1, 35, 53, 50, 63, 49, 61, 54, 217, 139, 153, 135, 158, 149, 150, 253, 208, 204, 198, 200, 202, 194, 158, 159, 216, 212, 202, 221, 219, 205, 223, 210, 222, 220, 194, 211, 217, 197, 208, 208, 248, 232, 231, 229, 225, 253, 201, 204, 162, 208, 240, 228, 229, 238, 226, 236, 249, 232, 184, 168, 176, 175, 166, 167, 194, 225, 255, 247, 255, 251, 241, 175, 208, 137, 135, 155, 138, 138, 158, 154, 139, 135, 148, 137, 132, 136, 150, 129, 159, 137, 143, 144, 154, 139, 148, 184, 179, 211, 163, 129, 147, 148, 157, 147, 163, 168, 187, 233, 255, 225, 252, 247, 248, 147, 178, 174, 160, 174, 168, 160, 224, 225, 176, 176, 186, 186, 181, 190, 189, 189, 184, 184, 178, 178, 189, 182, 69, 69, 73, 69, 71, 78, 95, 126, 86, 70, 82, 68, 73, 83, 93, 85, 95, 125, 77, 85, 82, 110, 73, 92, 94, 90, 86, 88, 83, 83, 122, 84, 103, 110, 73, 121, 126, 99, 101, 104, 113, 87, 111, 33, 79, 116, 69, 103, 105, 111, 106, 120, 125, 107, 85, 110, 83, 112, 100, 120, 96, 114, 93, 102, 44, 2, 6, 8, 2, 60, 28, 8, 1, 10, 1, 13, 15, 29, 5, 17, 19, 20, 22, 48, 19, 30, 27, 24, 55, 50, 35, 25, 23, 7, 17, 38, 41, 57, 33, 57, 58, 111, 125, 99, 114, 6, 1, 97, 21, 55, 33, 38, 51, 61, 49, 58, 45, 127, 109, 115, 98, 105, 106, 1, 36, 56, 50, 60, 198, 206, 146, 147, 235, 238, 255, 197, 195, 211, 197, 242, 197, 213, 205, 213, 206, 233, 217, 206, 203, 209, 213, 201, 196, 210, 220, 196, 211, 196, 208, 208, 236, 234, 253, 229, 250, 244, 188, 240, 184, 185, 251, 176, 251, 252, 255, 254, 170, 230, 229, 228, 206, 237, 243, 237, 247, 225, 228, 232, 215, 227, 224, 231, 131, 137, 157, 157, 139, 170, 173, 205, 177, 147, 133, 130, 143, 129, 141, 134, 137, 219, 201, 215, 206, 197, 198, 169, 139, 131, 149, 162, 130, 133, 157, 155, 173, 143, 173, 175, 175, 186, 160, 185, 148, 162, 172, 180, 163, 139, 171, 178, 191, 169, 154, 182, 171, 177, 184, 136, 162, 163, 181, 163, 148, 184, 161, 187, 78, 98, 91, 122, 90, 78, 88, 68, 65, 106, 83, 115, 67, 70, 64, 106, 84, 87, 65, 105, 76, 80, 76, 88, 64, 71, 73, 122, 95, 89, 80, 112, 75, 43, 91, 121, 107, 108, 101, 107, 107, 96, 115, 33, 55, 41, 52, 63, 32, 78, 118, 112, 106, 90, 93, 61, 65, 99, 117, 114, 127, 113, 125, 118, 25, 75, 89, 71, 94, 85, 86, 59, 3, 15, 21, 4, 21, 34, 37, 69, 41, 11, 29, 26, 23, 25, 21, 30, 1, 83, 65, 95, 70, 77, 78, 51, 59, 5, 41, 36, 43, 10, 13, 109, 17, 51, 37, 34, 47, 33, 45, 38, 41, 123, 105, 119, 110, 101, 102, 26, 39, 58, 52, 1, 36, 50, 50, 60, 210, 228, 223, 199, 203, 221, 255, 217, 199, 209, 197, 206, 210, 222, 212, 192, 252, 202, 214, 252, 255, 159, 239, 205, 215, 208, 217, 215, 223, 212, 199, 149, 187, 165, 184, 179, 180, 223, 254, 226, 228, 234, 236, 228, 188, 189, 197, 245, 234, 247, 241, 252, 237, 203, 243, 230, 215, 210, 176, 194, 230, 242, 247, 252, 140, 130, 139, 154, 206, 222, 194, 221, 216, 217, 176, 147, 137, 129, 141, 137, 159, 134, 168, 139, 151, 146, 157, 143, 139, 160, 132, 148, 132, 146, 155, 129, 179, 187, 173, 185, 188, 160, 188, 168, 176, 183, 185, 253, 138, 168, 165, 161, 179, 181, 191, 249, 166, 178, 176, 253, 182, 178, 164, 176, 246, 240, 250, 251, 4, 12, 100, 70, 79, 75, 69, 67, 69, 3, 70, 72, 74, 66, 4, 2, 29, 110, 86, 88, 92, 83, 89, 29, 70, 92, 16, 93, 89, 86, 80, 21, 114, 102, 100, 41, 41, 116, 60, 112, 37, 91, 68, 110, 101, 114, 105, 96, 116, 111, 56, 112, 109, 63, 121, 112, 98, 103, 105, 63, 54, 81, 125, 121, 15, 75, 79, 18, 94, 18, 75, 56, 47, 47, 48, 19, 9, 1, 13, 9, 31, 84, 53, 61, 57, 81, 40, 24, 17, 27, 30, 30, 26, 24, 19, 12, 101, 30, 5, 5, 30, 61, 35, 43, 43, 47, 37, 50, 105, 104, 17, 8, 22, 11, 42, 54, 56, 54, 48, 56, 10, 23, 63, 50, 35, 58, 49, 59, 222, 139, 204, 198, 203, 220, 140, 195, 205, 215, 128, 194, 201, 201, 208, 196, 211, 213, 152, 216, 208, 198, 156, 237, 192, 220, 214, 216, 218, 210, 154, 149, 204, 226, 228, 236, 174, 168, 247, 189, 255, 164, 186, 161, 214, 233, 229, 232, 255, 182, 180, 185, 206, 233, 253, 241, 231, 246, 189, 231, 247, 251, 225, 240};
            // The loop rewrites the array in place, so it must run exactly once. Running it a
            // second time would reapply the mask and return the stored form again.
            for (int i = 0; i < EncodedData.Length; i++) {
                // The index i is an int, and XOR with it uses all of its bits. The cast to byte
                // keeps only the low 8 bits, so the mask repeats every 256 positions. For example,
                // index 257 masks the same way as index 1. XOR is its own inverse, which is why
                // applying the same mask restores the real bytes.
                EncodedData[i] = (byte)(EncodedData[i] ^ i ^ 170);
            }
        }
    }
}
