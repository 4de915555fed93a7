/*
 * Maps each index from 376 through 749 to one string that is produced on demand. A loader reads
 * its slot of the shared CachedStrings array and, only when that slot holds null, returns whatever
 * DecodeAndCache gives for the index, a start offset and a length. The 374 loaders keep no state
 * of their own; the only state they touch is that array, which they share with the rest of the
 * partial class StringDecoder. Their ranges run back to back from offset 4620 to 11848, 7228 units
 * in all, so each start depends on every length before it. No loader calls another or needs
 * another to have run first, so they can be called in any order.
 */
namespace App.Resources {

    internal partial class StringDecoder {
        /// <summary>
        /// Each loader returns slot N of CachedStrings and calls DecodeAndCache only when that slot
        /// is null. The first argument repeats the array index read before ??, and keeping the two
        /// equal is what ties one loader to one slot. The second and third arguments are a start
        /// offset and a length. Because ?? tests only for null, any non-null value in the slot is
        /// returned as it is, including an empty string, and no further decode happens.
        /// </summary>
        public static string Text376() {
            // On the first call slot 376 is null, so the method returns the value of
            // DecodeAndCache(376, 4620, 17) unchanged. The loader itself never assigns to
            // CachedStrings; it only reads slot 376. A later call skips the decode only if that
            // slot has become non-null in the meantime.
            return CachedStrings[376] ?? DecodeAndCache(376, 4620, 17);
        }

        public static string Text377() {
            // Start offsets follow one chain: each start equals the previous start plus the
            // previous length. Here 4620 + 17 = 4637. The ranges therefore sit end to end with no
            // gap and no overlap. If one length changes, every later start must move by the same
            // amount, or later loaders read a range shifted into their neighbour.
            return CachedStrings[377] ?? DecodeAndCache(377, 4637, 7);
        }

        public static string Text378() {
            // Read as a half-open range, start 4644 with length 19 covers offsets 4644 through
            // 4662, and offset 4663 belongs to loader 379. Treating the end as inclusive would
            // make two neighbours claim the same unit.
            return CachedStrings[378] ?? DecodeAndCache(378, 4644, 19);
        }

        public static string Text379() {
            return CachedStrings[379] ?? DecodeAndCache(379, 4663, 11);
        }

        public static string Text380() {
            // Four units, 4674 through 4677. Even a range this short has a slot of its own, so
            // slot 380 is tested for null separately from slot 379, although the two ranges touch.
            return CachedStrings[380] ?? DecodeAndCache(380, 4674, 4);
        }

        /// <summary>
        /// From here the prefix changes from Text to LoadString, and it changes back in places such
        /// as Text400 and Text444. The prefix has no effect: every body in this file has the same
        /// read-then-decode shape and takes no parameters.
        /// </summary>
        public static string LoadString381() {
            return CachedStrings[381] ?? DecodeAndCache(381, 4678, 13);
        }

        public static string LoadString382() {
            // Loaders 376 to 382 together cover 4620 up to 4700: 17 + 7 + 19 + 11 + 4 + 13 + 9 =
            // 80 units. That sum equals the distance from 376's start to 383's start, which gives
            // a quick check of the chain.
            return CachedStrings[382] ?? DecodeAndCache(382, 4691, 9);
        }

        public static string LoadString383() {
            // Loaders 383, 384 and 385 each take a single unit, so their starts step by one: 4700,
            // 4701 and 4702. The next start is 4703.
            return CachedStrings[383] ?? DecodeAndCache(383, 4700, 1);
        }

        public static string LoadString384() {
            // A length of 1 is the smallest passed anywhere in this file, and no loader passes 0,
            // so each slot here maps to a range of at least one unit.
            return CachedStrings[384] ?? DecodeAndCache(384, 4701, 1);
        }

        public static string LoadString385() {
            return CachedStrings[385] ?? DecodeAndCache(385, 4702, 1);
        }

        public static string LoadString386() {
            // The null test and the DecodeAndCache call are two separate steps with no lock
            // between them. Two threads that both see slot 386 as null each make the call with
            // 386, 4703 and 5, and each gets back what its own call returns.
            return CachedStrings[386] ?? DecodeAndCache(386, 4703, 5);
        }

        public static string LoadString387() {
            // This range is 94 units long, so the next start is 4708 + 94 = 4802.
            return CachedStrings[387] ?? DecodeAndCache(387, 4708, 94);
        }

        public static string LoadString388() {
            // The read of CachedStrings[388] happens before the ?? test, so the array must have
            // more than 388 elements. With a shorter array, the read throws
            // IndexOutOfRangeException and DecodeAndCache is never reached.
            return CachedStrings[388] ?? DecodeAndCache(388, 4802, 27);
        }

        public static string LoadString389() {
            // Once slot 389 holds a string, a call costs one array read and one null test. The
            // values 4829 and 19 are then not used at all.
            return CachedStrings[389] ?? DecodeAndCache(389, 4829, 19);
        }

        public static string LoadString390() {
            return CachedStrings[390] ?? DecodeAndCache(390, 4848, 16);
        }

        public static string LoadString391() {
            return CachedStrings[391] ?? DecodeAndCache(391, 4864, 28);
        }

        public static string LoadString392() {
            // Loader 392 covers 4892 through 4899, so 393 starts exactly at 4900. A round start
            // like this only results from the lengths before it; the code does not rely on any
            // boundary there.
            return CachedStrings[392] ?? DecodeAndCache(392, 4892, 8);
        }

        public static string LoadString393() {
            return CachedStrings[393] ?? DecodeAndCache(393, 4900, 16);
        }

        public static string LoadString394() {
            return CachedStrings[394] ?? DecodeAndCache(394, 4916, 6);
        }

        public static string LoadString395() {
            return CachedStrings[395] ?? DecodeAndCache(395, 4922, 5);
        }

        public static string LoadString396() {
            // Any start can be rebuilt from the first one: 4620 plus the lengths of loaders 376
            // through 395. Those lengths add up to 307, which gives 4927, the start used here.
            return CachedStrings[396] ?? DecodeAndCache(396, 4927, 16);
        }

        public static string LoadString397() {
            return CachedStrings[397] ?? DecodeAndCache(397, 4943, 12);
        }

        public static string LoadString398() {
            return CachedStrings[398] ?? DecodeAndCache(398, 4955, 5);
        }

        public static string LoadString399() {
            // Twenty-nine units, 4960 through 4988, so Text400 starts at 4989.
            return CachedStrings[399] ?? DecodeAndCache(399, 4960, 29);
        }

        /// <summary>
        /// Loaders 400 to 412 cover 4989 up to 5231, or 242 units. Text407 alone takes 72 of them,
        /// and the other twelve ranges average about 14 units.
        /// </summary>
        public static string Text400() {
            return CachedStrings[400] ?? DecodeAndCache(400, 4989, 4);
        }

        public static string Text401() {
            return CachedStrings[401] ?? DecodeAndCache(401, 4993, 11);
        }

        public static string Text402() {
            // This range runs from 5004 for 38 units and ends at 5042, where 403 begins.
            return CachedStrings[402] ?? DecodeAndCache(402, 5004, 38);
        }

        public static string LoadString403() {
            return CachedStrings[403] ?? DecodeAndCache(403, 5042, 8);
        }

        public static string LoadString404() {
            return CachedStrings[404] ?? DecodeAndCache(404, 5050, 26);
        }

        public static string LoadString405() {
            return CachedStrings[405] ?? DecodeAndCache(405, 5076, 23);
        }

        public static string LoadString406() {
            return CachedStrings[406] ?? DecodeAndCache(406, 5099, 22);
        }

        public static string Text407() {
            // Text407 reads 72 units, 5121 through 5192, and Text408 starts at 5193. A change to
            // this length would move the starts of all 342 loaders from 408 to 749.
            return CachedStrings[407] ?? DecodeAndCache(407, 5121, 72);
        }

        public static string Text408() {
            return CachedStrings[408] ?? DecodeAndCache(408, 5193, 18);
        }

        public static string Text409() {
            return CachedStrings[409] ?? DecodeAndCache(409, 5211, 4);
        }

        public static string Text410() {
            // Text410 and Text411 both take 6 units, at 5215 and 5221. Their calls differ only in
            // the index and the start, so if 411 kept 5215 as its start it would read exactly the
            // same range as 410.
            return CachedStrings[410] ?? DecodeAndCache(410, 5215, 6);
        }

        public static string Text411() {
            return CachedStrings[411] ?? DecodeAndCache(411, 5221, 6);
        }

        public static string Text412() {
            return CachedStrings[412] ?? DecodeAndCache(412, 5227, 4);
        }

        public static string Text413() {
            // This range covers 132 units, from 5231 up to 5363.
            return CachedStrings[413] ?? DecodeAndCache(413, 5231, 132);
        }

        public static string Text414() {
            return CachedStrings[414] ?? DecodeAndCache(414, 5363, 8);
        }

        public static string Text415() {
            return CachedStrings[415] ?? DecodeAndCache(415, 5371, 32);
        }

        public static string Text416() {
            // This range is 119 units long, 5403 through 5521, and Text417 starts at 5522.
            return CachedStrings[416] ?? DecodeAndCache(416, 5403, 119);
        }

        public static string Text417() {
            return CachedStrings[417] ?? DecodeAndCache(417, 5522, 19);
        }

        public static string Text418() {
            // Thirty-six units, 5541 through 5576. Text419 starts at 5577.
            return CachedStrings[418] ?? DecodeAndCache(418, 5541, 36);
        }

        public static string Text419() {
            return CachedStrings[419] ?? DecodeAndCache(419, 5577, 28);
        }

        public static string Text420() {
            // At 169 units this is the longest range among these loaders. It runs from 5605 to
            // 5605 + 169 = 5774, where 421 starts.
            return CachedStrings[420] ?? DecodeAndCache(420, 5605, 169);
        }

        public static string Text421() {
            return CachedStrings[421] ?? DecodeAndCache(421, 5774, 5);
        }

        public static string Text422() {
            return CachedStrings[422] ?? DecodeAndCache(422, 5779, 19);
        }

        public static string Text423() {
            // Forty-two units from 5798 cover 5798 through 5839, so LoadString424 starts at 5840.
            return CachedStrings[423] ?? DecodeAndCache(423, 5798, 42);
        }

        public static string LoadString424() {
            return CachedStrings[424] ?? DecodeAndCache(424, 5840, 9);
        }

        public static string LoadString425() {
            // Loaders 425, 426 and 427 have the same length of 18 but start at 5849, 5867 and
            // 5885. An equal length does not mean equal content, because each loader reads its own
            // range.
            return CachedStrings[425] ?? DecodeAndCache(425, 5849, 18);
        }

        public static string LoadString426() {
            return CachedStrings[426] ?? DecodeAndCache(426, 5867, 18);
        }

        public static string LoadString427() {
            return CachedStrings[427] ?? DecodeAndCache(427, 5885, 18);
        }

        public static string LoadString428() {
            return CachedStrings[428] ?? DecodeAndCache(428, 5903, 21);
        }

        public static string LoadString429() {
            // Loaders 429 to 434 are six long ranges: 62 + 75 + 45 + 45 + 63 + 62 = 352 units.
            // That matches the distance from 5924 to 6276, where the one-unit loader 435 sits.
            return CachedStrings[429] ?? DecodeAndCache(429, 5924, 62);
        }

        public static string LoadString430() {
            return CachedStrings[430] ?? DecodeAndCache(430, 5986, 75);
        }

        public static string LoadString431() {
            return CachedStrings[431] ?? DecodeAndCache(431, 6061, 45);
        }

        public static string LoadString432() {
            return CachedStrings[432] ?? DecodeAndCache(432, 6106, 45);
        }

        public static string LoadString433() {
            // The lengths of 433 and 434 are 63 and 62, which differ by one. If the two were
            // swapped, 434 would still end at 6276, but the boundary between them would move from
            // 6214 to 6213 and each would read part of the other's content.
            return CachedStrings[433] ?? DecodeAndCache(433, 6151, 63);
        }

        public static string LoadString434() {
            return CachedStrings[434] ?? DecodeAndCache(434, 6214, 62);
        }

        public static string LoadString435() {
            // This is a one-unit range at 6276, so 436 starts at 6277.
            return CachedStrings[435] ?? DecodeAndCache(435, 6276, 1);
        }

        public static string LoadString436() {
            // Loader 436 starts right after the single unit of 435 and takes 32 units, 6277
            // through 6308.
            return CachedStrings[436] ?? DecodeAndCache(436, 6277, 32);
        }

        public static string LoadString437() {
            return CachedStrings[437] ?? DecodeAndCache(437, 6309, 9);
        }

        public static string LoadString438() {
            return CachedStrings[438] ?? DecodeAndCache(438, 6318, 29);
        }

        public static string LoadString439() {
            return CachedStrings[439] ?? DecodeAndCache(439, 6347, 18);
        }

        public static string LoadString440() {
            // By the end of loader 440 the chain has moved 6391 − 4620 = 1771 units, spread over
            // the 65 loaders from 376 through 440.
            return CachedStrings[440] ?? DecodeAndCache(440, 6365, 26);
        }

        public static string LoadString441() {
            // Loaders 441 and 442 each take one unit, at 6391 and 6392. Loader 443 then starts at
            // 6393.
            return CachedStrings[441] ?? DecodeAndCache(441, 6391, 1);
        }

        public static string LoadString442() {
            return CachedStrings[442] ?? DecodeAndCache(442, 6392, 1);
        }

        public static string LoadString443() {
            // Thirty-one units, 6393 through 6423, directly after the one-unit loaders 441 and
            // 442.
            return CachedStrings[443] ?? DecodeAndCache(443, 6393, 31);
        }

        /// <summary>
        /// Text444 sits between LoadString443 and LoadString445 in both index and offset. Its
        /// prefix differs, but its start 6424 still equals 443's 6393 + 31.
        /// </summary>
        public static string Text444() {
            return CachedStrings[444] ?? DecodeAndCache(444, 6424, 21);
        }

        public static string LoadString445() {
            return CachedStrings[445] ?? DecodeAndCache(445, 6445, 4);
        }

        public static string LoadString446() {
            // Six units, 6449 through 6454. Text447 begins at 6455.
            return CachedStrings[446] ?? DecodeAndCache(446, 6449, 6);
        }

        public static string Text447() {
            return CachedStrings[447] ?? DecodeAndCache(447, 6455, 28);
        }

        public static string LoadString448() {
            // Loaders 448 and 449 each read 7 units, at 6483 and 6490. Only the index and the
            // start tell them apart.
            return CachedStrings[448] ?? DecodeAndCache(448, 6483, 7);
        }

        public static string LoadString449() {
            return CachedStrings[449] ?? DecodeAndCache(449, 6490, 7);
        }

        public static string LoadString450() {
            // At 79 units, 6497 through 6575, this is the longest range among loaders 431 to 500.
            // LoadString451 starts at 6576.
            return CachedStrings[450] ?? DecodeAndCache(450, 6497, 79);
        }

        public static string LoadString451() {
            return CachedStrings[451] ?? DecodeAndCache(451, 6576, 11);
        }

        public static string LoadString452() {
            return CachedStrings[452] ?? DecodeAndCache(452, 6587, 9);
        }

        public static string LoadString453() {
            return CachedStrings[453] ?? DecodeAndCache(453, 6596, 5);
        }

        public static string LoadString454() {
            // Sixteen units, 6601 through 6616. 455 starts at 6617.
            return CachedStrings[454] ?? DecodeAndCache(454, 6601, 16);
        }

        public static string LoadString455() {
            return CachedStrings[455] ?? DecodeAndCache(455, 6617, 10);
        }

        public static string LoadString456() {
            // Twenty-three units, 6627 through 6649, and 457 starts at 6650.
            return CachedStrings[456] ?? DecodeAndCache(456, 6627, 23);
        }

        public static string LoadString457() {
            return CachedStrings[457] ?? DecodeAndCache(457, 6650, 17);
        }

        public static string LoadString458() {
            return CachedStrings[458] ?? DecodeAndCache(458, 6667, 13);
        }

        public static string LoadString459() {
            return CachedStrings[459] ?? DecodeAndCache(459, 6680, 7);
        }

        public static string LoadString460() {
            return CachedStrings[460] ?? DecodeAndCache(460, 6687, 8);
        }

        public static string LoadString461() {
            return CachedStrings[461] ?? DecodeAndCache(461, 6695, 13);
        }

        public static string LoadString462() {
            // Thirty-one units from 6708 end with offset 6738, so 463 starts at 6739.
            return CachedStrings[462] ?? DecodeAndCache(462, 6708, 31);
        }

        public static string LoadString463() {
            return CachedStrings[463] ?? DecodeAndCache(463, 6739, 12);
        }

        public static string LoadString464() {
            // Thirty units, 6751 through 6780. 465 then starts at 6781.
            return CachedStrings[464] ?? DecodeAndCache(464, 6751, 30);
        }

        public static string LoadString465() {
            return CachedStrings[465] ?? DecodeAndCache(465, 6781, 21);
        }

        public static string Text466() {
            // The start 6802 is where 465 ends: 6781 + 21. The Text prefix does not change how
            // this slot is read.
            return CachedStrings[466] ?? DecodeAndCache(466, 6802, 8);
        }

        public static string LoadString467() {
            return CachedStrings[467] ?? DecodeAndCache(467, 6810, 13);
        }

        public static string LoadString468() {
            return CachedStrings[468] ?? DecodeAndCache(468, 6823, 9);
        }

        public static string LoadString469() {
            // A three-unit range, 6832 through 6834. Text470 starts at 6835.
            return CachedStrings[469] ?? DecodeAndCache(469, 6832, 3);
        }

        public static string Text470() {
            return CachedStrings[470] ?? DecodeAndCache(470, 6835, 9);
        }

        public static string LoadString471() {
            return CachedStrings[471] ?? DecodeAndCache(471, 6844, 17);
        }

        public static string LoadString472() {
            return CachedStrings[472] ?? DecodeAndCache(472, 6861, 11);
        }

        public static string LoadString473() {
            return CachedStrings[473] ?? DecodeAndCache(473, 6872, 11);
        }

        public static string LoadString474() {
            // Loaders 474 and 475 both take 10 units, at 6883 and 6893. As with every equal-length
            // pair here, only the start keeps their ranges apart.
            return CachedStrings[474] ?? DecodeAndCache(474, 6883, 10);
        }

        public static string LoadString475() {
            return CachedStrings[475] ?? DecodeAndCache(475, 6893, 10);
        }

        public static string LoadString476() {
            return CachedStrings[476] ?? DecodeAndCache(476, 6903, 8);
        }

        public static string LoadString477() {
            return CachedStrings[477] ?? DecodeAndCache(477, 6911, 13);
        }

        public static string LoadString478() {
            // Loaders 478 and 479 each take 23 units: 6924 through 6946, then 6947 through 6969.
            return CachedStrings[478] ?? DecodeAndCache(478, 6924, 23);
        }

        public static string LoadString479() {
            return CachedStrings[479] ?? DecodeAndCache(479, 6947, 23);
        }

        public static string LoadString480() {
            // Loaders 480 to 494 have lengths between 22 and 39. Together they cover 6970 up to
            // 7394, which is 424 units over 15 loaders.
            return CachedStrings[480] ?? DecodeAndCache(480, 6970, 28);
        }

        public static string LoadString481() {
            return CachedStrings[481] ?? DecodeAndCache(481, 6998, 24);
        }

        public static string LoadString482() {
            return CachedStrings[482] ?? DecodeAndCache(482, 7022, 22);
        }

        public static string LoadString483() {
            return CachedStrings[483] ?? DecodeAndCache(483, 7044, 25);
        }

        public static string LoadString484() {
            return CachedStrings[484] ?? DecodeAndCache(484, 7069, 22);
        }

        public static string LoadString485() {
            return CachedStrings[485] ?? DecodeAndCache(485, 7091, 23);
        }

        public static string LoadString486() {
            return CachedStrings[486] ?? DecodeAndCache(486, 7114, 24);
        }

        public static string LoadString487() {
            return CachedStrings[487] ?? DecodeAndCache(487, 7138, 31);
        }

        public static string LoadString488() {
            return CachedStrings[488] ?? DecodeAndCache(488, 7169, 30);
        }

        public static string LoadString489() {
            return CachedStrings[489] ?? DecodeAndCache(489, 7199, 32);
        }

        public static string LoadString490() {
            return CachedStrings[490] ?? DecodeAndCache(490, 7231, 28);
        }

        public static string LoadString491() {
            return CachedStrings[491] ?? DecodeAndCache(491, 7259, 26);
        }

        public static string LoadString492() {
            return CachedStrings[492] ?? DecodeAndCache(492, 7285, 36);
        }

        public static string LoadString493() {
            return CachedStrings[493] ?? DecodeAndCache(493, 7321, 34);
        }

        public static string LoadString494() {
            return CachedStrings[494] ?? DecodeAndCache(494, 7355, 39);
        }

        public static string LoadString495() {
            return CachedStrings[495] ?? DecodeAndCache(495, 7394, 9);
        }

        public static string LoadString496() {
            return CachedStrings[496] ?? DecodeAndCache(496, 7403, 4);
        }

        public static string LoadString497() {
            // Loaders 497 and 498 read two units each: 7407 through 7408, then 7409 through 7410.
            return CachedStrings[497] ?? DecodeAndCache(497, 7407, 2);
        }

        public static string LoadString498() {
            return CachedStrings[498] ?? DecodeAndCache(498, 7409, 2);
        }

        public static string LoadString499() {
            return CachedStrings[499] ?? DecodeAndCache(499, 7411, 7);
        }

        public static string LoadString500() {
            return CachedStrings[500] ?? DecodeAndCache(500, 7418, 6);
        }

        public static string LoadString501() {
            // Eighty-seven units, 7424 through 7510. Text502 starts at 7511.
            return CachedStrings[501] ?? DecodeAndCache(501, 7424, 87);
        }

        public static string Text502() {
            return CachedStrings[502] ?? DecodeAndCache(502, 7511, 16);
        }

        public static string LoadString503() {
            // A two-unit range at 7527 and 7528. LoadString504 starts at 7529.
            return CachedStrings[503] ?? DecodeAndCache(503, 7527, 2);
        }

        public static string LoadString504() {
            // Loaders 504 and 505 both take 8 units, at 7529 and 7537.
            return CachedStrings[504] ?? DecodeAndCache(504, 7529, 8);
        }

        public static string LoadString505() {
            return CachedStrings[505] ?? DecodeAndCache(505, 7537, 8);
        }

        public static string LoadString506() {
            return CachedStrings[506] ?? DecodeAndCache(506, 7545, 37);
        }

        public static string LoadString507() {
            return CachedStrings[507] ?? DecodeAndCache(507, 7582, 26);
        }

        public static string LoadString508() {
            return CachedStrings[508] ?? DecodeAndCache(508, 7608, 9);
        }

        public static string LoadString509() {
            return CachedStrings[509] ?? DecodeAndCache(509, 7617, 11);
        }

        public static string LoadString510() {
            // Loaders 510, 511 and 512 take 42, 44 and 48 units. That is 134 in all, from 7628 up
            // to 7762.
            return CachedStrings[510] ?? DecodeAndCache(510, 7628, 42);
        }

        public static string LoadString511() {
            return CachedStrings[511] ?? DecodeAndCache(511, 7670, 44);
        }

        public static string LoadString512() {
            return CachedStrings[512] ?? DecodeAndCache(512, 7714, 48);
        }

        public static string LoadString513() {
            return CachedStrings[513] ?? DecodeAndCache(513, 7762, 7);
        }

        public static string LoadString514() {
            // Loaders 514 and 515 both read 21 units, at 7769 and 7790. 516 follows at 7811.
            return CachedStrings[514] ?? DecodeAndCache(514, 7769, 21);
        }

        public static string LoadString515() {
            return CachedStrings[515] ?? DecodeAndCache(515, 7790, 21);
        }

        public static string LoadString516() {
            return CachedStrings[516] ?? DecodeAndCache(516, 7811, 7);
        }

        public static string LoadString517() {
            return CachedStrings[517] ?? DecodeAndCache(517, 7818, 17);
        }

        public static string Text518() {
            // Six units, 7835 through 7840, between LoadString517 and LoadString519.
            return CachedStrings[518] ?? DecodeAndCache(518, 7835, 6);
        }

        public static string LoadString519() {
            return CachedStrings[519] ?? DecodeAndCache(519, 7841, 10);
        }

        public static string LoadString520() {
            return CachedStrings[520] ?? DecodeAndCache(520, 7851, 12);
        }

        public static string LoadString521() {
            return CachedStrings[521] ?? DecodeAndCache(521, 7863, 10);
        }

        public static string LoadString522() {
            return CachedStrings[522] ?? DecodeAndCache(522, 7873, 7);
        }

        public static string LoadString523() {
            return CachedStrings[523] ?? DecodeAndCache(523, 7880, 8);
        }

        public static string LoadString524() {
            return CachedStrings[524] ?? DecodeAndCache(524, 7888, 17);
        }

        public static string LoadString525() {
            // The chain stands at 7905 here, so loaders 376 to 524 used 7905 − 4620 = 3285 units.
            return CachedStrings[525] ?? DecodeAndCache(525, 7905, 10);
        }

        public static string LoadString526() {
            return CachedStrings[526] ?? DecodeAndCache(526, 7915, 16);
        }

        public static string LoadString527() {
            return CachedStrings[527] ?? DecodeAndCache(527, 7931, 7);
        }

        public static string LoadString528() {
            return CachedStrings[528] ?? DecodeAndCache(528, 7938, 13);
        }

        public static string LoadString529() {
            return CachedStrings[529] ?? DecodeAndCache(529, 7951, 15);
        }

        public static string LoadString530() {
            return CachedStrings[530] ?? DecodeAndCache(530, 7966, 13);
        }

        public static string LoadString531() {
            return CachedStrings[531] ?? DecodeAndCache(531, 7979, 8);
        }

        public static string LoadString532() {
            return CachedStrings[532] ?? DecodeAndCache(532, 7987, 10);
        }

        public static string LoadString533() {
            return CachedStrings[533] ?? DecodeAndCache(533, 7997, 15);
        }

        public static string LoadString534() {
            return CachedStrings[534] ?? DecodeAndCache(534, 8012, 14);
        }

        public static string LoadString535() {
            return CachedStrings[535] ?? DecodeAndCache(535, 8026, 17);
        }

        public static string LoadString536() {
            return CachedStrings[536] ?? DecodeAndCache(536, 8043, 8);
        }

        public static string LoadString537() {
            return CachedStrings[537] ?? DecodeAndCache(537, 8051, 11);
        }

        public static string LoadString538() {
            // Thirty-two units, 8062 through 8093. 539 starts at 8094.
            return CachedStrings[538] ?? DecodeAndCache(538, 8062, 32);
        }

        public static string LoadString539() {
            return CachedStrings[539] ?? DecodeAndCache(539, 8094, 29);
        }

        public static string LoadString540() {
            return CachedStrings[540] ?? DecodeAndCache(540, 8123, 14);
        }

        public static string Text541() {
            return CachedStrings[541] ?? DecodeAndCache(541, 8137, 11);
        }

        public static string LoadString542() {
            // Loaders 542 and 543 take 39 and 37 units, from 8148 up to 8224.
            return CachedStrings[542] ?? DecodeAndCache(542, 8148, 39);
        }

        public static string LoadString543() {
            return CachedStrings[543] ?? DecodeAndCache(543, 8187, 37);
        }

        public static string LoadString544() {
            return CachedStrings[544] ?? DecodeAndCache(544, 8224, 6);
        }

        public static string LoadString545() {
            // Forty-one units, 8230 through 8270. 546 starts at 8271.
            return CachedStrings[545] ?? DecodeAndCache(545, 8230, 41);
        }

        public static string LoadString546() {
            return CachedStrings[546] ?? DecodeAndCache(546, 8271, 19);
        }

        public static string Text547() {
            // Four units, 8290 through 8293, so LoadString548 starts at 8294.
            return CachedStrings[547] ?? DecodeAndCache(547, 8290, 4);
        }

        public static string LoadString548() {
            return CachedStrings[548] ?? DecodeAndCache(548, 8294, 27);
        }

        public static string LoadString549() {
            return CachedStrings[549] ?? DecodeAndCache(549, 8321, 29);
        }

        public static string LoadString550() {
            return CachedStrings[550] ?? DecodeAndCache(550, 8350, 11);
        }

        public static string LoadString551() {
            return CachedStrings[551] ?? DecodeAndCache(551, 8361, 9);
        }

        public static string LoadString552() {
            return CachedStrings[552] ?? DecodeAndCache(552, 8370, 15);
        }

        public static string LoadString553() {
            // The pairs 553 and 554 (13 units each) and 555 and 556 (9 units each) cover 8385 up
            // to 8429 in four equal steps within each pair.
            return CachedStrings[553] ?? DecodeAndCache(553, 8385, 13);
        }

        public static string LoadString554() {
            return CachedStrings[554] ?? DecodeAndCache(554, 8398, 13);
        }

        public static string LoadString555() {
            return CachedStrings[555] ?? DecodeAndCache(555, 8411, 9);
        }

        public static string LoadString556() {
            return CachedStrings[556] ?? DecodeAndCache(556, 8420, 9);
        }

        public static string LoadString557() {
            // Fifty-one units, 8429 through 8479. 558 starts at 8480.
            return CachedStrings[557] ?? DecodeAndCache(557, 8429, 51);
        }

        public static string LoadString558() {
            return CachedStrings[558] ?? DecodeAndCache(558, 8480, 12);
        }

        public static string LoadString559() {
            return CachedStrings[559] ?? DecodeAndCache(559, 8492, 10);
        }

        public static string LoadString560() {
            return CachedStrings[560] ?? DecodeAndCache(560, 8502, 4);
        }

        public static string LoadString561() {
            return CachedStrings[561] ?? DecodeAndCache(561, 8506, 16);
        }

        public static string LoadString562() {
            return CachedStrings[562] ?? DecodeAndCache(562, 8522, 15);
        }

        public static string LoadString563() {
            return CachedStrings[563] ?? DecodeAndCache(563, 8537, 18);
        }

        public static string LoadString564() {
            return CachedStrings[564] ?? DecodeAndCache(564, 8555, 17);
        }

        public static string LoadString565() {
            return CachedStrings[565] ?? DecodeAndCache(565, 8572, 9);
        }

        public static string LoadString566() {
            return CachedStrings[566] ?? DecodeAndCache(566, 8581, 20);
        }

        public static string LoadString567() {
            return CachedStrings[567] ?? DecodeAndCache(567, 8601, 27);
        }

        public static string LoadString568() {
            return CachedStrings[568] ?? DecodeAndCache(568, 8628, 13);
        }

        public static string LoadString569() {
            return CachedStrings[569] ?? DecodeAndCache(569, 8641, 28);
        }

        public static string LoadString570() {
            return CachedStrings[570] ?? DecodeAndCache(570, 8669, 16);
        }

        public static string LoadString571() {
            return CachedStrings[571] ?? DecodeAndCache(571, 8685, 31);
        }

        public static string LoadString572() {
            return CachedStrings[572] ?? DecodeAndCache(572, 8716, 22);
        }

        public static string LoadString573() {
            return CachedStrings[573] ?? DecodeAndCache(573, 8738, 27);
        }

        public static string LoadString574() {
            return CachedStrings[574] ?? DecodeAndCache(574, 8765, 10);
        }

        public static string LoadString575() {
            // Twenty-five units from 8775 end with offset 8799, and 576 starts at 8800.
            return CachedStrings[575] ?? DecodeAndCache(575, 8775, 25);
        }

        public static string LoadString576() {
            return CachedStrings[576] ?? DecodeAndCache(576, 8800, 8);
        }

        public static string LoadString577() {
            return CachedStrings[577] ?? DecodeAndCache(577, 8808, 11);
        }

        public static string LoadString578() {
            // Loaders 578 and 579 each take 13 units, at 8819 and 8832.
            return CachedStrings[578] ?? DecodeAndCache(578, 8819, 13);
        }

        public static string LoadString579() {
            return CachedStrings[579] ?? DecodeAndCache(579, 8832, 13);
        }

        public static string LoadString580() {
            return CachedStrings[580] ?? DecodeAndCache(580, 8845, 9);
        }

        public static string LoadString581() {
            return CachedStrings[581] ?? DecodeAndCache(581, 8854, 10);
        }

        public static string LoadString582() {
            return CachedStrings[582] ?? DecodeAndCache(582, 8864, 12);
        }

        public static string LoadString583() {
            // A three-unit range, 8876 through 8878.
            return CachedStrings[583] ?? DecodeAndCache(583, 8876, 3);
        }

        public static string LoadString584() {
            return CachedStrings[584] ?? DecodeAndCache(584, 8879, 6);
        }

        public static string LoadString585() {
            return CachedStrings[585] ?? DecodeAndCache(585, 8885, 11);
        }

        public static string LoadString586() {
            return CachedStrings[586] ?? DecodeAndCache(586, 8896, 12);
        }

        public static string LoadString587() {
            return CachedStrings[587] ?? DecodeAndCache(587, 8908, 6);
        }

        public static string LoadString588() {
            return CachedStrings[588] ?? DecodeAndCache(588, 8914, 24);
        }

        public static string LoadString589() {
            return CachedStrings[589] ?? DecodeAndCache(589, 8938, 11);
        }

        public static string LoadString590() {
            return CachedStrings[590] ?? DecodeAndCache(590, 8949, 27);
        }

        public static string LoadString591() {
            return CachedStrings[591] ?? DecodeAndCache(591, 8976, 14);
        }

        public static string LoadString592() {
            // Forty-five units, 8990 through 9034. 593 starts at 9035.
            return CachedStrings[592] ?? DecodeAndCache(592, 8990, 45);
        }

        public static string LoadString593() {
            return CachedStrings[593] ?? DecodeAndCache(593, 9035, 4);
        }

        public static string LoadString594() {
            return CachedStrings[594] ?? DecodeAndCache(594, 9039, 8);
        }

        public static string LoadString595() {
            return CachedStrings[595] ?? DecodeAndCache(595, 9047, 10);
        }

        public static string LoadString596() {
            return CachedStrings[596] ?? DecodeAndCache(596, 9057, 8);
        }

        /// <summary>
        /// Loaders 597 to 602 alternate between the Text and LoadString prefixes. Their starts
        /// 9065, 9079, 9089, 9103, 9119 and 9125 still follow the chain without a break.
        /// </summary>
        public static string Text597() {
            return CachedStrings[597] ?? DecodeAndCache(597, 9065, 14);
        }

        public static string Text598() {
            return CachedStrings[598] ?? DecodeAndCache(598, 9079, 10);
        }

        public static string LoadString599() {
            return CachedStrings[599] ?? DecodeAndCache(599, 9089, 14);
        }

        public static string Text600() {
            return CachedStrings[600] ?? DecodeAndCache(600, 9103, 16);
        }

        public static string LoadString601() {
            return CachedStrings[601] ?? DecodeAndCache(601, 9119, 6);
        }

        public static string Text602() {
            return CachedStrings[602] ?? DecodeAndCache(602, 9125, 16);
        }

        public static string LoadString603() {
            return CachedStrings[603] ?? DecodeAndCache(603, 9141, 12);
        }

        public static string LoadString604() {
            // At 120 units, 9153 through 9272, this is the third longest range in the file, after
            // 420 with 169 and 413 with 132.
            return CachedStrings[604] ?? DecodeAndCache(604, 9153, 120);
        }

        public static string LoadString605() {
            return CachedStrings[605] ?? DecodeAndCache(605, 9273, 11);
        }

        public static string LoadString606() {
            return CachedStrings[606] ?? DecodeAndCache(606, 9284, 5);
        }

        public static string LoadString607() {
            return CachedStrings[607] ?? DecodeAndCache(607, 9289, 6);
        }

        public static string LoadString608() {
            return CachedStrings[608] ?? DecodeAndCache(608, 9295, 8);
        }

        public static string LoadString609() {
            return CachedStrings[609] ?? DecodeAndCache(609, 9303, 8);
        }

        public static string LoadString610() {
            return CachedStrings[610] ?? DecodeAndCache(610, 9311, 7);
        }

        public static string LoadString611() {
            // Loaders 611 to 614 have lengths 18, 18, 17 and 17. That is 70 units, from 9318 up to
            // 9388.
            return CachedStrings[611] ?? DecodeAndCache(611, 9318, 18);
        }

        public static string LoadString612() {
            return CachedStrings[612] ?? DecodeAndCache(612, 9336, 18);
        }

        public static string LoadString613() {
            return CachedStrings[613] ?? DecodeAndCache(613, 9354, 17);
        }

        public static string LoadString614() {
            return CachedStrings[614] ?? DecodeAndCache(614, 9371, 17);
        }

        public static string LoadString615() {
            return CachedStrings[615] ?? DecodeAndCache(615, 9388, 11);
        }

        public static string LoadString616() {
            return CachedStrings[616] ?? DecodeAndCache(616, 9399, 16);
        }

        public static string LoadString617() {
            return CachedStrings[617] ?? DecodeAndCache(617, 9415, 15);
        }

        public static string LoadString618() {
            // Loaders 618 and 619 both take 4 units, at 9430 and 9434.
            return CachedStrings[618] ?? DecodeAndCache(618, 9430, 4);
        }

        public static string LoadString619() {
            return CachedStrings[619] ?? DecodeAndCache(619, 9434, 4);
        }

        public static string LoadString620() {
            return CachedStrings[620] ?? DecodeAndCache(620, 9438, 8);
        }

        public static string LoadString621() {
            // Loaders 621 and 622 both read 7 units: 9446 through 9452, then 9453 through 9459.
            return CachedStrings[621] ?? DecodeAndCache(621, 9446, 7);
        }

        public static string LoadString622() {
            return CachedStrings[622] ?? DecodeAndCache(622, 9453, 7);
        }

        public static string LoadString623() {
            // A three-unit range at 9460. Loader 629 is also three units long, at 9519.
            return CachedStrings[623] ?? DecodeAndCache(623, 9460, 3);
        }

        public static string LoadString624() {
            return CachedStrings[624] ?? DecodeAndCache(624, 9463, 15);
        }

        public static string LoadString625() {
            return CachedStrings[625] ?? DecodeAndCache(625, 9478, 4);
        }

        public static string LoadString626() {
            return CachedStrings[626] ?? DecodeAndCache(626, 9482, 14);
        }

        public static string LoadString627() {
            return CachedStrings[627] ?? DecodeAndCache(627, 9496, 8);
        }

        public static string LoadString628() {
            return CachedStrings[628] ?? DecodeAndCache(628, 9504, 15);
        }

        public static string LoadString629() {
            return CachedStrings[629] ?? DecodeAndCache(629, 9519, 3);
        }

        public static string LoadString630() {
            return CachedStrings[630] ?? DecodeAndCache(630, 9522, 21);
        }

        public static string LoadString631() {
            return CachedStrings[631] ?? DecodeAndCache(631, 9543, 9);
        }

        public static string LoadString632() {
            return CachedStrings[632] ?? DecodeAndCache(632, 9552, 11);
        }

        public static string LoadString633() {
            return CachedStrings[633] ?? DecodeAndCache(633, 9563, 27);
        }

        public static string LoadString634() {
            return CachedStrings[634] ?? DecodeAndCache(634, 9590, 4);
        }

        public static string LoadString635() {
            return CachedStrings[635] ?? DecodeAndCache(635, 9594, 8);
        }

        public static string LoadString636() {
            // Two units, 9602 and 9603. 637 starts at 9604.
            return CachedStrings[636] ?? DecodeAndCache(636, 9602, 2);
        }

        public static string LoadString637() {
            // Loaders 637 and 638 each take 13 units, at 9604 and 9617.
            return CachedStrings[637] ?? DecodeAndCache(637, 9604, 13);
        }

        public static string LoadString638() {
            return CachedStrings[638] ?? DecodeAndCache(638, 9617, 13);
        }

        public static string LoadString639() {
            return CachedStrings[639] ?? DecodeAndCache(639, 9630, 9);
        }

        public static string LoadString640() {
            return CachedStrings[640] ?? DecodeAndCache(640, 9639, 10);
        }

        public static string LoadString641() {
            return CachedStrings[641] ?? DecodeAndCache(641, 9649, 4);
        }

        public static string LoadString642() {
            // Forty-one units, 9653 through 9693.
            return CachedStrings[642] ?? DecodeAndCache(642, 9653, 41);
        }

        public static string LoadString643() {
            return CachedStrings[643] ?? DecodeAndCache(643, 9694, 6);
        }

        public static string LoadString644() {
            return CachedStrings[644] ?? DecodeAndCache(644, 9700, 7);
        }

        public static string LoadString645() {
            return CachedStrings[645] ?? DecodeAndCache(645, 9707, 4);
        }

        public static string LoadString646() {
            return CachedStrings[646] ?? DecodeAndCache(646, 9711, 24);
        }

        public static string LoadString647() {
            return CachedStrings[647] ?? DecodeAndCache(647, 9735, 28);
        }

        public static string LoadString648() {
            return CachedStrings[648] ?? DecodeAndCache(648, 9763, 5);
        }

        public static string LoadString649() {
            return CachedStrings[649] ?? DecodeAndCache(649, 9768, 25);
        }

        public static string Text650() {
            // Text650 and Text651 each read 5 units, at 9793 and 9798.
            return CachedStrings[650] ?? DecodeAndCache(650, 9793, 5);
        }

        public static string Text651() {
            return CachedStrings[651] ?? DecodeAndCache(651, 9798, 5);
        }

        public static string Text652() {
            // Loaders 652 and 653 take 38 and 44 units, so 653 covers 9841 through 9884.
            return CachedStrings[652] ?? DecodeAndCache(652, 9803, 38);
        }

        public static string Text653() {
            return CachedStrings[653] ?? DecodeAndCache(653, 9841, 44);
        }

        public static string Text654() {
            return CachedStrings[654] ?? DecodeAndCache(654, 9885, 8);
        }

        public static string LoadString655() {
            return CachedStrings[655] ?? DecodeAndCache(655, 9893, 7);
        }

        public static string LoadString656() {
            return CachedStrings[656] ?? DecodeAndCache(656, 9900, 4);
        }

        public static string LoadString657() {
            return CachedStrings[657] ?? DecodeAndCache(657, 9904, 9);
        }

        public static string LoadString658() {
            return CachedStrings[658] ?? DecodeAndCache(658, 9913, 27);
        }

        public static string LoadString659() {
            // Loaders 659 and 660 each take 12 units, at 9940 and 9952.
            return CachedStrings[659] ?? DecodeAndCache(659, 9940, 12);
        }

        public static string LoadString660() {
            return CachedStrings[660] ?? DecodeAndCache(660, 9952, 12);
        }

        public static string LoadString661() {
            return CachedStrings[661] ?? DecodeAndCache(661, 9964, 10);
        }

        public static string LoadString662() {
            return CachedStrings[662] ?? DecodeAndCache(662, 9974, 13);
        }

        public static string LoadString663() {
            return CachedStrings[663] ?? DecodeAndCache(663, 9987, 13);
        }

        public static string LoadString664() {
            // The start offset passes four digits here: 9987 + 13 = 10000. The offset is an int,
            // so this needs no special handling.
            return CachedStrings[664] ?? DecodeAndCache(664, 10000, 13);
        }

        public static string Text665() {
            return CachedStrings[665] ?? DecodeAndCache(665, 10013, 35);
        }

        public static string LoadString666() {
            // Sixty-two units, 10048 through 10109. 667 starts at 10110.
            return CachedStrings[666] ?? DecodeAndCache(666, 10048, 62);
        }

        public static string LoadString667() {
            // Loaders 667 and 668 both read 17 units, at 10110 and 10127.
            return CachedStrings[667] ?? DecodeAndCache(667, 10110, 17);
        }

        public static string LoadString668() {
            return CachedStrings[668] ?? DecodeAndCache(668, 10127, 17);
        }

        public static string LoadString669() {
            return CachedStrings[669] ?? DecodeAndCache(669, 10144, 4);
        }

        public static string LoadString670() {
            return CachedStrings[670] ?? DecodeAndCache(670, 10148, 11);
        }

        public static string LoadString671() {
            return CachedStrings[671] ?? DecodeAndCache(671, 10159, 29);
        }

        public static string LoadString672() {
            // Loaders 672 and 673 both take 4 units, at 10188 and 10192.
            return CachedStrings[672] ?? DecodeAndCache(672, 10188, 4);
        }

        public static string LoadString673() {
            return CachedStrings[673] ?? DecodeAndCache(673, 10192, 4);
        }

        public static string LoadString674() {
            // Sixty-five units from 10196 cover 10196 through 10260, which places the run of
            // two-unit loaders at 10261.
            return CachedStrings[674] ?? DecodeAndCache(674, 10196, 65);
        }

        public static string LoadString675() {
            // Loaders 675 to 678 are two-unit ranges at 10261, 10263, 10265 and 10267. Loader 679
            // then takes 36 units from 10269. Loaders 680 and 681 continue at 10305 and 10307.
            return CachedStrings[675] ?? DecodeAndCache(675, 10261, 2);
        }

        public static string LoadString676() {
            return CachedStrings[676] ?? DecodeAndCache(676, 10263, 2);
        }

        public static string LoadString677() {
            return CachedStrings[677] ?? DecodeAndCache(677, 10265, 2);
        }

        public static string LoadString678() {
            return CachedStrings[678] ?? DecodeAndCache(678, 10267, 2);
        }

        public static string LoadString679() {
            return CachedStrings[679] ?? DecodeAndCache(679, 10269, 36);
        }

        public static string LoadString680() {
            return CachedStrings[680] ?? DecodeAndCache(680, 10305, 2);
        }

        public static string LoadString681() {
            return CachedStrings[681] ?? DecodeAndCache(681, 10307, 2);
        }

        public static string LoadString682() {
            // Loader 681's two units end with offset 10308, so 682 starts at 10309 and takes 5.
            return CachedStrings[682] ?? DecodeAndCache(682, 10309, 5);
        }

        public static string LoadString683() {
            return CachedStrings[683] ?? DecodeAndCache(683, 10314, 12);
        }

        public static string LoadString684() {
            return CachedStrings[684] ?? DecodeAndCache(684, 10326, 22);
        }

        public static string LoadString685() {
            // Two units, 10348 and 10349.
            return CachedStrings[685] ?? DecodeAndCache(685, 10348, 2);
        }

        public static string LoadString686() {
            return CachedStrings[686] ?? DecodeAndCache(686, 10350, 9);
        }

        public static string LoadString687() {
            return CachedStrings[687] ?? DecodeAndCache(687, 10359, 15);
        }

        public static string LoadString688() {
            // Thirty-three units, 10374 through 10406.
            return CachedStrings[688] ?? DecodeAndCache(688, 10374, 33);
        }

        public static string LoadString689() {
            return CachedStrings[689] ?? DecodeAndCache(689, 10407, 8);
        }

        public static string LoadString690() {
            return CachedStrings[690] ?? DecodeAndCache(690, 10415, 19);
        }

        public static string LoadString691() {
            // Forty-eight units, 10434 through 10481. 692 starts at 10482.
            return CachedStrings[691] ?? DecodeAndCache(691, 10434, 48);
        }

        public static string LoadString692() {
            return CachedStrings[692] ?? DecodeAndCache(692, 10482, 7);
        }

        public static string LoadString693() {
            return CachedStrings[693] ?? DecodeAndCache(693, 10489, 12);
        }

        public static string LoadString694() {
            // Loaders 694 and 695 both take 20 units, at 10501 and 10521.
            return CachedStrings[694] ?? DecodeAndCache(694, 10501, 20);
        }

        public static string LoadString695() {
            return CachedStrings[695] ?? DecodeAndCache(695, 10521, 20);
        }

        public static string LoadString696() {
            return CachedStrings[696] ?? DecodeAndCache(696, 10541, 4);
        }

        public static string LoadString697() {
            // Loaders 697 and 698 each read 18 units, at 10545 and 10563.
            return CachedStrings[697] ?? DecodeAndCache(697, 10545, 18);
        }

        public static string LoadString698() {
            return CachedStrings[698] ?? DecodeAndCache(698, 10563, 18);
        }

        public static string LoadString699() {
            // This range spans 93 units, from 10581 to 10674, where 700 begins.
            return CachedStrings[699] ?? DecodeAndCache(699, 10581, 93);
        }

        public static string LoadString700() {
            // Loaders 700 and 701 each take 12 units, at 10674 and 10686.
            return CachedStrings[700] ?? DecodeAndCache(700, 10674, 12);
        }

        public static string LoadString701() {
            return CachedStrings[701] ?? DecodeAndCache(701, 10686, 12);
        }

        public static string LoadString702() {
            return CachedStrings[702] ?? DecodeAndCache(702, 10698, 5);
        }

        public static string LoadString703() {
            // Here the start 10703 ends in the same digits as the index 703, but the two are
            // unrelated: the start comes from the chain, 10698 + 5.
            return CachedStrings[703] ?? DecodeAndCache(703, 10703, 5);
        }

        public static string LoadString704() {
            return CachedStrings[704] ?? DecodeAndCache(704, 10708, 13);
        }

        public static string LoadString705() {
            // Loaders 705 and 706 take 43 and 44 units, from 10721 up to 10808.
            return CachedStrings[705] ?? DecodeAndCache(705, 10721, 43);
        }

        public static string LoadString706() {
            return CachedStrings[706] ?? DecodeAndCache(706, 10764, 44);
        }

        public static string LoadString707() {
            return CachedStrings[707] ?? DecodeAndCache(707, 10808, 4);
        }

        public static string LoadString708() {
            return CachedStrings[708] ?? DecodeAndCache(708, 10812, 7);
        }

        public static string LoadString709() {
            return CachedStrings[709] ?? DecodeAndCache(709, 10819, 34);
        }

        public static string LoadString710() {
            return CachedStrings[710] ?? DecodeAndCache(710, 10853, 7);
        }

        public static string LoadString711() {
            // Loaders 711 and 712 take 43 and 42 units, from 10860 up to 10945.
            return CachedStrings[711] ?? DecodeAndCache(711, 10860, 43);
        }

        public static string LoadString712() {
            return CachedStrings[712] ?? DecodeAndCache(712, 10903, 42);
        }

        public static string LoadString713() {
            return CachedStrings[713] ?? DecodeAndCache(713, 10945, 8);
        }

        public static string LoadString714() {
            return CachedStrings[714] ?? DecodeAndCache(714, 10953, 9);
        }

        public static string LoadString715() {
            // Forty-five units, 10962 through 11006. Loader 717 takes 46 units from 11017.
            return CachedStrings[715] ?? DecodeAndCache(715, 10962, 45);
        }

        public static string LoadString716() {
            return CachedStrings[716] ?? DecodeAndCache(716, 11007, 10);
        }

        public static string LoadString717() {
            return CachedStrings[717] ?? DecodeAndCache(717, 11017, 46);
        }

        public static string LoadString718() {
            return CachedStrings[718] ?? DecodeAndCache(718, 11063, 6);
        }

        public static string LoadString719() {
            return CachedStrings[719] ?? DecodeAndCache(719, 11069, 8);
        }

        public static string LoadString720() {
            // Forty-four units, 11077 through 11120. Loader 722 later takes 46 from 11131.
            return CachedStrings[720] ?? DecodeAndCache(720, 11077, 44);
        }

        public static string LoadString721() {
            return CachedStrings[721] ?? DecodeAndCache(721, 11121, 10);
        }

        public static string LoadString722() {
            return CachedStrings[722] ?? DecodeAndCache(722, 11131, 46);
        }

        public static string LoadString723() {
            return CachedStrings[723] ?? DecodeAndCache(723, 11177, 30);
        }

        public static string LoadString724() {
            return CachedStrings[724] ?? DecodeAndCache(724, 11207, 12);
        }

        public static string LoadString725() {
            // Forty units, 11219 through 11258. Loaders 736 and 745 also use a length of 40.
            return CachedStrings[725] ?? DecodeAndCache(725, 11219, 40);
        }

        public static string LoadString726() {
            return CachedStrings[726] ?? DecodeAndCache(726, 11259, 6);
        }

        public static string LoadString727() {
            return CachedStrings[727] ?? DecodeAndCache(727, 11265, 34);
        }

        public static string LoadString728() {
            return CachedStrings[728] ?? DecodeAndCache(728, 11299, 10);
        }

        public static string LoadString729() {
            return CachedStrings[729] ?? DecodeAndCache(729, 11309, 38);
        }

        public static string LoadString730() {
            return CachedStrings[730] ?? DecodeAndCache(730, 11347, 31);
        }

        public static string LoadString731() {
            return CachedStrings[731] ?? DecodeAndCache(731, 11378, 32);
        }

        public static string LoadString732() {
            return CachedStrings[732] ?? DecodeAndCache(732, 11410, 10);
        }

        public static string LoadString733() {
            return CachedStrings[733] ?? DecodeAndCache(733, 11420, 14);
        }

        public static string LoadString734() {
            return CachedStrings[734] ?? DecodeAndCache(734, 11434, 42);
        }

        public static string LoadString735() {
            return CachedStrings[735] ?? DecodeAndCache(735, 11476, 12);
        }

        public static string LoadString736() {
            // Forty units again, 11488 through 11527, the same length as 725 but starting 269
            // units later.
            return CachedStrings[736] ?? DecodeAndCache(736, 11488, 40);
        }

        public static string LoadString737() {
            return CachedStrings[737] ?? DecodeAndCache(737, 11528, 6);
        }

        public static string LoadString738() {
            return CachedStrings[738] ?? DecodeAndCache(738, 11534, 34);
        }

        public static string LoadString739() {
            // Loaders 739 and 740 each take 12 units, at 11568 and 11580.
            return CachedStrings[739] ?? DecodeAndCache(739, 11568, 12);
        }

        public static string LoadString740() {
            return CachedStrings[740] ?? DecodeAndCache(740, 11580, 12);
        }

        public static string LoadString741() {
            return CachedStrings[741] ?? DecodeAndCache(741, 11592, 34);
        }

        public static string LoadString742() {
            return CachedStrings[742] ?? DecodeAndCache(742, 11626, 35);
        }

        public static string LoadString743() {
            return CachedStrings[743] ?? DecodeAndCache(743, 11661, 8);
        }

        public static string LoadString744() {
            return CachedStrings[744] ?? DecodeAndCache(744, 11669, 38);
        }

        public static string LoadString745() {
            return CachedStrings[745] ?? DecodeAndCache(745, 11707, 40);
        }

        public static string LoadString746() {
            return CachedStrings[746] ?? DecodeAndCache(746, 11747, 13);
        }

        public static string LoadString747() {
            // Forty-eight units, 11760 through 11807.
            return CachedStrings[747] ?? DecodeAndCache(747, 11760, 48);
        }

        public static string LoadString748() {
            // Thirty-two units, 11808 through 11839. This places 749 at 11840.
            return CachedStrings[748] ?? DecodeAndCache(748, 11808, 32);
        }

        /// <summary>
        /// Reading index 749 needs CachedStrings to have a length of at least 750. With a shorter
        /// array, this loader throws before any decode happens.
        /// </summary>
        public static string LoadString749() {
            // This is the last loader in this run. Its range ends at 11840 + 8 = 11848. A loader
            // added after it would start at 11848 and use index 750 both in the array read and as
            // the first argument.
            return CachedStrings[749] ?? DecodeAndCache(749, 11840, 8);
        }
    }
}
