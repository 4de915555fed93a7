/*
 * Turns slices of one shared UTF-8 byte array into strings on demand, and keeps each result in a
 * parallel string array so that a slot is decoded at most once in single-threaded use. Every
 * public accessor holds a fixed triple of slot index, byte offset and byte length, and passes it
 * to Decode only while its slot is still null. Decode reads the bytes, stores the string in the
 * slot and returns it. Both arrays are shared static state and must hold arrays before the first
 * accessor runs. The slices lie end to end from byte 0 to byte 8603: each offset is the previous
 * offset plus the previous length.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace App.Text
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal partial class StringDecoder
	{
		/// <summary>
		/// Holds the raw UTF-8 bytes for every string, packed back to back with no separators or
		/// length prefixes, so slice boundaries exist only as the offset and length constants in
		/// the accessors. The last accessor reads 52 bytes at offset 8552, so the array needs at
		/// least 8604 bytes. A shorter array makes Decode throw for each slice that runs past its
		/// end. Giving any string a different byte length shifts every later offset, so all
		/// following accessors must be changed together.
		/// </summary>
		internal static byte[] EncodedData;
		/// <summary>
		/// Holds the cache slots, indexed by accessor number from 0 to 374, so the array needs at
		/// least 375 entries or an accessor throws IndexOutOfRangeException before decoding. A null
		/// slot means not yet decoded. Any non-null value is returned as it is, without being
		/// checked against EncodedData, so a slot already filled with some other string takes
		/// precedence over the bytes. If this field is null, each accessor throws
		/// NullReferenceException on its first read.
		/// </summary>
		internal static string[] CachedStrings;

		/// <summary>
		/// Decodes one slice and keeps the result. The index selects the cache slot, and the offset
		/// and length select the bytes in EncodedData. Nothing here checks that the index and the
		/// slice belong together; only the accessor constants keep that pairing. The length counts
		/// bytes, not characters, so a slice with multi-byte UTF-8 sequences yields a shorter
		/// string. For example, three bytes that form one character give a string of length 1.
		/// </summary>
		static string Decode(int index, int offset, int length)
		{
			// Encoding.UTF8.GetString throws ArgumentNullException when EncodedData is null, and
			// ArgumentOutOfRangeException when the offset plus the length passes the array end. In
			// both cases the slot stays null, so the next call decodes again. Malformed byte
			// sequences do not throw with this encoding instance; they come back as U+FFFD
			// replacement characters.
			string result = Encoding.UTF8.GetString(EncodedData, offset, length);
			// Writing the slot before returning is what lets later calls skip decoding through the
			// ?? in each accessor. There is no lock, so two threads that both see a null slot each
			// decode and store an equal string, and the last write stays. The callers may then
			// hold different string instances with the same content, so reference equality between
			// results is not guaranteed.
			CachedStrings[index] = result;
			// Returns the same instance that now sits in the cache, so the first caller and later
			// single-threaded callers share one object.
			return result;
		}

		/// <summary>
		/// Each accessor has this shape: it returns the cached slot when that is non-null, and
		/// otherwise calls Decode with its own index and slice. Slot 0 takes bytes 0 to 21, and the
		/// next accessor starts at 22 = 0 + 22, a pattern every following line keeps.
		/// </summary>
		public static string GetString0() => CachedStrings[0] ?? Decode(0, 0, 22);
		/// <summary>
		/// Worked trace: the first call finds CachedStrings[1] null, so Decode(1, 22, 7) reads
		/// bytes 22 to 28 and stores the result. A second call returns CachedStrings[1] directly
		/// without touching EncodedData. Slice 2 then begins at 29 = 22 + 7.
		/// </summary>
		public static string GetString1() => CachedStrings[1] ?? Decode(1, 22, 7);
		public static string GetString2() => CachedStrings[2] ?? Decode(2, 29, 7);
		/// <summary>
		/// The index and the method number match on every line, so GetStringN reads and fills slot
		/// N. If two accessors named the same index, whichever ran first would decide what both
		/// return, because the second would find the slot already filled.
		/// </summary>
		public static string GetString3() => CachedStrings[3] ?? Decode(3, 36, 28);
		public static string GetString4() => CachedStrings[4] ?? Decode(4, 64, 26);
		public static string GetString5() => CachedStrings[5] ?? Decode(5, 90, 36);
		public static string GetString6() => CachedStrings[6] ?? Decode(6, 126, 42);
		public static string GetString7() => CachedStrings[7] ?? Decode(7, 168, 9);
		public static string GetString8() => CachedStrings[8] ?? Decode(8, 177, 30);
		public static string GetString9() => CachedStrings[9] ?? Decode(9, 207, 12);
		public static string GetString10() => CachedStrings[10] ?? Decode(10, 219, 34);
		public static string GetString11() => CachedStrings[11] ?? Decode(11, 253, 16);
		public static string GetString12() => CachedStrings[12] ?? Decode(12, 269, 25);
		public static string GetString13() => CachedStrings[13] ?? Decode(13, 294, 22);
		public static string GetString14() => CachedStrings[14] ?? Decode(14, 316, 34);
		public static string GetString15() => CachedStrings[15] ?? Decode(15, 350, 39);
		public static string GetString16() => CachedStrings[16] ?? Decode(16, 389, 60);
		public static string GetString17() => CachedStrings[17] ?? Decode(17, 449, 60);
		public static string GetString18() => CachedStrings[18] ?? Decode(18, 509, 17);
		public static string GetString19() => CachedStrings[19] ?? Decode(19, 526, 19);
		public static string GetString20() => CachedStrings[20] ?? Decode(20, 545, 23);
		public static string GetString21() => CachedStrings[21] ?? Decode(21, 568, 24);
		/// <summary>
		/// This slice and the one below are each two bytes, at 1160 and 1162. They are separate
		/// slots decoded from their own bytes, so they stay independent even if their contents
		/// happen to match.
		/// </summary>
		public static string GetString22() => CachedStrings[22] ?? Decode(22, 592, 17);
		public static string GetString23() => CachedStrings[23] ?? Decode(23, 609, 28);
		public static string GetString24() => CachedStrings[24] ?? Decode(24, 637, 21);
		public static string GetString25() => CachedStrings[25] ?? Decode(25, 658, 55);
		public static string GetString26() => CachedStrings[26] ?? Decode(26, 713, 47);
		/// <summary>
		/// A length of 0 makes GetString return an empty string, which is not null, so the slot is
		/// filled on the first call and later calls return it from the cache. Because this slice
		/// has no bytes, the next accessor starts at the same offset, 760.
		/// </summary>
		public static string GetString27() => CachedStrings[27] ?? Decode(27, 760, 0);
		/// <summary>
		/// Shares offset 760 with the accessor above only because that slice is zero bytes long.
		/// The slices do not overlap: this one covers bytes 760 to 773, and the next starts at 774
		/// = 760 + 14.
		/// </summary>
		public static string GetString28() => CachedStrings[28] ?? Decode(28, 760, 14);
		public static string GetString29() => CachedStrings[29] ?? Decode(29, 774, 8);
		public static string GetString30() => CachedStrings[30] ?? Decode(30, 782, 31);
		public static string GetString31() => CachedStrings[31] ?? Decode(31, 813, 39);
		public static string GetString32() => CachedStrings[32] ?? Decode(32, 852, 14);
		public static string GetString33() => CachedStrings[33] ?? Decode(33, 866, 12);
		public static string GetString34() => CachedStrings[34] ?? Decode(34, 878, 12);
		public static string GetString35() => CachedStrings[35] ?? Decode(35, 890, 13);
		public static string GetString36() => CachedStrings[36] ?? Decode(36, 903, 16);
		public static string GetString37() => CachedStrings[37] ?? Decode(37, 919, 18);
		public static string GetString38() => CachedStrings[38] ?? Decode(38, 937, 56);
		public static string GetString39() => CachedStrings[39] ?? Decode(39, 993, 9);
		public static string GetString40() => CachedStrings[40] ?? Decode(40, 1002, 120);
		public static string GetString41() => CachedStrings[41] ?? Decode(41, 1122, 38);
		public static string GetString42() => CachedStrings[42] ?? Decode(42, 1160, 2);
		public static string GetString43() => CachedStrings[43] ?? Decode(43, 1162, 2);
		public static string GetString44() => CachedStrings[44] ?? Decode(44, 1164, 94);
		public static string GetString45() => CachedStrings[45] ?? Decode(45, 1258, 69);
		/// <summary>
		/// The largest slice in the table, 190 bytes from 2027 to 2216. Its decoded string has
		/// fewer than 190 characters if any of its byte sequences are multi-byte.
		/// </summary>
		public static string GetString46() => CachedStrings[46] ?? Decode(46, 1327, 18);
		public static string GetString47() => CachedStrings[47] ?? Decode(47, 1345, 42);
		public static string GetString48() => CachedStrings[48] ?? Decode(48, 1387, 121);
		public static string GetString49() => CachedStrings[49] ?? Decode(49, 1508, 41);
		public static string GetString50() => CachedStrings[50] ?? Decode(50, 1549, 15);
		/// <summary>
		/// A one-byte slice decodes to a single character only when that byte is below 0x80. A lone
		/// byte from 0x80 upward is an incomplete UTF-8 sequence and comes back as U+FFFD.
		/// </summary>
		public static string GetString51() => CachedStrings[51] ?? Decode(51, 1564, 103);
		public static string GetString52() => CachedStrings[52] ?? Decode(52, 1667, 29);
		public static string GetString53() => CachedStrings[53] ?? Decode(53, 1696, 28);
		public static string GetString54() => CachedStrings[54] ?? Decode(54, 1724, 12);
		public static string GetString55() => CachedStrings[55] ?? Decode(55, 1736, 35);
		public static string GetString56() => CachedStrings[56] ?? Decode(56, 1771, 4);
		public static string GetString57() => CachedStrings[57] ?? Decode(57, 1775, 5);
		public static string GetString58() => CachedStrings[58] ?? Decode(58, 1780, 5);
		public static string GetString59() => CachedStrings[59] ?? Decode(59, 1785, 4);
		public static string GetString60() => CachedStrings[60] ?? Decode(60, 1789, 5);
		public static string GetString61() => CachedStrings[61] ?? Decode(61, 1794, 78);
		public static string GetString62() => CachedStrings[62] ?? Decode(62, 1872, 18);
		public static string GetString63() => CachedStrings[63] ?? Decode(63, 1890, 57);
		public static string GetString64() => CachedStrings[64] ?? Decode(64, 1947, 49);
		public static string GetString65() => CachedStrings[65] ?? Decode(65, 1996, 31);
		public static string GetString66() => CachedStrings[66] ?? Decode(66, 2027, 190);
		public static string GetString67() => CachedStrings[67] ?? Decode(67, 2217, 6);
		public static string GetString68() => CachedStrings[68] ?? Decode(68, 2223, 9);
		public static string GetString69() => CachedStrings[69] ?? Decode(69, 2232, 12);
		public static string GetString70() => CachedStrings[70] ?? Decode(70, 2244, 41);
		/// <summary>
		/// The short slices here are still contiguous: 2285 + 1 = 2286, 2286 + 1 = 2287 and 2287 +
		/// 20 = 2307. Changing one length in this run requires moving every offset after it.
		/// </summary>
		public static string GetString71() => CachedStrings[71] ?? Decode(71, 2285, 1);
		public static string GetString72() => CachedStrings[72] ?? Decode(72, 2286, 1);
		public static string GetString73() => CachedStrings[73] ?? Decode(73, 2287, 20);
		public static string GetString74() => CachedStrings[74] ?? Decode(74, 2307, 3);
		public static string GetString75() => CachedStrings[75] ?? Decode(75, 2310, 1);
		public static string GetString76() => CachedStrings[76] ?? Decode(76, 2311, 3);
		public static string GetString77() => CachedStrings[77] ?? Decode(77, 2314, 2);
		public static string GetString78() => CachedStrings[78] ?? Decode(78, 2316, 3);
		public static string GetString79() => CachedStrings[79] ?? Decode(79, 2319, 3);
		public static string GetString80() => CachedStrings[80] ?? Decode(80, 2322, 1);
		public static string GetString81() => CachedStrings[81] ?? Decode(81, 2323, 1);
		public static string GetString82() => CachedStrings[82] ?? Decode(82, 2324, 1);
		public static string GetString83() => CachedStrings[83] ?? Decode(83, 2325, 2);
		public static string GetString84() => CachedStrings[84] ?? Decode(84, 2327, 6);
		public static string GetString85() => CachedStrings[85] ?? Decode(85, 2333, 4);
		public static string GetString86() => CachedStrings[86] ?? Decode(86, 2337, 8);
		public static string GetString87() => CachedStrings[87] ?? Decode(87, 2345, 3);
		public static string GetString88() => CachedStrings[88] ?? Decode(88, 2348, 4);
		public static string GetString89() => CachedStrings[89] ?? Decode(89, 2352, 3);
		public static string GetString90() => CachedStrings[90] ?? Decode(90, 2355, 8);
		public static string GetString91() => CachedStrings[91] ?? Decode(91, 2363, 11);
		public static string GetString92() => CachedStrings[92] ?? Decode(92, 2374, 15);
		public static string GetString93() => CachedStrings[93] ?? Decode(93, 2389, 7);
		public static string GetString94() => CachedStrings[94] ?? Decode(94, 2396, 8);
		/// <summary>
		/// Reads 58 bytes from 2404 to 2461, and the next slice starts at 2462 = 2404 + 58.
		/// Decoding happens only on the first call that finds slot 95 null, so the cost of a longer
		/// slice is paid once.
		/// </summary>
		public static string GetString95() => CachedStrings[95] ?? Decode(95, 2404, 58);
		public static string GetString96() => CachedStrings[96] ?? Decode(96, 2462, 11);
		public static string GetString97() => CachedStrings[97] ?? Decode(97, 2473, 7);
		public static string GetString98() => CachedStrings[98] ?? Decode(98, 2480, 8);
		public static string GetString99() => CachedStrings[99] ?? Decode(99, 2488, 34);
		public static string GetString100() => CachedStrings[100] ?? Decode(100, 2522, 33);
		public static string GetString101() => CachedStrings[101] ?? Decode(101, 2555, 61);
		public static string GetString102() => CachedStrings[102] ?? Decode(102, 2616, 4);
		public static string GetString103() => CachedStrings[103] ?? Decode(103, 2620, 9);
		public static string GetString104() => CachedStrings[104] ?? Decode(104, 2629, 39);
		public static string GetString105() => CachedStrings[105] ?? Decode(105, 2668, 13);
		public static string GetString106() => CachedStrings[106] ?? Decode(106, 2681, 26);
		public static string GetString107() => CachedStrings[107] ?? Decode(107, 2707, 26);
		public static string GetString108() => CachedStrings[108] ?? Decode(108, 2733, 1);
		public static string GetString109() => CachedStrings[109] ?? Decode(109, 2734, 8);
		public static string GetString110() => CachedStrings[110] ?? Decode(110, 2742, 16);
		public static string GetString111() => CachedStrings[111] ?? Decode(111, 2758, 12);
		public static string GetString112() => CachedStrings[112] ?? Decode(112, 2770, 2);
		public static string GetString113() => CachedStrings[113] ?? Decode(113, 2772, 3);
		public static string GetString114() => CachedStrings[114] ?? Decode(114, 2775, 19);
		public static string GetString115() => CachedStrings[115] ?? Decode(115, 2794, 15);
		public static string GetString116() => CachedStrings[116] ?? Decode(116, 2809, 4);
		public static string GetString117() => CachedStrings[117] ?? Decode(117, 2813, 4);
		public static string GetString118() => CachedStrings[118] ?? Decode(118, 2817, 4);
		public static string GetString119() => CachedStrings[119] ?? Decode(119, 2821, 9);
		public static string GetString120() => CachedStrings[120] ?? Decode(120, 2830, 16);
		public static string GetString121() => CachedStrings[121] ?? Decode(121, 2846, 4);
		public static string GetString122() => CachedStrings[122] ?? Decode(122, 2850, 8);
		public static string GetString123() => CachedStrings[123] ?? Decode(123, 2858, 6);
		public static string GetString124() => CachedStrings[124] ?? Decode(124, 2864, 6);
		public static string GetString125() => CachedStrings[125] ?? Decode(125, 2870, 4);
		public static string GetString126() => CachedStrings[126] ?? Decode(126, 2874, 3);
		public static string GetString127() => CachedStrings[127] ?? Decode(127, 2877, 7);
		public static string GetString128() => CachedStrings[128] ?? Decode(128, 2884, 12);
		public static string GetString129() => CachedStrings[129] ?? Decode(129, 2896, 9);
		public static string GetString130() => CachedStrings[130] ?? Decode(130, 2905, 13);
		public static string GetString131() => CachedStrings[131] ?? Decode(131, 2918, 15);
		public static string GetString132() => CachedStrings[132] ?? Decode(132, 2933, 20);
		public static string GetString133() => CachedStrings[133] ?? Decode(133, 2953, 3);
		public static string GetString134() => CachedStrings[134] ?? Decode(134, 2956, 1);
		public static string GetString135() => CachedStrings[135] ?? Decode(135, 2957, 7);
		public static string GetString136() => CachedStrings[136] ?? Decode(136, 2964, 8);
		public static string GetString137() => CachedStrings[137] ?? Decode(137, 2972, 2);
		public static string GetString138() => CachedStrings[138] ?? Decode(138, 2974, 7);
		public static string GetString139() => CachedStrings[139] ?? Decode(139, 2981, 4);
		public static string GetString140() => CachedStrings[140] ?? Decode(140, 2985, 5);
		public static string GetString141() => CachedStrings[141] ?? Decode(141, 2990, 8);
		public static string GetString142() => CachedStrings[142] ?? Decode(142, 2998, 13);
		public static string GetString143() => CachedStrings[143] ?? Decode(143, 3011, 10);
		public static string GetString144() => CachedStrings[144] ?? Decode(144, 3021, 50);
		public static string GetString145() => CachedStrings[145] ?? Decode(145, 3071, 8);
		public static string GetString146() => CachedStrings[146] ?? Decode(146, 3079, 72);
		public static string GetString147() => CachedStrings[147] ?? Decode(147, 3151, 9);
		public static string GetString148() => CachedStrings[148] ?? Decode(148, 3160, 15);
		public static string GetString149() => CachedStrings[149] ?? Decode(149, 3175, 17);
		public static string GetString150() => CachedStrings[150] ?? Decode(150, 3192, 9);
		public static string GetString151() => CachedStrings[151] ?? Decode(151, 3201, 47);
		public static string GetString152() => CachedStrings[152] ?? Decode(152, 3248, 8);
		public static string GetString153() => CachedStrings[153] ?? Decode(153, 3256, 38);
		public static string GetString154() => CachedStrings[154] ?? Decode(154, 3294, 43);
		public static string GetString155() => CachedStrings[155] ?? Decode(155, 3337, 38);
		public static string GetString156() => CachedStrings[156] ?? Decode(156, 3375, 14);
		public static string GetString157() => CachedStrings[157] ?? Decode(157, 3389, 16);
		public static string GetString158() => CachedStrings[158] ?? Decode(158, 3405, 16);
		public static string GetString159() => CachedStrings[159] ?? Decode(159, 3421, 37);
		public static string GetString160() => CachedStrings[160] ?? Decode(160, 3458, 46);
		/// <summary>
		/// Slots 161 and 162 each read one byte, at 3504 and 3505, and the slice after them starts
		/// at 3506. Each slot caches its own result even when the two strings are equal.
		/// </summary>
		public static string GetString161() => CachedStrings[161] ?? Decode(161, 3504, 1);
		public static string GetString162() => CachedStrings[162] ?? Decode(162, 3505, 1);
		public static string GetString163() => CachedStrings[163] ?? Decode(163, 3506, 19);
		public static string GetString164() => CachedStrings[164] ?? Decode(164, 3525, 11);
		public static string GetString165() => CachedStrings[165] ?? Decode(165, 3536, 14);
		public static string GetString166() => CachedStrings[166] ?? Decode(166, 3550, 60);
		public static string GetString167() => CachedStrings[167] ?? Decode(167, 3610, 13);
		/// <summary>
		/// Reads 127 bytes from 3623. The next offset, 3750 = 3623 + 127, shows the end-to-end
		/// layout still holds through the longer entries.
		/// </summary>
		public static string GetString168() => CachedStrings[168] ?? Decode(168, 3623, 127);
		public static string GetString169() => CachedStrings[169] ?? Decode(169, 3750, 6);
		public static string GetString170() => CachedStrings[170] ?? Decode(170, 3756, 4);
		public static string GetString171() => CachedStrings[171] ?? Decode(171, 3760, 5);
		public static string GetString172() => CachedStrings[172] ?? Decode(172, 3765, 49);
		public static string GetString173() => CachedStrings[173] ?? Decode(173, 3814, 9);
		public static string GetString174() => CachedStrings[174] ?? Decode(174, 3823, 59);
		public static string GetString175() => CachedStrings[175] ?? Decode(175, 3882, 35);
		public static string GetString176() => CachedStrings[176] ?? Decode(176, 3917, 4);
		public static string GetString177() => CachedStrings[177] ?? Decode(177, 3921, 32);
		public static string GetString178() => CachedStrings[178] ?? Decode(178, 3953, 55);
		/// <summary>
		/// Reads 119 bytes from 4008 to 4126, and the next slice starts at 4127 = 4008 + 119. A
		/// byte array that ends partway through this range makes Decode throw
		/// ArgumentOutOfRangeException for this slot and for every slot after it.
		/// </summary>
		public static string GetString179() => CachedStrings[179] ?? Decode(179, 4008, 119);
		public static string GetString180() => CachedStrings[180] ?? Decode(180, 4127, 43);
		public static string GetString181() => CachedStrings[181] ?? Decode(181, 4170, 110);
		public static string GetString182() => CachedStrings[182] ?? Decode(182, 4280, 64);
		public static string GetString183() => CachedStrings[183] ?? Decode(183, 4344, 29);
		public static string GetString184() => CachedStrings[184] ?? Decode(184, 4373, 32);
		public static string GetString185() => CachedStrings[185] ?? Decode(185, 4405, 22);
		public static string GetString186() => CachedStrings[186] ?? Decode(186, 4427, 50);
		public static string GetString187() => CachedStrings[187] ?? Decode(187, 4477, 32);
		public static string GetString188() => CachedStrings[188] ?? Decode(188, 4509, 39);
		/// <summary>
		/// Reads 131 bytes from 4548 to 4678, followed by 4679 = 4548 + 131. This is the longest
		/// slice after index 66; its bytes are read only while slot 189 is null.
		/// </summary>
		public static string GetString189() => CachedStrings[189] ?? Decode(189, 4548, 131);
		public static string GetString190() => CachedStrings[190] ?? Decode(190, 4679, 40);
		public static string GetString191() => CachedStrings[191] ?? Decode(191, 4719, 7);
		public static string GetString192() => CachedStrings[192] ?? Decode(192, 4726, 13);
		public static string GetString193() => CachedStrings[193] ?? Decode(193, 4739, 11);
		public static string GetString194() => CachedStrings[194] ?? Decode(194, 4750, 9);
		public static string GetString195() => CachedStrings[195] ?? Decode(195, 4759, 14);
		public static string GetString196() => CachedStrings[196] ?? Decode(196, 4773, 80);
		public static string GetString197() => CachedStrings[197] ?? Decode(197, 4853, 33);
		public static string GetString198() => CachedStrings[198] ?? Decode(198, 4886, 28);
		public static string GetString199() => CachedStrings[199] ?? Decode(199, 4914, 34);
		public static string GetString200() => CachedStrings[200] ?? Decode(200, 4948, 85);
		public static string GetString201() => CachedStrings[201] ?? Decode(201, 5033, 89);
		public static string GetString202() => CachedStrings[202] ?? Decode(202, 5122, 63);
		public static string GetString203() => CachedStrings[203] ?? Decode(203, 5185, 47);
		public static string GetString204() => CachedStrings[204] ?? Decode(204, 5232, 26);
		public static string GetString205() => CachedStrings[205] ?? Decode(205, 5258, 25);
		public static string GetString206() => CachedStrings[206] ?? Decode(206, 5283, 42);
		/// <summary>
		/// Reads 97 bytes from 5325, and the next slice starts at 5422 = 5325 + 97. The string is
		/// decoded from EncodedData as it stands at the time of the first call, and later changes
		/// to those bytes do not reach a slot that is already filled.
		/// </summary>
		public static string GetString207() => CachedStrings[207] ?? Decode(207, 5325, 97);
		public static string GetString208() => CachedStrings[208] ?? Decode(208, 5422, 27);
		public static string GetString209() => CachedStrings[209] ?? Decode(209, 5449, 26);
		public static string GetString210() => CachedStrings[210] ?? Decode(210, 5475, 49);
		public static string GetString211() => CachedStrings[211] ?? Decode(211, 5524, 43);
		public static string GetString212() => CachedStrings[212] ?? Decode(212, 5567, 25);
		public static string GetString213() => CachedStrings[213] ?? Decode(213, 5592, 40);
		public static string GetString214() => CachedStrings[214] ?? Decode(214, 5632, 13);
		public static string GetString215() => CachedStrings[215] ?? Decode(215, 5645, 42);
		public static string GetString216() => CachedStrings[216] ?? Decode(216, 5687, 29);
		public static string GetString217() => CachedStrings[217] ?? Decode(217, 5716, 8);
		public static string GetString218() => CachedStrings[218] ?? Decode(218, 5724, 9);
		public static string GetString219() => CachedStrings[219] ?? Decode(219, 5733, 11);
		public static string GetString220() => CachedStrings[220] ?? Decode(220, 5744, 14);
		public static string GetString221() => CachedStrings[221] ?? Decode(221, 5758, 22);
		public static string GetString222() => CachedStrings[222] ?? Decode(222, 5780, 11);
		public static string GetString223() => CachedStrings[223] ?? Decode(223, 5791, 14);
		public static string GetString224() => CachedStrings[224] ?? Decode(224, 5805, 21);
		public static string GetString225() => CachedStrings[225] ?? Decode(225, 5826, 14);
		public static string GetString226() => CachedStrings[226] ?? Decode(226, 5840, 16);
		public static string GetString227() => CachedStrings[227] ?? Decode(227, 5856, 9);
		public static string GetString228() => CachedStrings[228] ?? Decode(228, 5865, 18);
		public static string GetString229() => CachedStrings[229] ?? Decode(229, 5883, 13);
		public static string GetString230() => CachedStrings[230] ?? Decode(230, 5896, 16);
		public static string GetString231() => CachedStrings[231] ?? Decode(231, 5912, 18);
		public static string GetString232() => CachedStrings[232] ?? Decode(232, 5930, 17);
		public static string GetString233() => CachedStrings[233] ?? Decode(233, 5947, 17);
		public static string GetString234() => CachedStrings[234] ?? Decode(234, 5964, 15);
		public static string GetString235() => CachedStrings[235] ?? Decode(235, 5979, 11);
		public static string GetString236() => CachedStrings[236] ?? Decode(236, 5990, 13);
		public static string GetString237() => CachedStrings[237] ?? Decode(237, 6003, 13);
		public static string GetString238() => CachedStrings[238] ?? Decode(238, 6016, 6);
		public static string GetString239() => CachedStrings[239] ?? Decode(239, 6022, 12);
		public static string GetString240() => CachedStrings[240] ?? Decode(240, 6034, 10);
		public static string GetString241() => CachedStrings[241] ?? Decode(241, 6044, 13);
		public static string GetString242() => CachedStrings[242] ?? Decode(242, 6057, 8);
		public static string GetString243() => CachedStrings[243] ?? Decode(243, 6065, 15);
		public static string GetString244() => CachedStrings[244] ?? Decode(244, 6080, 14);
		public static string GetString245() => CachedStrings[245] ?? Decode(245, 6094, 17);
		public static string GetString246() => CachedStrings[246] ?? Decode(246, 6111, 8);
		public static string GetString247() => CachedStrings[247] ?? Decode(247, 6119, 7);
		public static string GetString248() => CachedStrings[248] ?? Decode(248, 6126, 10);
		/// <summary>
		/// Slices 269, 271, 273, 275 and 277 are each 38 bytes long and alternate with shorter
		/// ones: 6368 + 38 = 6406, 6406 + 7 = 6413 and 6413 + 38 = 6451. Equal lengths say nothing
		/// about equal content; each slot decodes its own bytes.
		/// </summary>
		public static string GetString249() => CachedStrings[249] ?? Decode(249, 6136, 7);
		public static string GetString250() => CachedStrings[250] ?? Decode(250, 6143, 10);
		public static string GetString251() => CachedStrings[251] ?? Decode(251, 6153, 15);
		public static string GetString252() => CachedStrings[252] ?? Decode(252, 6168, 13);
		public static string GetString253() => CachedStrings[253] ?? Decode(253, 6181, 11);
		public static string GetString254() => CachedStrings[254] ?? Decode(254, 6192, 10);
		public static string GetString255() => CachedStrings[255] ?? Decode(255, 6202, 10);
		public static string GetString256() => CachedStrings[256] ?? Decode(256, 6212, 7);
		public static string GetString257() => CachedStrings[257] ?? Decode(257, 6219, 14);
		public static string GetString258() => CachedStrings[258] ?? Decode(258, 6233, 14);
		public static string GetString259() => CachedStrings[259] ?? Decode(259, 6247, 5);
		public static string GetString260() => CachedStrings[260] ?? Decode(260, 6252, 11);
		public static string GetString261() => CachedStrings[261] ?? Decode(261, 6263, 47);
		public static string GetString262() => CachedStrings[262] ?? Decode(262, 6310, 7);
		public static string GetString263() => CachedStrings[263] ?? Decode(263, 6317, 1);
		public static string GetString264() => CachedStrings[264] ?? Decode(264, 6318, 9);
		public static string GetString265() => CachedStrings[265] ?? Decode(265, 6327, 11);
		public static string GetString266() => CachedStrings[266] ?? Decode(266, 6338, 9);
		public static string GetString267() => CachedStrings[267] ?? Decode(267, 6347, 8);
		public static string GetString268() => CachedStrings[268] ?? Decode(268, 6355, 13);
		public static string GetString269() => CachedStrings[269] ?? Decode(269, 6368, 38);
		public static string GetString270() => CachedStrings[270] ?? Decode(270, 6406, 7);
		public static string GetString271() => CachedStrings[271] ?? Decode(271, 6413, 38);
		public static string GetString272() => CachedStrings[272] ?? Decode(272, 6451, 6);
		public static string GetString273() => CachedStrings[273] ?? Decode(273, 6457, 38);
		public static string GetString274() => CachedStrings[274] ?? Decode(274, 6495, 4);
		public static string GetString275() => CachedStrings[275] ?? Decode(275, 6499, 38);
		public static string GetString276() => CachedStrings[276] ?? Decode(276, 6537, 7);
		public static string GetString277() => CachedStrings[277] ?? Decode(277, 6544, 38);
		public static string GetString278() => CachedStrings[278] ?? Decode(278, 6582, 16);
		public static string GetString279() => CachedStrings[279] ?? Decode(279, 6598, 4);
		/// <summary>
		/// Reads 72 bytes from 6602 to 6673, and the next slice starts at 6674. Only the returned
		/// string is cached, not the offset or length, so changing the constants here has no effect
		/// on a slot already decoded in the running process.
		/// </summary>
		public static string GetString280() => CachedStrings[280] ?? Decode(280, 6602, 72);
		public static string GetString281() => CachedStrings[281] ?? Decode(281, 6674, 17);
		public static string GetString282() => CachedStrings[282] ?? Decode(282, 6691, 12);
		public static string GetString283() => CachedStrings[283] ?? Decode(283, 6703, 7);
		public static string GetString284() => CachedStrings[284] ?? Decode(284, 6710, 5);
		public static string GetString285() => CachedStrings[285] ?? Decode(285, 6715, 11);
		public static string GetString286() => CachedStrings[286] ?? Decode(286, 6726, 4);
		public static string GetString287() => CachedStrings[287] ?? Decode(287, 6730, 16);
		public static string GetString288() => CachedStrings[288] ?? Decode(288, 6746, 10);
		public static string GetString289() => CachedStrings[289] ?? Decode(289, 6756, 4);
		public static string GetString290() => CachedStrings[290] ?? Decode(290, 6760, 16);
		public static string GetString291() => CachedStrings[291] ?? Decode(291, 6776, 11);
		public static string GetString292() => CachedStrings[292] ?? Decode(292, 6787, 27);
		public static string GetString293() => CachedStrings[293] ?? Decode(293, 6814, 5);
		public static string GetString294() => CachedStrings[294] ?? Decode(294, 6819, 2);
		public static string GetString295() => CachedStrings[295] ?? Decode(295, 6821, 12);
		public static string GetString296() => CachedStrings[296] ?? Decode(296, 6833, 6);
		public static string GetString297() => CachedStrings[297] ?? Decode(297, 6839, 7);
		public static string GetString298() => CachedStrings[298] ?? Decode(298, 6846, 10);
		public static string GetString299() => CachedStrings[299] ?? Decode(299, 6856, 23);
		public static string GetString300() => CachedStrings[300] ?? Decode(300, 6879, 11);
		public static string GetString301() => CachedStrings[301] ?? Decode(301, 6890, 20);
		public static string GetString302() => CachedStrings[302] ?? Decode(302, 6910, 12);
		public static string GetString303() => CachedStrings[303] ?? Decode(303, 6922, 21);
		public static string GetString304() => CachedStrings[304] ?? Decode(304, 6943, 22);
		public static string GetString305() => CachedStrings[305] ?? Decode(305, 6965, 34);
		public static string GetString306() => CachedStrings[306] ?? Decode(306, 6999, 33);
		public static string GetString307() => CachedStrings[307] ?? Decode(307, 7032, 6);
		public static string GetString308() => CachedStrings[308] ?? Decode(308, 7038, 19);
		public static string GetString309() => CachedStrings[309] ?? Decode(309, 7057, 22);
		public static string GetString310() => CachedStrings[310] ?? Decode(310, 7079, 13);
		public static string GetString311() => CachedStrings[311] ?? Decode(311, 7092, 10);
		public static string GetString312() => CachedStrings[312] ?? Decode(312, 7102, 14);
		public static string GetString313() => CachedStrings[313] ?? Decode(313, 7116, 10);
		public static string GetString314() => CachedStrings[314] ?? Decode(314, 7126, 12);
		public static string GetString315() => CachedStrings[315] ?? Decode(315, 7138, 5);
		public static string GetString316() => CachedStrings[316] ?? Decode(316, 7143, 10);
		/// <summary>
		/// Reads a single byte at 7153, and the next slice starts at 7154 = 7153 + 1. As with other
		/// one-byte slices, the result is one character, which is U+FFFD when the byte is 0x80 or
		/// above.
		/// </summary>
		public static string GetString317() => CachedStrings[317] ?? Decode(317, 7153, 1);
		public static string GetString318() => CachedStrings[318] ?? Decode(318, 7154, 16);
		public static string GetString319() => CachedStrings[319] ?? Decode(319, 7170, 16);
		public static string GetString320() => CachedStrings[320] ?? Decode(320, 7186, 7);
		public static string GetString321() => CachedStrings[321] ?? Decode(321, 7193, 7);
		public static string GetString322() => CachedStrings[322] ?? Decode(322, 7200, 5);
		public static string GetString323() => CachedStrings[323] ?? Decode(323, 7205, 1);
		public static string GetString324() => CachedStrings[324] ?? Decode(324, 7206, 15);
		public static string GetString325() => CachedStrings[325] ?? Decode(325, 7221, 14);
		public static string GetString326() => CachedStrings[326] ?? Decode(326, 7235, 27);
		public static string GetString327() => CachedStrings[327] ?? Decode(327, 7262, 26);
		public static string GetString328() => CachedStrings[328] ?? Decode(328, 7288, 20);
		public static string GetString329() => CachedStrings[329] ?? Decode(329, 7308, 9);
		/// <summary>
		/// Seven longer slices run back to back here, of 71, 34, 77, 73, 77, 77 and 80 bytes. Their
		/// lengths sum to 489, and 7522 + 489 = 8011, which is where the next accessor starts.
		/// </summary>
		public static string GetString330() => CachedStrings[330] ?? Decode(330, 7317, 13);
		public static string GetString331() => CachedStrings[331] ?? Decode(331, 7330, 10);
		public static string GetString332() => CachedStrings[332] ?? Decode(332, 7340, 12);
		public static string GetString333() => CachedStrings[333] ?? Decode(333, 7352, 10);
		public static string GetString334() => CachedStrings[334] ?? Decode(334, 7362, 6);
		public static string GetString335() => CachedStrings[335] ?? Decode(335, 7368, 6);
		public static string GetString336() => CachedStrings[336] ?? Decode(336, 7374, 27);
		public static string GetString337() => CachedStrings[337] ?? Decode(337, 7401, 26);
		public static string GetString338() => CachedStrings[338] ?? Decode(338, 7427, 16);
		public static string GetString339() => CachedStrings[339] ?? Decode(339, 7443, 18);
		public static string GetString340() => CachedStrings[340] ?? Decode(340, 7461, 11);
		public static string GetString341() => CachedStrings[341] ?? Decode(341, 7472, 1);
		public static string GetString342() => CachedStrings[342] ?? Decode(342, 7473, 8);
		public static string GetString343() => CachedStrings[343] ?? Decode(343, 7481, 9);
		public static string GetString344() => CachedStrings[344] ?? Decode(344, 7490, 6);
		public static string GetString345() => CachedStrings[345] ?? Decode(345, 7496, 3);
		public static string GetString346() => CachedStrings[346] ?? Decode(346, 7499, 6);
		public static string GetString347() => CachedStrings[347] ?? Decode(347, 7505, 7);
		public static string GetString348() => CachedStrings[348] ?? Decode(348, 7512, 5);
		public static string GetString349() => CachedStrings[349] ?? Decode(349, 7517, 5);
		public static string GetString350() => CachedStrings[350] ?? Decode(350, 7522, 71);
		public static string GetString351() => CachedStrings[351] ?? Decode(351, 7593, 34);
		public static string GetString352() => CachedStrings[352] ?? Decode(352, 7627, 77);
		public static string GetString353() => CachedStrings[353] ?? Decode(353, 7704, 73);
		public static string GetString354() => CachedStrings[354] ?? Decode(354, 7777, 77);
		public static string GetString355() => CachedStrings[355] ?? Decode(355, 7854, 77);
		public static string GetString356() => CachedStrings[356] ?? Decode(356, 7931, 80);
		public static string GetString357() => CachedStrings[357] ?? Decode(357, 8011, 5);
		public static string GetString358() => CachedStrings[358] ?? Decode(358, 8016, 7);
		public static string GetString359() => CachedStrings[359] ?? Decode(359, 8023, 6);
		public static string GetString360() => CachedStrings[360] ?? Decode(360, 8029, 21);
		public static string GetString361() => CachedStrings[361] ?? Decode(361, 8050, 21);
		public static string GetString362() => CachedStrings[362] ?? Decode(362, 8071, 13);
		public static string GetString363() => CachedStrings[363] ?? Decode(363, 8084, 7);
		public static string GetString364() => CachedStrings[364] ?? Decode(364, 8091, 41);
		/// <summary>
		/// Reads one byte at 8132, just before the 107-byte slice that starts at 8133. Short and
		/// long slices follow the same rules, and only the constants tell them apart.
		/// </summary>
		public static string GetString365() => CachedStrings[365] ?? Decode(365, 8132, 1);
		/// <summary>
		/// Reads 107 bytes from 8133 to 8239, then the next slice starts at 8240 = 8133 + 107. The
		/// slices near the end of the table are the first to fail when EncodedData is shorter than
		/// 8604 bytes.
		/// </summary>
		public static string GetString366() => CachedStrings[366] ?? Decode(366, 8133, 107);
		public static string GetString367() => CachedStrings[367] ?? Decode(367, 8240, 50);
		public static string GetString368() => CachedStrings[368] ?? Decode(368, 8290, 99);
		public static string GetString369() => CachedStrings[369] ?? Decode(369, 8389, 94);
		public static string GetString370() => CachedStrings[370] ?? Decode(370, 8483, 48);
		public static string GetString371() => CachedStrings[371] ?? Decode(371, 8531, 7);
		public static string GetString372() => CachedStrings[372] ?? Decode(372, 8538, 7);
		public static string GetString373() => CachedStrings[373] ?? Decode(373, 8545, 7);
		/// <summary>
		/// The last accessor and the highest slot. Index 374 needs CachedStrings to have a length
		/// of at least 375. The slice ends at byte 8603, since 8552 + 52 = 8604, which is the
		/// minimum length of EncodedData for every accessor to succeed.
		/// </summary>
		public static string GetString374() => CachedStrings[374] ?? Decode(374, 8552, 52);
	}
}
