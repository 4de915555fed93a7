/*
 * Supplies entries 375 through 748 of a string table through 374 static accessors, one for each
 * index. Each accessor reads its slot in CachedStrings and, when that slot is null, passes Decode
 * three constants: the index, a start position and a length. The positions chain from 8604 to
 * 16567, each entry starting where the one before it ends, so the accessors together cover that
 * span once. None of these methods calls another or writes to CachedStrings. They share only that
 * array and Decode, so this code sets no required order of calls.
 */
namespace App.Text
{
	internal partial class StringDecoder
	{
		/// <summary>
		/// Each GetStringN returns CachedStrings[N] when that slot is non-null, and otherwise
		/// calls Decode(N, start, length). The ?? operator calls Decode only on null, so any
		/// non-null cached value, whatever its content, comes back unchanged. Every method in this
		/// file follows the same argument rules: the first equals N, the second is the end of the
		/// previous entry's range, and the third is this entry's length.
		/// </summary>
		public static string GetString375()
		{
			// Entry 375 has the lowest index in this file and starts at 8604. With length 2 its
			// range ends at 8606, which is exactly where entry 376 begins.
			return CachedStrings[375] ?? Decode(375, 8604, 2);
		}

		/// <summary>
		/// The index read from CachedStrings and the first argument to Decode are the same number
		/// in every method, and both match the method name. When copying a method for another
		/// entry, change all three together. CachedStrings must accept every index from 375 through
		/// 748 used here.
		/// </summary>
		public static string GetString376()
		{
			// Ranges sit back to back with no gap and no overlap: 8606 + 29 = 8635, the start of
			// entry 377. Changing one length without moving every later start would make
			// neighbouring entries share or skip stored data.
			return CachedStrings[376] ?? Decode(376, 8606, 29);
		}

		/// <summary>
		/// Entry 377 reads 5 units from 8635, where entry 376's 29-unit range stops. Its own end,
		/// 8640, is the start passed by GetString378.
		/// </summary>
		public static string GetString377()
		{
			return CachedStrings[377] ?? Decode(377, 8635, 5);
		}

		/// <summary>
		/// With length 7 from 8640, this range stops at 8647, where GetString379 opens. Shortening
		/// it to 6 without moving later starts would leave 8646 outside every range here.
		/// </summary>
		public static string GetString378()
		{
			return CachedStrings[378] ?? Decode(378, 8640, 7);
		}

		public static string GetString379()
		{
			// 47 units from 8647 end at 8694, which GetString380 uses as its start. 8694 + 18 then
			// gives 8712 for entry 381.
			return CachedStrings[379] ?? Decode(379, 8647, 47);
		}

		public static string GetString380()
		{
			return CachedStrings[380] ?? Decode(380, 8694, 18);
		}

		public static string GetString381()
		{
			// Longer entries keep the same rule: 8712 + 119 = 8831, where entry 382 starts.
			return CachedStrings[381] ?? Decode(381, 8712, 119);
		}

		/// <summary>
		/// Entries 381 to 390 all run between 82 and 128 units. Entry 382 takes 110 of them, so
		/// 8831 + 110 = 8941, where GetString383 begins.
		/// </summary>
		public static string GetString382()
		{
			return CachedStrings[382] ?? Decode(382, 8831, 110);
		}

		public static string GetString383()
		{
			// If CachedStrings has fewer than 384 elements, reading index 383 throws
			// IndexOutOfRangeException before the ?? operator is reached. The fallback to Decode
			// covers a null slot, not a missing one.
			return CachedStrings[383] ?? Decode(383, 8941, 116);
		}

		public static string GetString384()
		{
			// 9057 + 115 = 9172. Every start is a literal rather than a value computed from the
			// previous entry. Each later start must therefore be edited by hand whenever an
			// earlier length changes.
			return CachedStrings[384] ?? Decode(384, 9057, 115);
		}

		public static string GetString385()
		{
			// A length of 100 from 9172 ends at 9272, the start passed by GetString386.
			return CachedStrings[385] ?? Decode(385, 9172, 100);
		}

		public static string GetString386()
		{
			// At 128 units, this is the longest of entries 381 to 390. 9272 + 128 = 9400, the
			// start of entry 387.
			return CachedStrings[386] ?? Decode(386, 9272, 128);
		}

		public static string GetString387()
		{
			return CachedStrings[387] ?? Decode(387, 9400, 116);
		}

		public static string GetString388()
		{
			// 9516 + 127 = 9643, which GetString389 uses. Entry 389 then ends 82 units later at
			// 9725.
			return CachedStrings[388] ?? Decode(388, 9516, 127);
		}

		public static string GetString389()
		{
			return CachedStrings[389] ?? Decode(389, 9643, 82);
		}

		public static string GetString390()
		{
			// 9725 + 121 = 9846, the start given to the 276-unit entry 391.
			return CachedStrings[390] ?? Decode(390, 9725, 121);
		}

		public static string GetString391()
		{
			// Entry 391 is one of the longest here at 276. Its range ends at 9846 + 276 = 10122,
			// the start of entry 392.
			return CachedStrings[391] ?? Decode(391, 9846, 276);
		}

		/// <summary>
		/// After the long entry 391, lengths drop to 25, 28, 25 and 28 for entries 392 to 395. The
		/// start steps 10122, 10147, 10175, 10200 and reaches 10228 for entry 396.
		/// </summary>
		public static string GetString392()
		{
			return CachedStrings[392] ?? Decode(392, 10122, 25);
		}

		public static string GetString393()
		{
			return CachedStrings[393] ?? Decode(393, 10147, 28);
		}

		public static string GetString394()
		{
			return CachedStrings[394] ?? Decode(394, 10175, 25);
		}

		public static string GetString395()
		{
			return CachedStrings[395] ?? Decode(395, 10200, 28);
		}

		public static string GetString396()
		{
			// 10228 + 60 = 10288, the start of the 314-unit entry 397.
			return CachedStrings[396] ?? Decode(396, 10228, 60);
		}

		public static string GetString397()
		{
			// This is the longest range in this file, at 314. It ends at 10288 + 314 = 10602,
			// where entry 398 starts.
			return CachedStrings[397] ?? Decode(397, 10288, 314);
		}

		public static string GetString398()
		{
			// Entry 398 begins at 10602, where entry 397 ends. Its 40 units pass 10642 on to entry
			// 399.
			return CachedStrings[398] ?? Decode(398, 10602, 40);
		}

		public static string GetString399()
		{
			return CachedStrings[399] ?? Decode(399, 10642, 56);
		}

		public static string GetString400()
		{
			// 10698 + 23 = 10721, the start of entry 401.
			return CachedStrings[400] ?? Decode(400, 10698, 23);
		}

		public static string GetString401()
		{
			// 10721 + 22 = 10743, the start of entry 402.
			return CachedStrings[401] ?? Decode(401, 10721, 22);
		}

		public static string GetString402()
		{
			// 10743 + 32 = 10775, the start of entry 403.
			return CachedStrings[402] ?? Decode(402, 10743, 32);
		}

		/// <summary>
		/// Entries 403 and 404 together take 147 + 132 = 279 units, from 10775 to 11054, where
		/// entry 405 begins.
		/// </summary>
		public static string GetString403()
		{
			return CachedStrings[403] ?? Decode(403, 10775, 147);
		}

		public static string GetString404()
		{
			return CachedStrings[404] ?? Decode(404, 10922, 132);
		}

		public static string GetString405()
		{
			// 11054 + 31 = 11085 for entry 406, and that entry's 27 units then reach 11112.
			return CachedStrings[405] ?? Decode(405, 11054, 31);
		}

		public static string GetString406()
		{
			return CachedStrings[406] ?? Decode(406, 11085, 27);
		}

		/// <summary>
		/// 51 units from 11112 end at 11163. Entries 408 and 409 then take 25 and 28, reaching
		/// 11216 for entry 410.
		/// </summary>
		public static string GetString407()
		{
			return CachedStrings[407] ?? Decode(407, 11112, 51);
		}

		public static string GetString408()
		{
			return CachedStrings[408] ?? Decode(408, 11163, 25);
		}

		public static string GetString409()
		{
			return CachedStrings[409] ?? Decode(409, 11188, 28);
		}

		public static string GetString410()
		{
			// 11216 + 224 = 11440, where entry 411 begins.
			return CachedStrings[410] ?? Decode(410, 11216, 224);
		}

		public static string GetString411()
		{
			// 11440 + 23 = 11463, where entry 412 starts.
			return CachedStrings[411] ?? Decode(411, 11440, 23);
		}

		/// <summary>
		/// Entries 412 and 413 take 27 and 24 units, so the start moves from 11463 to 11490 and
		/// then to 11514 for entry 414.
		/// </summary>
		public static string GetString412()
		{
			return CachedStrings[412] ?? Decode(412, 11463, 27);
		}

		public static string GetString413()
		{
			return CachedStrings[413] ?? Decode(413, 11490, 24);
		}

		public static string GetString414()
		{
			// 11514 + 53 = 11567. Entries 415 to 417 then add 19, 16 and 20 to reach 11622.
			return CachedStrings[414] ?? Decode(414, 11514, 53);
		}

		public static string GetString415()
		{
			return CachedStrings[415] ?? Decode(415, 11567, 19);
		}

		public static string GetString416()
		{
			return CachedStrings[416] ?? Decode(416, 11586, 16);
		}

		public static string GetString417()
		{
			return CachedStrings[417] ?? Decode(417, 11602, 20);
		}

		public static string GetString418()
		{
			// 11622 + 44 = 11666, the start of the 117-unit entry 419, which ends at 11783.
			return CachedStrings[418] ?? Decode(418, 11622, 44);
		}

		public static string GetString419()
		{
			return CachedStrings[419] ?? Decode(419, 11666, 117);
		}

		/// <summary>
		/// Entries 420 to 423 take 24, 21, 31 and 24 units. They step from 11783 through 11807,
		/// 11828 and 11859 to 11883 for entry 424.
		/// </summary>
		public static string GetString420()
		{
			return CachedStrings[420] ?? Decode(420, 11783, 24);
		}

		public static string GetString421()
		{
			return CachedStrings[421] ?? Decode(421, 11807, 21);
		}

		public static string GetString422()
		{
			return CachedStrings[422] ?? Decode(422, 11828, 31);
		}

		public static string GetString423()
		{
			return CachedStrings[423] ?? Decode(423, 11859, 24);
		}

		public static string GetString424()
		{
			// 11883 + 253 = 12136, the start of entry 425.
			return CachedStrings[424] ?? Decode(424, 11883, 253);
		}

		public static string GetString425()
		{
			// 12136 + 18 = 12154, the start of the two-unit entry 426.
			return CachedStrings[425] ?? Decode(425, 12136, 18);
		}

		public static string GetString426()
		{
			// A length of 2 from 12154 ends at 12156, where entry 427 begins.
			return CachedStrings[426] ?? Decode(426, 12154, 2);
		}

		public static string GetString427()
		{
			// 12156 + 39 = 12195, and entry 428's 38 units then reach 12233.
			return CachedStrings[427] ?? Decode(427, 12156, 39);
		}

		public static string GetString428()
		{
			return CachedStrings[428] ?? Decode(428, 12195, 38);
		}

		public static string GetString429()
		{
			// A six-unit range, 12233 to 12239, sits between two longer ones. Its end is the start
			// passed for entry 430.
			return CachedStrings[429] ?? Decode(429, 12233, 6);
		}

		public static string GetString430()
		{
			return CachedStrings[430] ?? Decode(430, 12239, 56);
		}

		public static string GetString431()
		{
			return CachedStrings[431] ?? Decode(431, 12295, 50);
		}

		/// <summary>
		/// No entry from 425 to 748 is longer than this one at 159 units. 12345 + 159 = 12504, the
		/// start of entry 433.
		/// </summary>
		public static string GetString432()
		{
			return CachedStrings[432] ?? Decode(432, 12345, 159);
		}

		public static string GetString433()
		{
			return CachedStrings[433] ?? Decode(433, 12504, 27);
		}

		public static string GetString434()
		{
			return CachedStrings[434] ?? Decode(434, 12531, 31);
		}

		/// <summary>
		/// Entries 433 to 439 all fall between 21 and 31 units. For this one, 12562 + 28 = 12590,
		/// the start of entry 436.
		/// </summary>
		public static string GetString435()
		{
			return CachedStrings[435] ?? Decode(435, 12562, 28);
		}

		public static string GetString436()
		{
			return CachedStrings[436] ?? Decode(436, 12590, 29);
		}

		public static string GetString437()
		{
			return CachedStrings[437] ?? Decode(437, 12619, 21);
		}

		public static string GetString438()
		{
			return CachedStrings[438] ?? Decode(438, 12640, 26);
		}

		public static string GetString439()
		{
			return CachedStrings[439] ?? Decode(439, 12666, 29);
		}

		public static string GetString440()
		{
			// 12695 + 110 = 12805, the start of entry 441.
			return CachedStrings[440] ?? Decode(440, 12695, 110);
		}

		public static string GetString441()
		{
			return CachedStrings[441] ?? Decode(441, 12805, 25);
		}

		public static string GetString442()
		{
			// 12830 + 24 = 12854, where the single-unit entry 443 begins.
			return CachedStrings[442] ?? Decode(442, 12830, 24);
		}

		public static string GetString443()
		{
			// This is the shortest range here, a single unit: 12854 + 1 = 12855, the start of
			// entry 444. Lengths in this file run from 1 to 314, and none is zero.
			return CachedStrings[443] ?? Decode(443, 12854, 1);
		}

		public static string GetString444()
		{
			// 12855 + 5 = 12860, the start of entry 445.
			return CachedStrings[444] ?? Decode(444, 12855, 5);
		}

		public static string GetString445()
		{
			return CachedStrings[445] ?? Decode(445, 12860, 39);
		}

		public static string GetString446()
		{
			// Entries 446 to 452 run 11, 8, 51, 6, 9, 7 and 9 units. Together they carry the start
			// from 12899 to 13000 for entry 453.
			return CachedStrings[446] ?? Decode(446, 12899, 11);
		}

		public static string GetString447()
		{
			return CachedStrings[447] ?? Decode(447, 12910, 8);
		}

		public static string GetString448()
		{
			return CachedStrings[448] ?? Decode(448, 12918, 51);
		}

		public static string GetString449()
		{
			return CachedStrings[449] ?? Decode(449, 12969, 6);
		}

		public static string GetString450()
		{
			return CachedStrings[450] ?? Decode(450, 12975, 9);
		}

		public static string GetString451()
		{
			return CachedStrings[451] ?? Decode(451, 12984, 7);
		}

		public static string GetString452()
		{
			return CachedStrings[452] ?? Decode(452, 12991, 9);
		}

		public static string GetString453()
		{
			// 13000 + 44 = 13044, the start of entry 454.
			return CachedStrings[453] ?? Decode(453, 13000, 44);
		}

		public static string GetString454()
		{
			return CachedStrings[454] ?? Decode(454, 13044, 14);
		}

		public static string GetString455()
		{
			return CachedStrings[455] ?? Decode(455, 13058, 30);
		}

		public static string GetString456()
		{
			return CachedStrings[456] ?? Decode(456, 13088, 24);
		}

		public static string GetString457()
		{
			return CachedStrings[457] ?? Decode(457, 13112, 13);
		}

		/// <summary>
		/// Entries 458 and 459 share the length 42 but not a range: 13125 to 13167, then 13167 to
		/// 13209. A matching length does not let one entry's arguments stand in for the other's.
		/// </summary>
		public static string GetString458()
		{
			return CachedStrings[458] ?? Decode(458, 13125, 42);
		}

		public static string GetString459()
		{
			return CachedStrings[459] ?? Decode(459, 13167, 42);
		}

		public static string GetString460()
		{
			// 13209 + 59 = 13268, the start of entry 461.
			return CachedStrings[460] ?? Decode(460, 13209, 59);
		}

		public static string GetString461()
		{
			return CachedStrings[461] ?? Decode(461, 13268, 43);
		}

		/// <summary>
		/// Entry 462 covers only 3 units, 13311 to 13314, between a 43-unit entry and an 18-unit
		/// one.
		/// </summary>
		public static string GetString462()
		{
			return CachedStrings[462] ?? Decode(462, 13311, 3);
		}

		public static string GetString463()
		{
			// 13314 + 18 = 13332, which begins the run of short entries starting at 464.
			return CachedStrings[463] ?? Decode(463, 13314, 18);
		}

		public static string GetString464()
		{
			// Entries 464 through 480 have lengths of only 10 to 12, and each start still moves on
			// by exactly the previous length. The run of 12s gives 13332, 13344, 13356, 13368 and
			// then 13380 for entry 468.
			return CachedStrings[464] ?? Decode(464, 13332, 12);
		}

		public static string GetString465()
		{
			return CachedStrings[465] ?? Decode(465, 13344, 12);
		}

		public static string GetString466()
		{
			return CachedStrings[466] ?? Decode(466, 13356, 12);
		}

		public static string GetString467()
		{
			return CachedStrings[467] ?? Decode(467, 13368, 12);
		}

		public static string GetString468()
		{
			// Here the run first drops to 11 units: 13380 + 11 = 13391, the start of entry 469.
			return CachedStrings[468] ?? Decode(468, 13380, 11);
		}

		public static string GetString469()
		{
			return CachedStrings[469] ?? Decode(469, 13391, 12);
		}

		public static string GetString470()
		{
			return CachedStrings[470] ?? Decode(470, 13403, 11);
		}

		public static string GetString471()
		{
			return CachedStrings[471] ?? Decode(471, 13414, 12);
		}

		public static string GetString472()
		{
			// Entry 472 has the run's only length of 10, so 13426 + 10 = 13436 for entry 473.
			return CachedStrings[472] ?? Decode(472, 13426, 10);
		}

		public static string GetString473()
		{
			return CachedStrings[473] ?? Decode(473, 13436, 11);
		}

		public static string GetString474()
		{
			return CachedStrings[474] ?? Decode(474, 13447, 12);
		}

		public static string GetString475()
		{
			return CachedStrings[475] ?? Decode(475, 13459, 11);
		}

		public static string GetString476()
		{
			return CachedStrings[476] ?? Decode(476, 13470, 12);
		}

		public static string GetString477()
		{
			return CachedStrings[477] ?? Decode(477, 13482, 11);
		}

		public static string GetString478()
		{
			return CachedStrings[478] ?? Decode(478, 13493, 12);
		}

		public static string GetString479()
		{
			return CachedStrings[479] ?? Decode(479, 13505, 11);
		}

		public static string GetString480()
		{
			// Entry 480 closes the short run at 13527. Entry 481 then rises to 41 units and ends
			// at 13568.
			return CachedStrings[480] ?? Decode(480, 13516, 11);
		}

		public static string GetString481()
		{
			return CachedStrings[481] ?? Decode(481, 13527, 41);
		}

		public static string GetString482()
		{
			return CachedStrings[482] ?? Decode(482, 13568, 23);
		}

		/// <summary>
		/// 13591 + 48 = 13639, the start of entry 484.
		/// </summary>
		public static string GetString483()
		{
			return CachedStrings[483] ?? Decode(483, 13591, 48);
		}

		public static string GetString484()
		{
			return CachedStrings[484] ?? Decode(484, 13639, 19);
		}

		public static string GetString485()
		{
			return CachedStrings[485] ?? Decode(485, 13658, 7);
		}

		/// <summary>
		/// Entries 485 and 486 both take 7 units: 13658 to 13665, then 13665 to 13672.
		/// </summary>
		public static string GetString486()
		{
			return CachedStrings[486] ?? Decode(486, 13665, 7);
		}

		public static string GetString487()
		{
			return CachedStrings[487] ?? Decode(487, 13672, 19);
		}

		/// <summary>
		/// Entries 487 and 488 both take 19 units, so 13672 moves to 13691 and then to 13710 for
		/// entry 489.
		/// </summary>
		public static string GetString488()
		{
			return CachedStrings[488] ?? Decode(488, 13691, 19);
		}

		public static string GetString489()
		{
			return CachedStrings[489] ?? Decode(489, 13710, 10);
		}

		public static string GetString490()
		{
			return CachedStrings[490] ?? Decode(490, 13720, 8);
		}

		public static string GetString491()
		{
			return CachedStrings[491] ?? Decode(491, 13728, 42);
		}

		/// <summary>
		/// 13770 + 50 = 13820, the start of entry 493.
		/// </summary>
		public static string GetString492()
		{
			return CachedStrings[492] ?? Decode(492, 13770, 50);
		}

		public static string GetString493()
		{
			return CachedStrings[493] ?? Decode(493, 13820, 15);
		}

		public static string GetString494()
		{
			// 13835 + 34 = 13869, the start of entry 495.
			return CachedStrings[494] ?? Decode(494, 13835, 34);
		}

		public static string GetString495()
		{
			return CachedStrings[495] ?? Decode(495, 13869, 14);
		}

		public static string GetString496()
		{
			return CachedStrings[496] ?? Decode(496, 13883, 9);
		}

		/// <summary>
		/// This entry is a four-unit range, 13892 to 13896. From entry 497 to entry 730, no length
		/// exceeds 19 or falls below 2.
		/// </summary>
		public static string GetString497()
		{
			return CachedStrings[497] ?? Decode(497, 13892, 4);
		}

		public static string GetString498()
		{
			return CachedStrings[498] ?? Decode(498, 13896, 5);
		}

		public static string GetString499()
		{
			// 13901 + 10 = 13911, the start of entry 500.
			return CachedStrings[499] ?? Decode(499, 13901, 10);
		}

		public static string GetString500()
		{
			return CachedStrings[500] ?? Decode(500, 13911, 11);
		}

		public static string GetString501()
		{
			// 13922 + 8 = 13930. Entry 502's 12 units then reach 13942.
			return CachedStrings[501] ?? Decode(501, 13922, 8);
		}

		public static string GetString502()
		{
			return CachedStrings[502] ?? Decode(502, 13930, 12);
		}

		public static string GetString503()
		{
			return CachedStrings[503] ?? Decode(503, 13942, 9);
		}

		public static string GetString504()
		{
			return CachedStrings[504] ?? Decode(504, 13951, 15);
		}

		public static string GetString505()
		{
			return CachedStrings[505] ?? Decode(505, 13966, 10);
		}

		public static string GetString506()
		{
			return CachedStrings[506] ?? Decode(506, 13976, 10);
		}

		public static string GetString507()
		{
			return CachedStrings[507] ?? Decode(507, 13986, 9);
		}

		public static string GetString508()
		{
			// 13995 + 5 = 14000, the start of entry 509.
			return CachedStrings[508] ?? Decode(508, 13995, 5);
		}

		public static string GetString509()
		{
			return CachedStrings[509] ?? Decode(509, 14000, 7);
		}

		/// <summary>
		/// Entry 510 reads just 3 units, 14007 to 14010, and entry 511 begins at 14010.
		/// </summary>
		public static string GetString510()
		{
			return CachedStrings[510] ?? Decode(510, 14007, 3);
		}

		public static string GetString511()
		{
			return CachedStrings[511] ?? Decode(511, 14010, 9);
		}

		public static string GetString512()
		{
			return CachedStrings[512] ?? Decode(512, 14019, 6);
		}

		public static string GetString513()
		{
			return CachedStrings[513] ?? Decode(513, 14025, 9);
		}

		/// <summary>
		/// Entries 514 to 516 each take 5 units, starting at 14034, 14039 and 14044. Entry 517
		/// follows at 14049.
		/// </summary>
		public static string GetString514()
		{
			return CachedStrings[514] ?? Decode(514, 14034, 5);
		}

		public static string GetString515()
		{
			return CachedStrings[515] ?? Decode(515, 14039, 5);
		}

		public static string GetString516()
		{
			return CachedStrings[516] ?? Decode(516, 14044, 5);
		}

		public static string GetString517()
		{
			return CachedStrings[517] ?? Decode(517, 14049, 10);
		}

		public static string GetString518()
		{
			return CachedStrings[518] ?? Decode(518, 14059, 7);
		}

		public static string GetString519()
		{
			return CachedStrings[519] ?? Decode(519, 14066, 4);
		}

		public static string GetString520()
		{
			return CachedStrings[520] ?? Decode(520, 14070, 7);
		}

		/// <summary>
		/// Entries 520 to 522 each take 7 units, at 14070, 14077 and 14084, with entry 523 at
		/// 14091.
		/// </summary>
		public static string GetString521()
		{
			return CachedStrings[521] ?? Decode(521, 14077, 7);
		}

		public static string GetString522()
		{
			return CachedStrings[522] ?? Decode(522, 14084, 7);
		}

		public static string GetString523()
		{
			return CachedStrings[523] ?? Decode(523, 14091, 10);
		}

		public static string GetString524()
		{
			return CachedStrings[524] ?? Decode(524, 14101, 9);
		}

		public static string GetString525()
		{
			return CachedStrings[525] ?? Decode(525, 14110, 8);
		}

		public static string GetString526()
		{
			return CachedStrings[526] ?? Decode(526, 14118, 5);
		}

		/// <summary>
		/// 14123 + 12 = 14135, the start of entry 528.
		/// </summary>
		public static string GetString527()
		{
			return CachedStrings[527] ?? Decode(527, 14123, 12);
		}

		public static string GetString528()
		{
			return CachedStrings[528] ?? Decode(528, 14135, 9);
		}

		/// <summary>
		/// 14144 + 14 = 14158, the start of entry 530.
		/// </summary>
		public static string GetString529()
		{
			return CachedStrings[529] ?? Decode(529, 14144, 14);
		}

		public static string GetString530()
		{
			return CachedStrings[530] ?? Decode(530, 14158, 7);
		}

		public static string GetString531()
		{
			return CachedStrings[531] ?? Decode(531, 14165, 10);
		}

		public static string GetString532()
		{
			return CachedStrings[532] ?? Decode(532, 14175, 12);
		}

		public static string GetString533()
		{
			return CachedStrings[533] ?? Decode(533, 14187, 13);
		}

		public static string GetString534()
		{
			return CachedStrings[534] ?? Decode(534, 14200, 8);
		}

		public static string GetString535()
		{
			return CachedStrings[535] ?? Decode(535, 14208, 10);
		}

		public static string GetString536()
		{
			return CachedStrings[536] ?? Decode(536, 14218, 11);
		}

		public static string GetString537()
		{
			return CachedStrings[537] ?? Decode(537, 14229, 10);
		}

		/// <summary>
		/// Entries 538 and 539 both take 14 units: 14239 to 14253, then 14253 to 14267.
		/// </summary>
		public static string GetString538()
		{
			return CachedStrings[538] ?? Decode(538, 14239, 14);
		}

		public static string GetString539()
		{
			return CachedStrings[539] ?? Decode(539, 14253, 14);
		}

		public static string GetString540()
		{
			// Entries 540 and 541 both have length 17, so their starts differ by 17: 14267 and
			// 14284. Entry 542 follows at 14301.
			return CachedStrings[540] ?? Decode(540, 14267, 17);
		}

		public static string GetString541()
		{
			return CachedStrings[541] ?? Decode(541, 14284, 17);
		}

		public static string GetString542()
		{
			return CachedStrings[542] ?? Decode(542, 14301, 15);
		}

		/// <summary>
		/// Entries 542 and 543 both take 15 units, running from 14301 through 14316 to 14331.
		/// </summary>
		public static string GetString543()
		{
			return CachedStrings[543] ?? Decode(543, 14316, 15);
		}

		public static string GetString544()
		{
			return CachedStrings[544] ?? Decode(544, 14331, 8);
		}

		public static string GetString545()
		{
			return CachedStrings[545] ?? Decode(545, 14339, 12);
		}

		public static string GetString546()
		{
			return CachedStrings[546] ?? Decode(546, 14351, 12);
		}

		public static string GetString547()
		{
			return CachedStrings[547] ?? Decode(547, 14363, 15);
		}

		/// <summary>
		/// Entries 547 to 558 use only the lengths 13 and 15. This one runs from 14378 to 14393.
		/// </summary>
		public static string GetString548()
		{
			return CachedStrings[548] ?? Decode(548, 14378, 15);
		}

		public static string GetString549()
		{
			return CachedStrings[549] ?? Decode(549, 14393, 13);
		}

		public static string GetString550()
		{
			return CachedStrings[550] ?? Decode(550, 14406, 13);
		}

		public static string GetString551()
		{
			return CachedStrings[551] ?? Decode(551, 14419, 15);
		}

		public static string GetString552()
		{
			return CachedStrings[552] ?? Decode(552, 14434, 13);
		}

		public static string GetString553()
		{
			return CachedStrings[553] ?? Decode(553, 14447, 15);
		}

		public static string GetString554()
		{
			return CachedStrings[554] ?? Decode(554, 14462, 13);
		}

		public static string GetString555()
		{
			return CachedStrings[555] ?? Decode(555, 14475, 13);
		}

		public static string GetString556()
		{
			return CachedStrings[556] ?? Decode(556, 14488, 15);
		}

		public static string GetString557()
		{
			return CachedStrings[557] ?? Decode(557, 14503, 13);
		}

		public static string GetString558()
		{
			// 14516 + 13 = 14529, the start of entry 559, which ends 10 units later at 14539.
			return CachedStrings[558] ?? Decode(558, 14516, 13);
		}

		public static string GetString559()
		{
			return CachedStrings[559] ?? Decode(559, 14529, 10);
		}

		public static string GetString560()
		{
			// Entries 560 to 562 each have length 8: 14539, 14547 and 14555. Entry 563 starts at
			// 14563.
			return CachedStrings[560] ?? Decode(560, 14539, 8);
		}

		public static string GetString561()
		{
			return CachedStrings[561] ?? Decode(561, 14547, 8);
		}

		public static string GetString562()
		{
			return CachedStrings[562] ?? Decode(562, 14555, 8);
		}

		public static string GetString563()
		{
			return CachedStrings[563] ?? Decode(563, 14563, 6);
		}

		public static string GetString564()
		{
			return CachedStrings[564] ?? Decode(564, 14569, 6);
		}

		public static string GetString565()
		{
			return CachedStrings[565] ?? Decode(565, 14575, 5);
		}

		public static string GetString566()
		{
			// Entries 566 and 567 both take 9 units: 14580 to 14589, then 14589 to 14598.
			return CachedStrings[566] ?? Decode(566, 14580, 9);
		}

		public static string GetString567()
		{
			return CachedStrings[567] ?? Decode(567, 14589, 9);
		}

		public static string GetString568()
		{
			return CachedStrings[568] ?? Decode(568, 14598, 10);
		}

		public static string GetString569()
		{
			return CachedStrings[569] ?? Decode(569, 14608, 6);
		}

		public static string GetString570()
		{
			return CachedStrings[570] ?? Decode(570, 14614, 9);
		}

		public static string GetString571()
		{
			// 14623 + 18 = 14641, the start of entry 572.
			return CachedStrings[571] ?? Decode(571, 14623, 18);
		}

		public static string GetString572()
		{
			return CachedStrings[572] ?? Decode(572, 14641, 10);
		}

		public static string GetString573()
		{
			return CachedStrings[573] ?? Decode(573, 14651, 6);
		}

		/// <summary>
		/// Entries 573 to 577 take 6 units each, five in a row. Their starts step 14651, 14657,
		/// 14663, 14669 and 14675, with entry 578 at 14681.
		/// </summary>
		public static string GetString574()
		{
			return CachedStrings[574] ?? Decode(574, 14657, 6);
		}

		public static string GetString575()
		{
			return CachedStrings[575] ?? Decode(575, 14663, 6);
		}

		public static string GetString576()
		{
			return CachedStrings[576] ?? Decode(576, 14669, 6);
		}

		public static string GetString577()
		{
			return CachedStrings[577] ?? Decode(577, 14675, 6);
		}

		public static string GetString578()
		{
			return CachedStrings[578] ?? Decode(578, 14681, 9);
		}

		public static string GetString579()
		{
			// 14690 + 16 = 14706, the start of entry 580.
			return CachedStrings[579] ?? Decode(579, 14690, 16);
		}

		public static string GetString580()
		{
			return CachedStrings[580] ?? Decode(580, 14706, 14);
		}

		public static string GetString581()
		{
			// 14720 + 17 = 14737, the start of entry 582.
			return CachedStrings[581] ?? Decode(581, 14720, 17);
		}

		public static string GetString582()
		{
			return CachedStrings[582] ?? Decode(582, 14737, 15);
		}

		public static string GetString583()
		{
			// Entries 583 to 585 each have length 6, so they start at 14752, 14758 and 14764.
			// Entry 586 follows at 14770.
			return CachedStrings[583] ?? Decode(583, 14752, 6);
		}

		public static string GetString584()
		{
			return CachedStrings[584] ?? Decode(584, 14758, 6);
		}

		public static string GetString585()
		{
			return CachedStrings[585] ?? Decode(585, 14764, 6);
		}

		public static string GetString586()
		{
			// 14770 + 16 = 14786, the start of entry 587.
			return CachedStrings[586] ?? Decode(586, 14770, 16);
		}

		public static string GetString587()
		{
			return CachedStrings[587] ?? Decode(587, 14786, 14);
		}

		public static string GetString588()
		{
			return CachedStrings[588] ?? Decode(588, 14800, 8);
		}

		public static string GetString589()
		{
			return CachedStrings[589] ?? Decode(589, 14808, 6);
		}

		public static string GetString590()
		{
			return CachedStrings[590] ?? Decode(590, 14814, 10);
		}

		public static string GetString591()
		{
			return CachedStrings[591] ?? Decode(591, 14824, 11);
		}

		public static string GetString592()
		{
			return CachedStrings[592] ?? Decode(592, 14835, 8);
		}

		public static string GetString593()
		{
			return CachedStrings[593] ?? Decode(593, 14843, 10);
		}

		public static string GetString594()
		{
			return CachedStrings[594] ?? Decode(594, 14853, 14);
		}

		public static string GetString595()
		{
			return CachedStrings[595] ?? Decode(595, 14867, 7);
		}

		public static string GetString596()
		{
			// 14874 + 16 = 14890, the start of entry 597.
			return CachedStrings[596] ?? Decode(596, 14874, 16);
		}

		public static string GetString597()
		{
			return CachedStrings[597] ?? Decode(597, 14890, 14);
		}

		public static string GetString598()
		{
			return CachedStrings[598] ?? Decode(598, 14904, 11);
		}

		public static string GetString599()
		{
			return CachedStrings[599] ?? Decode(599, 14915, 9);
		}

		public static string GetString600()
		{
			return CachedStrings[600] ?? Decode(600, 14924, 10);
		}

		public static string GetString601()
		{
			return CachedStrings[601] ?? Decode(601, 14934, 11);
		}

		public static string GetString602()
		{
			// 14945 + 14 = 14959, the start of entry 603.
			return CachedStrings[602] ?? Decode(602, 14945, 14);
		}

		public static string GetString603()
		{
			return CachedStrings[603] ?? Decode(603, 14959, 10);
		}

		public static string GetString604()
		{
			return CachedStrings[604] ?? Decode(604, 14969, 10);
		}

		public static string GetString605()
		{
			return CachedStrings[605] ?? Decode(605, 14979, 8);
		}

		public static string GetString606()
		{
			return CachedStrings[606] ?? Decode(606, 14987, 12);
		}

		public static string GetString607()
		{
			return CachedStrings[607] ?? Decode(607, 14999, 7);
		}

		/// <summary>
		/// 15006 + 6 = 15012, the start of entry 609.
		/// </summary>
		public static string GetString608()
		{
			return CachedStrings[608] ?? Decode(608, 15006, 6);
		}

		public static string GetString609()
		{
			return CachedStrings[609] ?? Decode(609, 15012, 11);
		}

		public static string GetString610()
		{
			return CachedStrings[610] ?? Decode(610, 15023, 6);
		}

		/// <summary>
		/// Entries 610 to 612 each take 6 units, starting at 15023, 15029 and 15035. Entry 613
		/// starts at 15041.
		/// </summary>
		public static string GetString611()
		{
			return CachedStrings[611] ?? Decode(611, 15029, 6);
		}

		public static string GetString612()
		{
			return CachedStrings[612] ?? Decode(612, 15035, 6);
		}

		public static string GetString613()
		{
			return CachedStrings[613] ?? Decode(613, 15041, 11);
		}

		public static string GetString614()
		{
			// Entries 614 and 615 both have length 2, so their starts are 15052 and 15054. Entry
			// 616 begins at 15056.
			return CachedStrings[614] ?? Decode(614, 15052, 2);
		}

		public static string GetString615()
		{
			return CachedStrings[615] ?? Decode(615, 15054, 2);
		}

		public static string GetString616()
		{
			return CachedStrings[616] ?? Decode(616, 15056, 11);
		}

		public static string GetString617()
		{
			return CachedStrings[617] ?? Decode(617, 15067, 12);
		}

		public static string GetString618()
		{
			return CachedStrings[618] ?? Decode(618, 15079, 8);
		}

		public static string GetString619()
		{
			return CachedStrings[619] ?? Decode(619, 15087, 11);
		}

		public static string GetString620()
		{
			return CachedStrings[620] ?? Decode(620, 15098, 10);
		}

		public static string GetString621()
		{
			// At 19 units, this is the longest range from entry 497 to entry 730. 15108 + 19 =
			// 15127, the start of entry 622.
			return CachedStrings[621] ?? Decode(621, 15108, 19);
		}

		public static string GetString622()
		{
			return CachedStrings[622] ?? Decode(622, 15127, 5);
		}

		public static string GetString623()
		{
			return CachedStrings[623] ?? Decode(623, 15132, 6);
		}

		public static string GetString624()
		{
			// 15138 + 4 = 15142, the start of entry 625.
			return CachedStrings[624] ?? Decode(624, 15138, 4);
		}

		public static string GetString625()
		{
			return CachedStrings[625] ?? Decode(625, 15142, 9);
		}

		public static string GetString626()
		{
			return CachedStrings[626] ?? Decode(626, 15151, 8);
		}

		public static string GetString627()
		{
			return CachedStrings[627] ?? Decode(627, 15159, 6);
		}

		public static string GetString628()
		{
			return CachedStrings[628] ?? Decode(628, 15165, 4);
		}

		public static string GetString629()
		{
			return CachedStrings[629] ?? Decode(629, 15169, 11);
		}

		public static string GetString630()
		{
			return CachedStrings[630] ?? Decode(630, 15180, 7);
		}

		public static string GetString631()
		{
			return CachedStrings[631] ?? Decode(631, 15187, 8);
		}

		public static string GetString632()
		{
			return CachedStrings[632] ?? Decode(632, 15195, 9);
		}

		public static string GetString633()
		{
			return CachedStrings[633] ?? Decode(633, 15204, 10);
		}

		public static string GetString634()
		{
			// 15214 + 8 = 15222, the start of entry 635.
			return CachedStrings[634] ?? Decode(634, 15214, 8);
		}

		public static string GetString635()
		{
			return CachedStrings[635] ?? Decode(635, 15222, 11);
		}

		public static string GetString636()
		{
			return CachedStrings[636] ?? Decode(636, 15233, 5);
		}

		public static string GetString637()
		{
			return CachedStrings[637] ?? Decode(637, 15238, 7);
		}

		public static string GetString638()
		{
			return CachedStrings[638] ?? Decode(638, 15245, 11);
		}

		public static string GetString639()
		{
			return CachedStrings[639] ?? Decode(639, 15256, 10);
		}

		public static string GetString640()
		{
			return CachedStrings[640] ?? Decode(640, 15266, 10);
		}

		public static string GetString641()
		{
			return CachedStrings[641] ?? Decode(641, 15276, 7);
		}

		public static string GetString642()
		{
			return CachedStrings[642] ?? Decode(642, 15283, 8);
		}

		public static string GetString643()
		{
			return CachedStrings[643] ?? Decode(643, 15291, 7);
		}

		public static string GetString644()
		{
			// 15298 + 4 = 15302, the start of entry 645.
			return CachedStrings[644] ?? Decode(644, 15298, 4);
		}

		public static string GetString645()
		{
			return CachedStrings[645] ?? Decode(645, 15302, 7);
		}

		public static string GetString646()
		{
			return CachedStrings[646] ?? Decode(646, 15309, 10);
		}

		public static string GetString647()
		{
			return CachedStrings[647] ?? Decode(647, 15319, 7);
		}

		public static string GetString648()
		{
			return CachedStrings[648] ?? Decode(648, 15326, 5);
		}

		public static string GetString649()
		{
			return CachedStrings[649] ?? Decode(649, 15331, 11);
		}

		public static string GetString650()
		{
			// Entries 650 to 652 take 5, 4 and 5 units, running from 15342 through 15347 and 15351
			// to 15356.
			return CachedStrings[650] ?? Decode(650, 15342, 5);
		}

		public static string GetString651()
		{
			return CachedStrings[651] ?? Decode(651, 15347, 4);
		}

		public static string GetString652()
		{
			return CachedStrings[652] ?? Decode(652, 15351, 5);
		}

		public static string GetString653()
		{
			return CachedStrings[653] ?? Decode(653, 15356, 10);
		}

		public static string GetString654()
		{
			return CachedStrings[654] ?? Decode(654, 15366, 6);
		}

		public static string GetString655()
		{
			return CachedStrings[655] ?? Decode(655, 15372, 9);
		}

		public static string GetString656()
		{
			return CachedStrings[656] ?? Decode(656, 15381, 11);
		}

		/// <summary>
		/// Entries 656 and 657 both take 11 units: 15381 to 15392, then 15392 to 15403.
		/// </summary>
		public static string GetString657()
		{
			return CachedStrings[657] ?? Decode(657, 15392, 11);
		}

		public static string GetString658()
		{
			return CachedStrings[658] ?? Decode(658, 15403, 9);
		}

		public static string GetString659()
		{
			return CachedStrings[659] ?? Decode(659, 15412, 11);
		}

		public static string GetString660()
		{
			return CachedStrings[660] ?? Decode(660, 15423, 6);
		}

		public static string GetString661()
		{
			return CachedStrings[661] ?? Decode(661, 15429, 8);
		}

		public static string GetString662()
		{
			return CachedStrings[662] ?? Decode(662, 15437, 6);
		}

		public static string GetString663()
		{
			return CachedStrings[663] ?? Decode(663, 15443, 11);
		}

		public static string GetString664()
		{
			return CachedStrings[664] ?? Decode(664, 15454, 10);
		}

		public static string GetString665()
		{
			// Entries 665 and 666 both take 11 units, running from 15464 through 15475 to 15486.
			return CachedStrings[665] ?? Decode(665, 15464, 11);
		}

		public static string GetString666()
		{
			return CachedStrings[666] ?? Decode(666, 15475, 11);
		}

		public static string GetString667()
		{
			return CachedStrings[667] ?? Decode(667, 15486, 7);
		}

		public static string GetString668()
		{
			// Entries 668 to 670 each have length 7: 15493, 15500 and 15507. Entry 671 starts at
			// 15514.
			return CachedStrings[668] ?? Decode(668, 15493, 7);
		}

		public static string GetString669()
		{
			return CachedStrings[669] ?? Decode(669, 15500, 7);
		}

		public static string GetString670()
		{
			return CachedStrings[670] ?? Decode(670, 15507, 7);
		}

		public static string GetString671()
		{
			return CachedStrings[671] ?? Decode(671, 15514, 5);
		}

		public static string GetString672()
		{
			return CachedStrings[672] ?? Decode(672, 15519, 8);
		}

		public static string GetString673()
		{
			return CachedStrings[673] ?? Decode(673, 15527, 8);
		}

		public static string GetString674()
		{
			// 15535 + 15 = 15550. Entries 675 and 676 then add 12 each, reaching 15562 and 15574.
			return CachedStrings[674] ?? Decode(674, 15535, 15);
		}

		public static string GetString675()
		{
			return CachedStrings[675] ?? Decode(675, 15550, 12);
		}

		public static string GetString676()
		{
			return CachedStrings[676] ?? Decode(676, 15562, 12);
		}

		public static string GetString677()
		{
			return CachedStrings[677] ?? Decode(677, 15574, 6);
		}

		public static string GetString678()
		{
			return CachedStrings[678] ?? Decode(678, 15580, 8);
		}

		public static string GetString679()
		{
			return CachedStrings[679] ?? Decode(679, 15588, 8);
		}

		/// <summary>
		/// Entries 678 to 680 each take 8 units, starting at 15580, 15588 and 15596. Entry 681
		/// starts at 15604.
		/// </summary>
		public static string GetString680()
		{
			return CachedStrings[680] ?? Decode(680, 15596, 8);
		}

		public static string GetString681()
		{
			return CachedStrings[681] ?? Decode(681, 15604, 5);
		}

		public static string GetString682()
		{
			return CachedStrings[682] ?? Decode(682, 15609, 5);
		}

		public static string GetString683()
		{
			return CachedStrings[683] ?? Decode(683, 15614, 11);
		}

		public static string GetString684()
		{
			return CachedStrings[684] ?? Decode(684, 15625, 7);
		}

		public static string GetString685()
		{
			return CachedStrings[685] ?? Decode(685, 15632, 9);
		}

		public static string GetString686()
		{
			return CachedStrings[686] ?? Decode(686, 15641, 10);
		}

		public static string GetString687()
		{
			return CachedStrings[687] ?? Decode(687, 15651, 8);
		}

		public static string GetString688()
		{
			return CachedStrings[688] ?? Decode(688, 15659, 10);
		}

		public static string GetString689()
		{
			return CachedStrings[689] ?? Decode(689, 15669, 8);
		}

		public static string GetString690()
		{
			// 15677 + 12 = 15689, the start of entry 691.
			return CachedStrings[690] ?? Decode(690, 15677, 12);
		}

		public static string GetString691()
		{
			return CachedStrings[691] ?? Decode(691, 15689, 6);
		}

		public static string GetString692()
		{
			return CachedStrings[692] ?? Decode(692, 15695, 10);
		}

		public static string GetString693()
		{
			return CachedStrings[693] ?? Decode(693, 15705, 11);
		}

		public static string GetString694()
		{
			return CachedStrings[694] ?? Decode(694, 15716, 11);
		}

		public static string GetString695()
		{
			return CachedStrings[695] ?? Decode(695, 15727, 9);
		}

		public static string GetString696()
		{
			return CachedStrings[696] ?? Decode(696, 15736, 12);
		}

		public static string GetString697()
		{
			return CachedStrings[697] ?? Decode(697, 15748, 4);
		}

		public static string GetString698()
		{
			return CachedStrings[698] ?? Decode(698, 15752, 6);
		}

		/// <summary>
		/// Entries 697, 699 and 701 each take 4 units, at 15748, 15758 and 15769.
		/// </summary>
		public static string GetString699()
		{
			return CachedStrings[699] ?? Decode(699, 15758, 4);
		}

		public static string GetString700()
		{
			return CachedStrings[700] ?? Decode(700, 15762, 7);
		}

		public static string GetString701()
		{
			return CachedStrings[701] ?? Decode(701, 15769, 4);
		}

		public static string GetString702()
		{
			return CachedStrings[702] ?? Decode(702, 15773, 12);
		}

		public static string GetString703()
		{
			return CachedStrings[703] ?? Decode(703, 15785, 9);
		}

		public static string GetString704()
		{
			return CachedStrings[704] ?? Decode(704, 15794, 7);
		}

		public static string GetString705()
		{
			return CachedStrings[705] ?? Decode(705, 15801, 12);
		}

		/// <summary>
		/// Entries 705 to 707 each take 12 units, running from 15801 through 15813 and 15825 to
		/// 15837.
		/// </summary>
		public static string GetString706()
		{
			return CachedStrings[706] ?? Decode(706, 15813, 12);
		}

		public static string GetString707()
		{
			return CachedStrings[707] ?? Decode(707, 15825, 12);
		}

		public static string GetString708()
		{
			return CachedStrings[708] ?? Decode(708, 15837, 9);
		}

		public static string GetString709()
		{
			return CachedStrings[709] ?? Decode(709, 15846, 8);
		}

		public static string GetString710()
		{
			return CachedStrings[710] ?? Decode(710, 15854, 10);
		}

		public static string GetString711()
		{
			return CachedStrings[711] ?? Decode(711, 15864, 6);
		}

		/// <summary>
		/// 15870 + 6 = 15876, the start of entry 713.
		/// </summary>
		public static string GetString712()
		{
			return CachedStrings[712] ?? Decode(712, 15870, 6);
		}

		public static string GetString713()
		{
			return CachedStrings[713] ?? Decode(713, 15876, 8);
		}

		public static string GetString714()
		{
			return CachedStrings[714] ?? Decode(714, 15884, 9);
		}

		public static string GetString715()
		{
			// Entries 715 to 717 each have length 9, giving starts of 15893, 15902 and 15911.
			// Entry 718 begins at 15920.
			return CachedStrings[715] ?? Decode(715, 15893, 9);
		}

		public static string GetString716()
		{
			return CachedStrings[716] ?? Decode(716, 15902, 9);
		}

		public static string GetString717()
		{
			return CachedStrings[717] ?? Decode(717, 15911, 9);
		}

		public static string GetString718()
		{
			return CachedStrings[718] ?? Decode(718, 15920, 11);
		}

		public static string GetString719()
		{
			return CachedStrings[719] ?? Decode(719, 15931, 9);
		}

		public static string GetString720()
		{
			return CachedStrings[720] ?? Decode(720, 15940, 6);
		}

		/// <summary>
		/// 15946 + 8 = 15954, the start of entry 722.
		/// </summary>
		public static string GetString721()
		{
			return CachedStrings[721] ?? Decode(721, 15946, 8);
		}

		public static string GetString722()
		{
			return CachedStrings[722] ?? Decode(722, 15954, 10);
		}

		public static string GetString723()
		{
			return CachedStrings[723] ?? Decode(723, 15964, 9);
		}

		public static string GetString724()
		{
			return CachedStrings[724] ?? Decode(724, 15973, 8);
		}

		public static string GetString725()
		{
			return CachedStrings[725] ?? Decode(725, 15981, 6);
		}

		public static string GetString726()
		{
			return CachedStrings[726] ?? Decode(726, 15987, 8);
		}

		public static string GetString727()
		{
			return CachedStrings[727] ?? Decode(727, 15995, 9);
		}

		public static string GetString728()
		{
			return CachedStrings[728] ?? Decode(728, 16004, 6);
		}

		public static string GetString729()
		{
			return CachedStrings[729] ?? Decode(729, 16010, 8);
		}

		public static string GetString730()
		{
			// 16018 + 4 = 16022, where entry 731 begins and lengths start to grow again.
			return CachedStrings[730] ?? Decode(730, 16018, 4);
		}

		public static string GetString731()
		{
			return CachedStrings[731] ?? Decode(731, 16022, 17);
		}

		public static string GetString732()
		{
			// Entries 731 to 735 take 17, 22, 40, 34 and 52 units, moving the start from 16022 to
			// 16187.
			return CachedStrings[732] ?? Decode(732, 16039, 22);
		}

		public static string GetString733()
		{
			return CachedStrings[733] ?? Decode(733, 16061, 40);
		}

		public static string GetString734()
		{
			return CachedStrings[734] ?? Decode(734, 16101, 34);
		}

		public static string GetString735()
		{
			return CachedStrings[735] ?? Decode(735, 16135, 52);
		}

		public static string GetString736()
		{
			// A length of 3 from 16187 ends at 16190, the start of entry 737.
			return CachedStrings[736] ?? Decode(736, 16187, 3);
		}

		public static string GetString737()
		{
			return CachedStrings[737] ?? Decode(737, 16190, 6);
		}

		/// <summary>
		/// Entries 736, 738 and 740 each take 3 units, at 16187, 16196 and 16207.
		/// </summary>
		public static string GetString738()
		{
			return CachedStrings[738] ?? Decode(738, 16196, 3);
		}

		public static string GetString739()
		{
			return CachedStrings[739] ?? Decode(739, 16199, 8);
		}

		public static string GetString740()
		{
			return CachedStrings[740] ?? Decode(740, 16207, 3);
		}

		public static string GetString741()
		{
			// 16210 + 18 = 16228, the start of the 125-unit entry 742.
			return CachedStrings[741] ?? Decode(741, 16210, 18);
		}

		public static string GetString742()
		{
			// 16228 + 125 = 16353, where entry 743 starts.
			return CachedStrings[742] ?? Decode(742, 16228, 125);
		}

		public static string GetString743()
		{
			return CachedStrings[743] ?? Decode(743, 16353, 51);
		}

		public static string GetString744()
		{
			// Entries 743 and 744 take 51 and 43 units, running from 16353 through 16404 to 16447.
			return CachedStrings[744] ?? Decode(744, 16404, 43);
		}

		public static string GetString745()
		{
			return CachedStrings[745] ?? Decode(745, 16447, 9);
		}

		public static string GetString746()
		{
			return CachedStrings[746] ?? Decode(746, 16456, 21);
		}

		/// <summary>
		/// 16477 + 30 = 16507, the start passed by GetString748.
		/// </summary>
		public static string GetString747()
		{
			return CachedStrings[747] ?? Decode(747, 16477, 30);
		}

		public static string GetString748()
		{
			// The last entry in this file starts at 16507 and, with length 60, ends at 16567.
			// Every range here lies between 8604 and 16567, a span of 7963. An entry placed after
			// this one would start at 16567 to keep the ranges back to back.
			return CachedStrings[748] ?? Decode(748, 16507, 60);
		}
	}
}
