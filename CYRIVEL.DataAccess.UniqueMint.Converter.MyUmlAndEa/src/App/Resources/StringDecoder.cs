/*
 * Supplies strings 1118 through 1187 on demand, one public static method per index, as one portion
 * of the partial StringDecoder class. Each method first reads its own slot of CachedStrings and
 * returns it when that slot is not null. Only a null slot leads to a call to DecodeAndCache, which
 * gets the slot index together with two numbers. Across the methods, the second number of each
 * call equals the previous call's second number plus its third, so the calls form one running sum
 * from 19763 up to 20717 plus 10. The methods share no state besides CachedStrings.
 */
namespace App.Resources
{
	internal partial class StringDecoder
	{
		public static string GetString1118()
		{
			// With ??, a non-null slot is returned without calling DecodeAndCache. With a null
			// slot, index 1118 is passed along with 19763 and 10. Adding those gives 19773, which
			// is exactly the second argument GetString1119 uses.
			return CachedStrings[1118] ?? DecodeAndCache(1118, 19763, 10);
		}

		public static string GetString1119()
		{
			// The running sum continues here: 19773 + 11 = 19784 for GetString1120. Editing one
			// third argument breaks this link for every call that follows unless the later second
			// arguments are shifted too.
			return CachedStrings[1119] ?? DecodeAndCache(1119, 19773, 11);
		}

		public static string GetString1120()
		{
			return CachedStrings[1120] ?? DecodeAndCache(1120, 19784, 10);
		}

		public static string GetString1121()
		{
			return CachedStrings[1121] ?? DecodeAndCache(1121, 19794, 14);
		}

		public static string GetString1122()
		{
			return CachedStrings[1122] ?? DecodeAndCache(1122, 19808, 11);
		}

		public static string GetString1123()
		{
			// 27 is a larger third argument than its neighbours, and the sum still holds: 19819 +
			// 27 = 19846 for GetString1124.
			return CachedStrings[1123] ?? DecodeAndCache(1123, 19819, 27);
		}

		public static string GetString1124()
		{
			return CachedStrings[1124] ?? DecodeAndCache(1124, 19846, 16);
		}

		public static string GetString1125()
		{
			return CachedStrings[1125] ?? DecodeAndCache(1125, 19862, 14);
		}

		public static string GetString1126()
		{
			return CachedStrings[1126] ?? DecodeAndCache(1126, 19876, 31);
		}

		public static string GetString1127()
		{
			return CachedStrings[1127] ?? DecodeAndCache(1127, 19907, 14);
		}

		public static string GetString1128()
		{
			return CachedStrings[1128] ?? DecodeAndCache(1128, 19921, 17);
		}

		public static string GetString1129()
		{
			return CachedStrings[1129] ?? DecodeAndCache(1129, 19938, 10);
		}

		public static string GetString1130()
		{
			return CachedStrings[1130] ?? DecodeAndCache(1130, 19948, 5);
		}

		public static string GetString1131()
		{
			// Small third arguments keep the same rule: 19953 follows 19948 + 5 from
			// GetString1130, and 19953 + 2 = 19955 for GetString1132.
			return CachedStrings[1131] ?? DecodeAndCache(1131, 19953, 2);
		}

		public static string GetString1132()
		{
			return CachedStrings[1132] ?? DecodeAndCache(1132, 19955, 10);
		}

		public static string GetString1133()
		{
			return CachedStrings[1133] ?? DecodeAndCache(1133, 19965, 4);
		}

		public static string GetString1134()
		{
			return CachedStrings[1134] ?? DecodeAndCache(1134, 19969, 10);
		}

		public static string GetString1135()
		{
			return CachedStrings[1135] ?? DecodeAndCache(1135, 19979, 7);
		}

		public static string GetString1136()
		{
			return CachedStrings[1136] ?? DecodeAndCache(1136, 19986, 9);
		}

		public static string GetString1137()
		{
			return CachedStrings[1137] ?? DecodeAndCache(1137, 19995, 10);
		}

		public static string GetString1138()
		{
			return CachedStrings[1138] ?? DecodeAndCache(1138, 20005, 16);
		}

		public static string GetString1139()
		{
			return CachedStrings[1139] ?? DecodeAndCache(1139, 20021, 7);
		}

		public static string GetString1140()
		{
			return CachedStrings[1140] ?? DecodeAndCache(1140, 20028, 7);
		}

		public static string GetString1141()
		{
			return CachedStrings[1141] ?? DecodeAndCache(1141, 20035, 17);
		}

		public static string GetString1142()
		{
			return CachedStrings[1142] ?? DecodeAndCache(1142, 20052, 13);
		}

		public static string GetString1143()
		{
			return CachedStrings[1143] ?? DecodeAndCache(1143, 20065, 20);
		}

		public static string GetString1144()
		{
			return CachedStrings[1144] ?? DecodeAndCache(1144, 20085, 3);
		}

		public static string GetString1145()
		{
			return CachedStrings[1145] ?? DecodeAndCache(1145, 20088, 11);
		}

		public static string GetString1146()
		{
			return CachedStrings[1146] ?? DecodeAndCache(1146, 20099, 25);
		}

		public static string Text1147()
		{
			// Methods named Text follow the same pattern as the GetString ones, and the different
			// name does not change which slot is read. 20124 here follows 20099 + 25 from
			// GetString1146.
			return CachedStrings[1147] ?? DecodeAndCache(1147, 20124, 17);
		}

		public static string Text1148()
		{
			return CachedStrings[1148] ?? DecodeAndCache(1148, 20141, 8);
		}

		public static string Text1149()
		{
			return CachedStrings[1149] ?? DecodeAndCache(1149, 20149, 7);
		}

		public static string Text1150()
		{
			return CachedStrings[1150] ?? DecodeAndCache(1150, 20156, 9);
		}

		public static string Text1151()
		{
			return CachedStrings[1151] ?? DecodeAndCache(1151, 20165, 8);
		}

		public static string Text1152()
		{
			return CachedStrings[1152] ?? DecodeAndCache(1152, 20173, 17);
		}

		public static string Text1153()
		{
			return CachedStrings[1153] ?? DecodeAndCache(1153, 20190, 13);
		}

		public static string GetString1154()
		{
			return CachedStrings[1154] ?? DecodeAndCache(1154, 20203, 8);
		}

		public static string GetString1155()
		{
			// 38 is among the largest third arguments in this portion; 20211 + 38 = 20249, the
			// second argument of GetString1156.
			return CachedStrings[1155] ?? DecodeAndCache(1155, 20211, 38);
		}

		public static string GetString1156()
		{
			return CachedStrings[1156] ?? DecodeAndCache(1156, 20249, 9);
		}

		public static string GetString1157()
		{
			return CachedStrings[1157] ?? DecodeAndCache(1157, 20258, 13);
		}

		public static string GetString1158()
		{
			return CachedStrings[1158] ?? DecodeAndCache(1158, 20271, 22);
		}

		public static string GetString1159()
		{
			return CachedStrings[1159] ?? DecodeAndCache(1159, 20293, 24);
		}

		public static string Text1160()
		{
			return CachedStrings[1160] ?? DecodeAndCache(1160, 20317, 8);
		}

		public static string Text1161()
		{
			// With a third argument of 2, the next value is 20325 + 2 = 20327, used by Text1162.
			return CachedStrings[1161] ?? DecodeAndCache(1161, 20325, 2);
		}

		public static string Text1162()
		{
			return CachedStrings[1162] ?? DecodeAndCache(1162, 20327, 6);
		}

		public static string Text1163()
		{
			return CachedStrings[1163] ?? DecodeAndCache(1163, 20333, 6);
		}

		public static string Text1164()
		{
			return CachedStrings[1164] ?? DecodeAndCache(1164, 20339, 23);
		}

		public static string Text1165()
		{
			return CachedStrings[1165] ?? DecodeAndCache(1165, 20362, 15);
		}

		public static string Text1166()
		{
			return CachedStrings[1166] ?? DecodeAndCache(1166, 20377, 10);
		}

		public static string Text1167()
		{
			return CachedStrings[1167] ?? DecodeAndCache(1167, 20387, 18);
		}

		public static string Text1168()
		{
			return CachedStrings[1168] ?? DecodeAndCache(1168, 20405, 18);
		}

		public static string Text1169()
		{
			return CachedStrings[1169] ?? DecodeAndCache(1169, 20423, 11);
		}

		public static string Text1170()
		{
			return CachedStrings[1170] ?? DecodeAndCache(1170, 20434, 8);
		}

		public static string Text1171()
		{
			return CachedStrings[1171] ?? DecodeAndCache(1171, 20442, 14);
		}

		public static string Text1172()
		{
			return CachedStrings[1172] ?? DecodeAndCache(1172, 20456, 12);
		}

		public static string Text1173()
		{
			return CachedStrings[1173] ?? DecodeAndCache(1173, 20468, 17);
		}

		public static string Text1174()
		{
			return CachedStrings[1174] ?? DecodeAndCache(1174, 20485, 17);
		}

		public static string Text1175()
		{
			// 1 is the smallest third argument shown. 20502 + 1 = 20503, which is Text1176's
			// second argument.
			return CachedStrings[1175] ?? DecodeAndCache(1175, 20502, 1);
		}

		public static string Text1176()
		{
			return CachedStrings[1176] ?? DecodeAndCache(1176, 20503, 8);
		}

		public static string GetString1177()
		{
			// The naming switches back to GetString here with no break in the sum: 20511 follows
			// 20503 + 8 from Text1176.
			return CachedStrings[1177] ?? DecodeAndCache(1177, 20511, 29);
		}

		public static string GetString1178()
		{
			return CachedStrings[1178] ?? DecodeAndCache(1178, 20540, 10);
		}

		public static string GetString1179()
		{
			return CachedStrings[1179] ?? DecodeAndCache(1179, 20550, 10);
		}

		public static string GetString1180()
		{
			return CachedStrings[1180] ?? DecodeAndCache(1180, 20560, 24);
		}

		public static string GetString1181()
		{
			return CachedStrings[1181] ?? DecodeAndCache(1181, 20584, 17);
		}

		public static string GetString1182()
		{
			return CachedStrings[1182] ?? DecodeAndCache(1182, 20601, 27);
		}

		public static string GetString1183()
		{
			return CachedStrings[1183] ?? DecodeAndCache(1183, 20628, 22);
		}

		public static string GetString1184()
		{
			return CachedStrings[1184] ?? DecodeAndCache(1184, 20650, 11);
		}

		public static string GetString1185()
		{
			return CachedStrings[1185] ?? DecodeAndCache(1185, 20661, 17);
		}

		public static string GetString1186()
		{
			// 39 is the largest third argument shown; 20678 + 39 = 20717 for GetString1187.
			return CachedStrings[1186] ?? DecodeAndCache(1186, 20678, 39);
		}

		public static string GetString1187()
		{
			// After this last entry the running sum reaches 20717 + 10 = 20727. In every method
			// the index passed to DecodeAndCache matches both the CachedStrings slot and the
			// number in the method's name. Changing one without the others would read one slot
			// while handing a different index to DecodeAndCache.
			return CachedStrings[1187] ?? DecodeAndCache(1187, 20717, 10);
		}
	}
}
