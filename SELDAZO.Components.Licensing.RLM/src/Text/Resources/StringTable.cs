/*
 * Holds 118 strings as one masked UTF-8 byte block and gives each string its own getter. The
 * static constructor unmasks the whole block in place once, before any member runs, and allocates
 * an empty cache. Each GetStringN reads cache slot N and calls Decode only while that slot is
 * still null. Decode turns a fixed byte slice into a string and stores it, so later calls return
 * the stored string. The slices sit end to end: each getter's offset equals the previous offset
 * plus its length.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace Text.Resources
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// After the static constructor finishes, this array holds plain UTF-8 bytes rather than
		/// the literal values; readonly fixes only the reference, so the contents are rewritten in
		/// place.
		/// </summary>
		internal static readonly byte[] encodedBytes;

		/// <summary>
		/// One slot per getter, indexed by the number in the getter's name; a null slot means that
		/// string has not been decoded yet.
		/// </summary>
		internal static readonly string[] stringCache;

		/// <summary>
		/// The runtime runs this once, before the first getter call, so every getter sees unmasked
		/// bytes and an allocated cache.
		/// </summary>
		static StringTable()
		{
			// The slices used by the getters must match this layout exactly; shifting any byte
			// moves every later string.
			encodedBytes = new byte[]
			{
				230, 194, 203, 204, 192, 220, 201, 141, 207, 194,
				217, 129, 206, 198, 210, 192, 154, 216, 208, 216,
				208, 216, 217, 217, 156, 147, 254, 222, 194, 222,
				210, 204, 227, 229, 239, 169, 226, 230, 255, 249,
				231, 237, 229, 243, 245, 169, 170, 171, 200, 215,
				213, 185, 250, 246, 253, 250, 252, 252, 227, 229,
				255, 244, 180, 249, 133, 140, 210, 201, 149, 223,
				145, 163, 141, 195, 178, 173, 171, 199, 128, 140,
				155, 156, 150, 150, 141, 139, 149, 158, 210, 159,
				159, 150, 214, 135, 149, 129, 162, 235, 184, 187,
				161, 185, 165, 169, 167, 167, 225, 132, 190, 164,
				161, 181, 174, 178, 183, 183, 254, 168, 180, 180,
				190, 182, 240, 180, 184, 182, 182, 185, 67, 69,
				79, 9, 66, 70, 79, 72, 76, 80, 73, 79,
				65, 7, 64, 76, 91, 92, 86, 86, 77, 75,
				85, 94, 65, 29, 124, 88, 85, 82, 90, 70,
				111, 120, 122, 102, 111, 98, 101, 99, 101, 45,
				108, 104, 101, 99, 97, 104, 117, 53, 116, 112,
				125, 92, 115, 104, 126, 119, 48, 127, 121, 99,
				52, 115, 3, 5, 12, 73, 7, 1, 31, 25,
				3, 15, 12, 65, 10, 14, 7, 0, 20, 8,
				29, 67, 94, 88, 91, 62, 29, 3, 9, 24,
				24, 16, 84, 82, 109, 107, 60, 38, 110, 104,
				8, 36, 38, 99, 46, 46, 50, 103, 39, 42,
				42, 34, 120, 126, 121, 101, 124, 25, 55, 32,
				36, 56, 56, 54, 32, 60, 197, 197, 136, 192,
				221, 143, 194, 200, 213, 198, 210, 129, 210, 207,
				197, 203, 154, 200, 215, 204, 204, 220, 217, 147,
				254, 218, 213, 211, 211, 197, 248, 220, 239, 233,
				237, 251, 164, 161, 224, 228, 225, 193, 225, 226,
				237, 238, 234, 226, 186, 238, 232, 185, 247, 241,
				253, 254, 230, 250, 230, 244, 182, 251, 253, 246,
				143, 133, 155, 140, 157, 193, 194, 195, 171, 141,
				129, 130, 146, 142, 146, 128, 150, 146, 155, 156,
				144, 140, 153, 208, 223, 138, 137, 136, 143, 186,
				185, 145, 174, 131, 128, 164, 163, 188, 191, 171,
				164, 165, 238, 173, 175, 164, 134, 164, 185, 176,
				189, 189, 254, 170, 172, 253, 187, 189, 177, 178,
				162, 190, 162, 176, 10, 71, 65, 74, 75, 65,
				95, 72, 24, 3, 101, 83, 84, 72, 86, 5,
				87, 84, 78, 80, 80, 88, 28, 84, 92, 82,
				83, 69, 95, 65, 81, 21, 102, 98, 107, 108,
				96, 124, 105, 45, 100, 106, 108, 100, 38, 32,
				127, 53, 103, 60, 56, 109, 113, 63, 59, 102,
				35, 110, 55, 67, 115, 113, 102, 112, 25, 3,
				1, 7, 9, 79, 0, 4, 1, 6, 14, 18,
				3, 20, 74, 75, 84, 51, 55, 42, 42, 95,
				92, 60, 60, 42, 80, 10, 70, 10, 49, 7,
				56, 36, 58, 105, 57, 39, 37, 33, 39, 99,
				33, 49, 54, 43, 61, 44, 52, 60, 120, 53,
				55, 60, 57, 51, 33, 54, 112, 55, 63, 59,
				49, 123, 230, 194, 203, 204, 192, 220, 201, 141,
				196, 202, 204, 196, 134, 198, 200, 215, 223, 218,
				220, 192, 158, 218, 196, 212, 193, 199, 195, 139,
				150, 196, 209, 199, 252, 238, 250, 220, 252, 227,
				205, 253, 242, 239, 249, 232, 232, 224, 164, 227,
				246, 244, 249, 237, 247, 241, 251, 189, 254, 250,
				243, 244, 248, 228, 241, 181, 140, 132, 154, 201,
				187, 189, 160, 205, 197, 196, 206, 207, 200, 129,
				136, 138, 155, 143, 145, 151, 153, 210, 210, 145,
				155, 144, 165, 130, 147, 133, 178, 153, 165, 170,
				188, 160, 160, 168, 236, 229, 173, 165, 166, 173,
				175, 169, 161, 236, 170, 190, 170, 180, 191, 177,
				185, 179, 166, 158, 177, 178, 190, 190, 186, 176,
				10, 99, 71, 90, 90, 15, 101, 73, 24, 3,
				91, 17, 91, 107, 77, 70, 95, 85, 75, 92,
				4, 31, 112, 84, 81, 86, 94, 66, 83, 23,
				82, 90, 102, 111, 109, 123, 52, 47, 119, 61,
				127, 79, 105, 98, 99, 105, 119, 96, 32, 59,
				72, 107, 113, 123, 105, 126, 102, 93, 113, 124,
				115, 45, 52, 110, 90, 22, 36, 0, 13, 10,
				2, 30, 7, 89, 64, 49, 20, 8, 0, 16,
				25, 15, 46, 28, 12, 12, 21, 18, 28, 73,
				80, 10, 70, 10, 56, 28, 41, 46, 38, 58,
				43, 117, 108, 1, 43, 32, 37, 47, 53, 34,
				20, 55, 53, 63, 45, 58, 42, 101, 124, 38,
				98, 46, 28, 56, 53, 50, 58, 38, 207, 145,
				136, 229, 199, 204, 201, 195, 209, 198, 246, 196,
				212, 212, 205, 202, 212, 129, 152, 194, 142, 194,
				240, 212, 209, 214, 222, 194, 211, 141, 148, 252,
				249, 248, 253, 236, 252, 181, 172, 246, 178, 254,
				204, 232, 229, 226, 234, 246, 255, 161, 184, 208,
				237, 236, 233, 248, 246, 169, 176, 234, 166, 234,
				216, 252, 137, 142, 134, 154, 139, 213, 204, 169,
				131, 154, 147, 179, 131, 138, 133, 140, 148, 146,
				150, 158, 196, 223, 135, 205, 143, 191, 153, 146,
				147, 153, 135, 144, 240, 235, 141, 177, 190, 166,
				190, 172, 182, 170, 175, 175, 230, 188, 244, 184,
				150, 178, 187, 188, 176, 172, 185, 231, 242, 144,
				165, 162, 162, 184, 185, 176, 88, 17, 8, 82,
				30, 82, 96, 68, 65, 70, 78, 82, 67, 29,
				4, 102, 85, 85, 76, 75, 95, 92, 72, 7,
				18, 72, 0, 76, 122, 94, 87, 80, 100, 120,
				109, 51, 46, 71, 99, 126, 118, 35, 73, 69,
				60, 39, 127, 53, 103, 87, 113, 122, 123, 113,
				111, 120, 40, 51, 88, 126, 122, 115, 64, 124,
				7, 14, 82, 73, 21, 95, 17, 33, 11, 0,
				5, 15, 21, 2, 94, 69, 55, 18, 22, 87,
				94, 60, 20, 24, 17, 24, 31, 4, 2, 87,
				32, 28, 39, 46, 114, 105, 53, 127, 49, 1,
				43, 32, 37, 47, 53, 34, 126, 101, 9, 51,
				57, 43, 59, 101, 124, 38, 98, 46, 28, 56,
				53, 50, 58, 38, 207, 145, 136, 228, 207, 215,
				130, 141, 241, 203, 193, 211, 195, 157, 132, 222,
				138, 198, 244, 208, 221, 218, 210, 206, 215, 137,
				144, 254, 198, 195, 221, 218, 228, 248, 178, 169,
				245, 191, 241, 193, 235, 224, 229, 239, 245, 226,
				190, 165, 206, 226, 232, 252, 164, 191, 231, 173,
				239, 223, 249, 242, 243, 249, 231, 240, 208, 203,
				187, 157, 143, 155, 137, 215, 194, 152, 208, 156,
				170, 142, 135, 128, 148, 136, 157, 195, 222, 182,
				146, 137, 151, 129, 158, 144, 154, 215, 167, 129,
				171, 191, 173, 243, 238, 180, 252, 176, 142, 170,
				163, 164, 168, 180, 161, 255, 250, 159, 189, 173,
				191, 188, 180, 184, 182, 151, 181, 188, 185, 237,
				244, 174, 26, 86, 100, 64, 77, 74, 66, 94,
				71, 25, 0, 101, 79, 70, 67, 75, 85, 72,
				76, 80, 93, 115, 83, 90, 8, 19, 75, 1,
				75, 123, 93, 86, 111, 101, 123, 108, 52, 47,
				95, 104, 112, 117, 101, 115, 38, 79, 107, 118,
				110, 33, 56, 98, 46, 98, 80, 116, 113, 118,
				126, 98, 115, 45, 52, 71, 5, 10, 5, 0,
				0, 8, 86, 77, 25, 83, 29, 45, 15, 4,
				1, 11, 9, 30, 66, 89, 44, 16, 29, 16,
				27, 29, 23, 81, 59, 22, 12, 91, 106, 15,
				41, 48, 61, 117, 108, 54, 114, 62, 12, 40,
				37, 34, 42, 54, 63, 97, 120, 11, 49, 62,
				49, 52, 60, 52, 112, 28, 55, 47, 116, 25,
				195, 200, 205, 199, 221, 202, 223, 151, 130, 216,
				144, 220, 234, 206, 199, 192, 212, 200, 221, 131,
				158, 196, 140, 192, 251, 221, 198, 208, 218, 222,
				208, 227, 235, 231, 225, 237, 194, 230, 239, 232,
				236, 240, 229, 187, 166, 252, 180, 248, 186, 246,
				247, 253, 251, 217, 233, 241, 254, 199, 226, 248,
				247, 251, 216, 252, 137, 142, 134, 154, 139, 213,
				204, 185, 144, 138, 129, 141, 198, 156, 212, 152,
				155, 141, 153, 144, 146, 158, 158, 145, 151, 134,
				158, 189, 159, 148, 145, 155, 185, 174, 242, 233,
				130, 174, 191, 185, 226, 166, 178, 179, 169, 181,
				254, 229, 161, 235, 165, 151, 145, 145, 153, 158,
				186, 182, 179, 186, 191, 185, 179, 245, 70, 66,
				75, 76, 64, 92, 73, 3, 12, 13, 114, 68,
				87, 82, 65, 86, 78, 82, 86, 94, 30, 80,
				90, 91, 94, 90, 94, 84, 22, 81, 88, 90,
				107, 127, 97, 103, 105, 47, 96, 100, 97, 102,
				110, 114, 99, 41, 42, 43, 72, 126, 108, 108,
				108, 113, 117, 115, 117, 51, 127, 119, 112, 123,
				125, 123, 15, 75, 14, 5, 1, 14, 24, 4,
				12, 4, 64, 13, 15, 4, 1, 11, 9, 30,
				86, 87, 80, 45, 25, 17, 23, 18, 3, 24,
				24, 16, 84, 25, 35, 40, 45, 39, 61, 42,
				98, 99, 108, 16, 57, 50, 50, 34, 41, 9,
				53, 60, 63, 60, 44, 4, 2, 1, 33, 105,
				16, 12, 45, 102, 120, 40, 246, 201, 128, 150,
				146, 142, 228, 226, 241, 247, 220, 224, 232, 254,
				141, 217, 222, 192, 137, 149, 195, 243, 213, 222,
				215, 221, 195, 216, 216, 208, 148, 214, 229, 230,
				248, 230, 224, 234, 226, 249, 162, 231, 239, 228,
				245, 167, 234, 234, 238, 187, 235, 236, 238, 239,
				243, 239, 230, 179, 163, 163, 182, 245, 253, 225,
				202, 135, 129, 135, 155, 151, 185, 131, 145, 150,
				144, 145, 137, 149, 144, 128, 158, 219, 136, 149,
				159, 139, 154, 146, 128, 158, 208, 151, 153, 133,
				212, 153, 163, 168, 173, 167, 189, 166, 162, 170,
				226, 160, 175, 172, 182, 168, 170, 160, 180, 175,
				141, 183, 173, 170, 172, 173, 189, 161, 164, 180,
				178, 247, 164, 185, 75, 95, 78, 70, 92, 66,
				127, 89, 67, 87, 85, 82, 107, 66, 87, 86,
				91, 92, 93, 102, 123, 71, 76, 84, 64, 86,
				84, 98, 66, 86, 64, 64, 121, 70, 109, 122,
				125, 110, 107, 104, 93, 79, 105, 98, 99, 105,
				119, 96, 92, 114, 116, 124, 91, 109, 110, 114,
				96, 64, 100, 112, 98, 98, 103, 88, 15, 24,
				27, 8, 9, 10, 51, 35, 13, 23, 35, 14,
				11, 23, 5, 17, 19, 25, 20, 28, 45, 11,
				29, 9, 7, 0, 61, 20, 5, 4, 21, 18,
				47, 20, 7, 60, 58, 0, 42, 0, 35, 42,
				46, 53, 35, 41, 37, 43, 57, 62, 11, 45,
				63, 43, 41, 46, 31, 54, 35, 34, 55, 48,
				49, 10, 249, 222, 203, 202, 203, 220, 223, 223,
				206, 206, 255, 200, 200, 206, 208, 133, 205, 210,
				204, 209, 158, 211, 213, 222, 215, 221, 195, 212,
				230, 214, 192, 221, 176, 171, 175, 242, 190, 242,
				171, 195, 237, 163, 236, 232, 229, 226, 234, 246,
				255, 187, 254, 240, 242, 250, 188, 251, 253, 230,
				254, 245, 172, 183, 179, 238, 218, 150, 207, 199,
				206, 170, 158, 159, 141, 145, 218, 193, 157, 214,
				153, 204, 191, 137, 138, 150, 140, 223, 149, 147,
				155, 135, 153, 144, 154, 158, 135, 156, 164, 172,
				232, 155, 130, 130, 236, 161, 171, 160, 165, 175,
				181, 174, 170, 162, 250, 184, 183, 180, 174, 176,
				178, 184, 188, 167, 240, 166, 191, 163, 188, 245,
				70, 66, 75, 76, 64, 92, 73, 125, 67, 87,
				72, 27, 6, 0, 95, 21, 71, 28, 22, 25,
				123, 77, 78, 82, 64, 9, 16, 74, 7, 74,
				29, 121, 67, 72, 77, 71, 93, 74, 44, 97,
				107, 102, 98, 100, 116, 39, 36, 37, 106, 126,
				106, 116, 127, 113, 121, 115, 102, 51, 101, 127,
				117, 120, 97, 123, 30, 14, 12, 73, 6, 0,
				31, 25, 11, 7, 93, 37, 35, 42, 43, 54,
				14, 26, 10, 13, 94, 59, 25, 16, 29, 95,
				80, 2, 2, 22, 0, 79, 106, 14, 58, 59,
				33, 61, 108, 58, 42, 42, 44, 36, 102, 52,
				48, 36, 40, 47, 49, 55, 57, 127, 40, 47,
				59, 50, 60, 113, 38, 50, 38, 60, 197, 207,
				146, 234, 198, 202, 207, 198, 238, 202, 195, 196,
				200, 212, 193, 133, 217, 211, 221, 218, 213, 208,
				201, 201, 146, 213, 209, 216, 218, 210, 208, 143,
				170, 172, 243, 185, 243, 168, 207, 229, 231, 224,
				235, 205, 239, 228, 225, 235, 233, 254, 184, 250,
				246, 250, 255, 246, 253, 230, 228, 177, 249, 252,
				186, 214, 130, 142, 139, 130, 162, 134, 143, 136,
				140, 144, 133, 205, 198, 171, 141, 134, 159, 149,
				139, 156, 222, 137, 157, 145, 155, 151, 220, 209,
				146, 150, 141, 134, 234, 185, 173, 164, 175, 166,
				162, 164, 172, 164, 250, 225, 133, 175, 161, 166,
				177, 151, 177, 186, 187, 177, 175, 184, 254, 243,
				179, 185, 179, 180, 191, 186, 95, 95, 4, 9,
				65, 91, 68, 72, 80, 3, 73, 82, 85, 82,
				65, 5, 18, 27, 24, 16, 114, 86, 95, 88,
				92, 64, 89, 95, 81, 23, 81, 71, 120, 100,
				122, 51, 77, 103, 105, 110, 105, 79, 105, 98,
				99, 105, 119, 96, 54, 59, 123, 113, 123, 124,
				119, 114, 103, 103, 60, 49, 82, 114, 121, 122,
				74, 39, 1, 10, 11, 1, 31, 8, 66, 6,
				24, 17, 15, 21, 1, 1, 57, 19, 29, 26,
				21, 51, 21, 30, 23, 29, 3, 20, 90, 87,
				23, 29, 47, 40, 35, 38, 59, 59, 96, 109,
				6, 38, 45, 46, 102, 38, 40, 55, 63, 58,
				60, 32, 126, 60, 46, 56, 51, 39, 53, 53,
				118, 56, 58, 117, 222, 195, 193, 218, 142, 220,
				213, 222, 214, 198, 205, 242, 195, 213, 210, 192,
				200, 155, 214, 214, 202, 159, 206, 216, 211, 208,
				216, 208, 212, 219, 209, 249, 227, 232, 237, 231,
				253, 230, 226, 234, 162, 230, 242, 243, 233, 245,
				190, 165, 206, 250, 245, 233, 251, 237, 245, 243,
				245, 179, 244, 244, 226, 242, 247, 225, 143, 143,
				210, 201, 198, 207, 160, 132, 129, 134, 142, 146,
				131, 199, 150, 138, 155, 150, 145, 151, 153, 223,
				153, 143, 128, 156, 130, 203, 222, 215, 143, 197,
				183, 235, 179, 248, 179, 239, 228, 182, 240, 190,
				233, 178, 163, 181, 178, 160, 168, 169, 180, 180,
				129, 182, 178, 180, 166, 243, 182, 176, 191, 187,
				177, 177, 4, 11, 109, 91, 92, 64, 94, 110,
				77, 71, 69, 27, 6, 92, 20, 88, 72, 87,
				85, 102, 90, 90, 81, 82, 119, 65, 66, 94,
				68, 23, 87, 71, 111, 106, 124, 96, 96, 104,
				44, 105, 107, 113, 101, 98, 114, 104, 118, 124,
				58, 60, 99, 41, 99, 56, 60, 123, 125, 97,
				48, 117, 127, 118, 115, 123, 5, 24, 28, 0,
				13, 79, 0, 2, 5, 67, 71, 26, 87, 26,
				67, 55, 54, 54, 39, 43, 49, 62, 49, 46,
				23, 7, 80, 20, 24, 1, 29, 7, 37, 37,
				37, 44, 32, 59, 118, 109, 57, 115, 61, 97,
				123, 103, 63, 116, 39, 102, 29, 43, 44, 48,
				46, 103, 114, 33, 60, 60, 9, 39, 33, 33,
				207, 197, 222, 137, 220, 202, 216, 216, 208, 205,
				197, 197, 134, 128, 223, 149, 199, 156, 202, 213,
				211, 224, 206, 210, 211, 222
			};
			// The loop touches every byte once; running it a second time would mask the data
			// again, so unmasking belongs only here.
			for (int i = 0; i < StringTable.encodedBytes.Length; i++)
			{
				// Each byte is XORed with its index and with 170, then cast to byte, so only the
				// low 8 bits of the index matter; index 1 gets mask 171, and index 256 gets the
				// same mask as index 0.
				StringTable.encodedBytes[i] = (byte)(StringTable.encodedBytes[i] ^ i ^ 170);
			}
			// The 118 slots match GetString0 through GetString117; a getter numbered 118 or higher
			// would throw IndexOutOfRangeException when it reads its slot.
			StringTable.stringCache = new string[118];
		}

		/// <summary>
		/// Offset and length count bytes, not characters, so a multi-byte UTF-8 character yields a
		/// string shorter than length. Two threads making a first call at once may each decode and
		/// store equal strings.
		/// </summary>
		private static string Decode(int index, int offset, int length)
		{
			// Throws ArgumentOutOfRangeException if offset plus length runs past the end of the
			// array.
			string text = Encoding.UTF8.GetString(StringTable.encodedBytes, offset, length);
			// Storing the result makes later calls return this instance; an empty result is
			// non-null, so it is cached too.
			StringTable.stringCache[index] = text;
			return text;
		}

		/// <summary>
		/// First slice, bytes 0 to 47 (48 bytes).
		/// </summary>
		public static string GetString0()
		{
			return StringTable.stringCache[0] ?? StringTable.Decode(0, 0, 48);
		}

		/// <summary>
		/// Bytes 48 to 70, starting where string 0 ends (0 + 48).
		/// </summary>
		public static string GetString1()
		{
			return StringTable.stringCache[1] ?? StringTable.Decode(1, 48, 23);
		}

		/// <summary>
		/// Bytes 71 to 106 (36 bytes).
		/// </summary>
		public static string GetString2()
		{
			return StringTable.stringCache[2] ?? StringTable.Decode(2, 71, 36);
		}

		/// <summary>
		/// Bytes 107 to 153 (47 bytes).
		/// </summary>
		public static string GetString3()
		{
			return StringTable.stringCache[3] ?? StringTable.Decode(3, 107, 47);
		}

		/// <summary>
		/// Bytes 154 to 161 (8 bytes).
		/// </summary>
		public static string GetString4()
		{
			return StringTable.stringCache[4] ?? StringTable.Decode(4, 154, 8);
		}

		/// <summary>
		/// Bytes 162 to 172 (11 bytes).
		/// </summary>
		public static string GetString5()
		{
			return StringTable.stringCache[5] ?? StringTable.Decode(5, 162, 11);
		}

		/// <summary>
		/// Bytes 173 to 180 (8 bytes).
		/// </summary>
		public static string GetString6()
		{
			return StringTable.stringCache[6] ?? StringTable.Decode(6, 173, 8);
		}

		/// <summary>
		/// Bytes 181 to 213 (33 bytes).
		/// </summary>
		public static string GetString7()
		{
			return StringTable.stringCache[7] ?? StringTable.Decode(7, 181, 33);
		}

		/// <summary>
		/// Single byte 214.
		/// </summary>
		public static string GetString8()
		{
			return StringTable.stringCache[8] ?? StringTable.Decode(8, 214, 1);
		}

		/// <summary>
		/// Bytes 215 to 223 (9 bytes).
		/// </summary>
		public static string GetString9()
		{
			return StringTable.stringCache[9] ?? StringTable.Decode(9, 215, 9);
		}

		/// <summary>
		/// Bytes 224 to 229 (6 bytes).
		/// </summary>
		public static string GetString10()
		{
			return StringTable.stringCache[10] ?? StringTable.Decode(10, 224, 6);
		}

		/// <summary>
		/// Bytes 230 to 243 (14 bytes).
		/// </summary>
		public static string GetString11()
		{
			return StringTable.stringCache[11] ?? StringTable.Decode(11, 230, 14);
		}

		/// <summary>
		/// Bytes 244 to 279 (36 bytes).
		/// </summary>
		public static string GetString12()
		{
			return StringTable.stringCache[12] ?? StringTable.Decode(12, 244, 36);
		}

		/// <summary>
		/// Bytes 280 to 291 (12 bytes).
		/// </summary>
		public static string GetString13()
		{
			return StringTable.stringCache[13] ?? StringTable.Decode(13, 280, 12);
		}

		/// <summary>
		/// Bytes 292 to 296 (5 bytes).
		/// </summary>
		public static string GetString14()
		{
			return StringTable.stringCache[14] ?? StringTable.Decode(14, 292, 5);
		}

		/// <summary>
		/// Bytes 297 to 327 (31 bytes).
		/// </summary>
		public static string GetString15()
		{
			return StringTable.stringCache[15] ?? StringTable.Decode(15, 297, 31);
		}

		/// <summary>
		/// Bytes 328 to 335 (8 bytes).
		/// </summary>
		public static string GetString16()
		{
			return StringTable.stringCache[16] ?? StringTable.Decode(16, 328, 8);
		}

		/// <summary>
		/// Length 0 reads no bytes, so this returns an empty string, which is then cached; offset
		/// 336 is not consumed.
		/// </summary>
		public static string GetString17()
		{
			return StringTable.stringCache[17] ?? StringTable.Decode(17, 336, 0);
		}

		/// <summary>
		/// Bytes 336 to 343; it starts at the same offset as string 17 because that string used
		/// zero bytes.
		/// </summary>
		public static string GetString18()
		{
			return StringTable.stringCache[18] ?? StringTable.Decode(18, 336, 8);
		}

		/// <summary>
		/// Single byte 344.
		/// </summary>
		public static string GetString19()
		{
			return StringTable.stringCache[19] ?? StringTable.Decode(19, 344, 1);
		}

		/// <summary>
		/// Bytes 345 to 361 (17 bytes).
		/// </summary>
		public static string GetString20()
		{
			return StringTable.stringCache[20] ?? StringTable.Decode(20, 345, 17);
		}

		/// <summary>
		/// Bytes 362 to 365 (4 bytes).
		/// </summary>
		public static string GetString21()
		{
			return StringTable.stringCache[21] ?? StringTable.Decode(21, 362, 4);
		}

		/// <summary>
		/// Bytes 366 to 393 (28 bytes).
		/// </summary>
		public static string GetString22()
		{
			return StringTable.stringCache[22] ?? StringTable.Decode(22, 366, 28);
		}

		/// <summary>
		/// Bytes 394 to 442 (49 bytes).
		/// </summary>
		public static string GetString23()
		{
			return StringTable.stringCache[23] ?? StringTable.Decode(23, 394, 49);
		}

		/// <summary>
		/// Bytes 443 to 464 (22 bytes).
		/// </summary>
		public static string GetString24()
		{
			return StringTable.stringCache[24] ?? StringTable.Decode(24, 443, 22);
		}

		/// <summary>
		/// Bytes 465 to 469 (5 bytes).
		/// </summary>
		public static string GetString25()
		{
			return StringTable.stringCache[25] ?? StringTable.Decode(25, 465, 5);
		}

		/// <summary>
		/// Bytes 470 to 473 (4 bytes).
		/// </summary>
		public static string GetString26()
		{
			return StringTable.stringCache[26] ?? StringTable.Decode(26, 470, 4);
		}

		/// <summary>
		/// Bytes 474 to 477 (4 bytes).
		/// </summary>
		public static string GetString27()
		{
			return StringTable.stringCache[27] ?? StringTable.Decode(27, 474, 4);
		}

		/// <summary>
		/// Bytes 478 to 511 (34 bytes).
		/// </summary>
		public static string GetString28()
		{
			return StringTable.stringCache[28] ?? StringTable.Decode(28, 478, 34);
		}

		/// <summary>
		/// Bytes 512 to 540 (29 bytes); from index 512 on, the index mask repeats for the third
		/// time.
		/// </summary>
		public static string GetString29()
		{
			return StringTable.stringCache[29] ?? StringTable.Decode(29, 512, 29);
		}

		/// <summary>
		/// Bytes 541 to 549 (9 bytes).
		/// </summary>
		public static string GetString30()
		{
			return StringTable.stringCache[30] ?? StringTable.Decode(30, 541, 9);
		}

		/// <summary>
		/// Bytes 550 to 584 (35 bytes).
		/// </summary>
		public static string GetString31()
		{
			return StringTable.stringCache[31] ?? StringTable.Decode(31, 550, 35);
		}

		/// <summary>
		/// Bytes 585 to 588 (4 bytes).
		/// </summary>
		public static string GetString32()
		{
			return StringTable.stringCache[32] ?? StringTable.Decode(32, 585, 4);
		}

		/// <summary>
		/// Bytes 589 to 601 (13 bytes).
		/// </summary>
		public static string GetString33()
		{
			return StringTable.stringCache[33] ?? StringTable.Decode(33, 589, 13);
		}

		/// <summary>
		/// Bytes 602 to 605 (4 bytes).
		/// </summary>
		public static string GetString34()
		{
			return StringTable.stringCache[34] ?? StringTable.Decode(34, 602, 4);
		}

		/// <summary>
		/// Bytes 606 to 613 (8 bytes).
		/// </summary>
		public static string GetString35()
		{
			return StringTable.stringCache[35] ?? StringTable.Decode(35, 606, 8);
		}

		/// <summary>
		/// Bytes 614 to 623 (10 bytes).
		/// </summary>
		public static string GetString36()
		{
			return StringTable.stringCache[36] ?? StringTable.Decode(36, 614, 10);
		}

		/// <summary>
		/// Bytes 624 to 632 (9 bytes).
		/// </summary>
		public static string GetString37()
		{
			return StringTable.stringCache[37] ?? StringTable.Decode(37, 624, 9);
		}

		/// <summary>
		/// Bytes 633 to 652 (20 bytes).
		/// </summary>
		public static string GetString38()
		{
			return StringTable.stringCache[38] ?? StringTable.Decode(38, 633, 20);
		}

		/// <summary>
		/// Bytes 653 to 680 (28 bytes).
		/// </summary>
		public static string GetString39()
		{
			return StringTable.stringCache[39] ?? StringTable.Decode(39, 653, 28);
		}

		/// <summary>
		/// Bytes 681 to 705 (25 bytes).
		/// </summary>
		public static string GetString40()
		{
			return StringTable.stringCache[40] ?? StringTable.Decode(40, 681, 25);
		}

		/// <summary>
		/// Bytes 706 to 733 (28 bytes).
		/// </summary>
		public static string GetString41()
		{
			return StringTable.stringCache[41] ?? StringTable.Decode(41, 706, 28);
		}

		/// <summary>
		/// Bytes 734 to 761 (28 bytes).
		/// </summary>
		public static string GetString42()
		{
			return StringTable.stringCache[42] ?? StringTable.Decode(42, 734, 28);
		}

		/// <summary>
		/// Bytes 762 to 789 (28 bytes).
		/// </summary>
		public static string GetString43()
		{
			return StringTable.stringCache[43] ?? StringTable.Decode(43, 762, 28);
		}

		/// <summary>
		/// Bytes 790 to 809 (20 bytes).
		/// </summary>
		public static string GetString44()
		{
			return StringTable.stringCache[44] ?? StringTable.Decode(44, 790, 20);
		}

		/// <summary>
		/// Bytes 810 to 829 (20 bytes).
		/// </summary>
		public static string GetString45()
		{
			return StringTable.stringCache[45] ?? StringTable.Decode(45, 810, 20);
		}

		/// <summary>
		/// Bytes 830 to 856 (27 bytes).
		/// </summary>
		public static string GetString46()
		{
			return StringTable.stringCache[46] ?? StringTable.Decode(46, 830, 27);
		}

		/// <summary>
		/// Bytes 857 to 879 (23 bytes).
		/// </summary>
		public static string GetString47()
		{
			return StringTable.stringCache[47] ?? StringTable.Decode(47, 857, 23);
		}

		/// <summary>
		/// Bytes 880 to 901 (22 bytes).
		/// </summary>
		public static string GetString48()
		{
			return StringTable.stringCache[48] ?? StringTable.Decode(48, 880, 22);
		}

		/// <summary>
		/// Bytes 902 to 923 (22 bytes).
		/// </summary>
		public static string GetString49()
		{
			return StringTable.stringCache[49] ?? StringTable.Decode(49, 902, 22);
		}

		/// <summary>
		/// Bytes 924 to 944 (21 bytes).
		/// </summary>
		public static string GetString50()
		{
			return StringTable.stringCache[50] ?? StringTable.Decode(50, 924, 21);
		}

		/// <summary>
		/// Bytes 945 to 966 (22 bytes).
		/// </summary>
		public static string GetString51()
		{
			return StringTable.stringCache[51] ?? StringTable.Decode(51, 945, 22);
		}

		/// <summary>
		/// Bytes 967 to 998 (32 bytes).
		/// </summary>
		public static string GetString52()
		{
			return StringTable.stringCache[52] ?? StringTable.Decode(52, 967, 32);
		}

		/// <summary>
		/// Bytes 999 to 1017 (19 bytes).
		/// </summary>
		public static string GetString53()
		{
			return StringTable.stringCache[53] ?? StringTable.Decode(53, 999, 19);
		}

		/// <summary>
		/// Bytes 1018 to 1041 (24 bytes).
		/// </summary>
		public static string GetString54()
		{
			return StringTable.stringCache[54] ?? StringTable.Decode(54, 1018, 24);
		}

		/// <summary>
		/// Bytes 1042 to 1062 (21 bytes).
		/// </summary>
		public static string GetString55()
		{
			return StringTable.stringCache[55] ?? StringTable.Decode(55, 1042, 21);
		}

		/// <summary>
		/// Bytes 1063 to 1080 (18 bytes).
		/// </summary>
		public static string GetString56()
		{
			return StringTable.stringCache[56] ?? StringTable.Decode(56, 1063, 18);
		}

		/// <summary>
		/// Bytes 1081 to 1099 (19 bytes).
		/// </summary>
		public static string GetString57()
		{
			return StringTable.stringCache[57] ?? StringTable.Decode(57, 1081, 19);
		}

		/// <summary>
		/// Bytes 1100 to 1127 (28 bytes).
		/// </summary>
		public static string GetString58()
		{
			return StringTable.stringCache[58] ?? StringTable.Decode(58, 1100, 28);
		}

		/// <summary>
		/// Bytes 1128 to 1153 (26 bytes).
		/// </summary>
		public static string GetString59()
		{
			return StringTable.stringCache[59] ?? StringTable.Decode(59, 1128, 26);
		}

		/// <summary>
		/// Bytes 1154 to 1180 (27 bytes).
		/// </summary>
		public static string GetString60()
		{
			return StringTable.stringCache[60] ?? StringTable.Decode(60, 1154, 27);
		}

		/// <summary>
		/// Bytes 1181 to 1205 (25 bytes).
		/// </summary>
		public static string GetString61()
		{
			return StringTable.stringCache[61] ?? StringTable.Decode(61, 1181, 25);
		}

		/// <summary>
		/// Bytes 1206 to 1226 (21 bytes).
		/// </summary>
		public static string GetString62()
		{
			return StringTable.stringCache[62] ?? StringTable.Decode(62, 1206, 21);
		}

		/// <summary>
		/// Bytes 1227 to 1257 (31 bytes).
		/// </summary>
		public static string GetString63()
		{
			return StringTable.stringCache[63] ?? StringTable.Decode(63, 1227, 31);
		}

		/// <summary>
		/// Bytes 1258 to 1291 (34 bytes).
		/// </summary>
		public static string GetString64()
		{
			return StringTable.stringCache[64] ?? StringTable.Decode(64, 1258, 34);
		}

		/// <summary>
		/// Bytes 1292 to 1303 (12 bytes).
		/// </summary>
		public static string GetString65()
		{
			return StringTable.stringCache[65] ?? StringTable.Decode(65, 1292, 12);
		}

		/// <summary>
		/// Bytes 1304 to 1310 (7 bytes).
		/// </summary>
		public static string GetString66()
		{
			return StringTable.stringCache[66] ?? StringTable.Decode(66, 1304, 7);
		}

		/// <summary>
		/// Bytes 1311 to 1315 (5 bytes).
		/// </summary>
		public static string GetString67()
		{
			return StringTable.stringCache[67] ?? StringTable.Decode(67, 1311, 5);
		}

		/// <summary>
		/// Bytes 1316 to 1332 (17 bytes).
		/// </summary>
		public static string GetString68()
		{
			return StringTable.stringCache[68] ?? StringTable.Decode(68, 1316, 17);
		}

		/// <summary>
		/// Bytes 1333 to 1336 (4 bytes).
		/// </summary>
		public static string GetString69()
		{
			return StringTable.stringCache[69] ?? StringTable.Decode(69, 1333, 4);
		}

		/// <summary>
		/// Bytes 1337 to 1341 (5 bytes).
		/// </summary>
		public static string GetString70()
		{
			return StringTable.stringCache[70] ?? StringTable.Decode(70, 1337, 5);
		}

		/// <summary>
		/// Bytes 1342 to 1368 (27 bytes).
		/// </summary>
		public static string GetString71()
		{
			return StringTable.stringCache[71] ?? StringTable.Decode(71, 1342, 27);
		}

		/// <summary>
		/// Bytes 1369 and 1370.
		/// </summary>
		public static string GetString72()
		{
			return StringTable.stringCache[72] ?? StringTable.Decode(72, 1369, 2);
		}

		/// <summary>
		/// Bytes 1371 to 1394 (24 bytes).
		/// </summary>
		public static string GetString73()
		{
			return StringTable.stringCache[73] ?? StringTable.Decode(73, 1371, 24);
		}

		/// <summary>
		/// Bytes 1395 to 1398 (4 bytes).
		/// </summary>
		public static string GetString74()
		{
			return StringTable.stringCache[74] ?? StringTable.Decode(74, 1395, 4);
		}

		/// <summary>
		/// Bytes 1399 to 1417 (19 bytes).
		/// </summary>
		public static string GetString75()
		{
			return StringTable.stringCache[75] ?? StringTable.Decode(75, 1399, 19);
		}

		/// <summary>
		/// Bytes 1418 to 1455 (38 bytes).
		/// </summary>
		public static string GetString76()
		{
			return StringTable.stringCache[76] ?? StringTable.Decode(76, 1418, 38);
		}

		/// <summary>
		/// Bytes 1456 to 1492 (37 bytes).
		/// </summary>
		public static string GetString77()
		{
			return StringTable.stringCache[77] ?? StringTable.Decode(77, 1456, 37);
		}

		/// <summary>
		/// Bytes 1493 to 1512 (20 bytes).
		/// </summary>
		public static string GetString78()
		{
			return StringTable.stringCache[78] ?? StringTable.Decode(78, 1493, 20);
		}

		/// <summary>
		/// Bytes 1513 to 1524 (12 bytes).
		/// </summary>
		public static string GetString79()
		{
			return StringTable.stringCache[79] ?? StringTable.Decode(79, 1513, 12);
		}

		/// <summary>
		/// Bytes 1525 to 1556 (32 bytes).
		/// </summary>
		public static string GetString80()
		{
			return StringTable.stringCache[80] ?? StringTable.Decode(80, 1525, 32);
		}

		/// <summary>
		/// Bytes 1557 to 1605 (49 bytes).
		/// </summary>
		public static string GetString81()
		{
			return StringTable.stringCache[81] ?? StringTable.Decode(81, 1557, 49);
		}

		/// <summary>
		/// Bytes 1606 to 1649 (44 bytes).
		/// </summary>
		public static string GetString82()
		{
			return StringTable.stringCache[82] ?? StringTable.Decode(82, 1606, 44);
		}

		/// <summary>
		/// Bytes 1650 to 1669 (20 bytes).
		/// </summary>
		public static string GetString83()
		{
			return StringTable.stringCache[83] ?? StringTable.Decode(83, 1650, 20);
		}

		/// <summary>
		/// Bytes 1670 to 1690 (21 bytes).
		/// </summary>
		public static string GetString84()
		{
			return StringTable.stringCache[84] ?? StringTable.Decode(84, 1670, 21);
		}

		/// <summary>
		/// Bytes 1691 to 1720 (30 bytes).
		/// </summary>
		public static string GetString85()
		{
			return StringTable.stringCache[85] ?? StringTable.Decode(85, 1691, 30);
		}

		/// <summary>
		/// Bytes 1721 to 1747 (27 bytes).
		/// </summary>
		public static string GetString86()
		{
			return StringTable.stringCache[86] ?? StringTable.Decode(86, 1721, 27);
		}

		/// <summary>
		/// Bytes 1748 to 1777 (30 bytes).
		/// </summary>
		public static string GetString87()
		{
			return StringTable.stringCache[87] ?? StringTable.Decode(87, 1748, 30);
		}

		/// <summary>
		/// Bytes 1778 to 1798 (21 bytes).
		/// </summary>
		public static string GetString88()
		{
			return StringTable.stringCache[88] ?? StringTable.Decode(88, 1778, 21);
		}

		/// <summary>
		/// Bytes 1799 to 1830 (32 bytes).
		/// </summary>
		public static string GetString89()
		{
			return StringTable.stringCache[89] ?? StringTable.Decode(89, 1799, 32);
		}

		/// <summary>
		/// Bytes 1831 to 1871 (41 bytes).
		/// </summary>
		public static string GetString90()
		{
			return StringTable.stringCache[90] ?? StringTable.Decode(90, 1831, 41);
		}

		/// <summary>
		/// Bytes 1872 to 1950; at 79 bytes, this is the longest slice in the table.
		/// </summary>
		public static string GetString91()
		{
			return StringTable.stringCache[91] ?? StringTable.Decode(91, 1872, 79);
		}

		/// <summary>
		/// Bytes 1951 to 1965 (15 bytes).
		/// </summary>
		public static string GetString92()
		{
			return StringTable.stringCache[92] ?? StringTable.Decode(92, 1951, 15);
		}

		/// <summary>
		/// Single byte 1966.
		/// </summary>
		public static string GetString93()
		{
			return StringTable.stringCache[93] ?? StringTable.Decode(93, 1966, 1);
		}

		/// <summary>
		/// Bytes 1967 to 1998 (32 bytes).
		/// </summary>
		public static string GetString94()
		{
			return StringTable.stringCache[94] ?? StringTable.Decode(94, 1967, 32);
		}

		/// <summary>
		/// Bytes 1999 to 2016 (18 bytes).
		/// </summary>
		public static string GetString95()
		{
			return StringTable.stringCache[95] ?? StringTable.Decode(95, 1999, 18);
		}

		/// <summary>
		/// Bytes 2017 to 2050 (34 bytes).
		/// </summary>
		public static string GetString96()
		{
			return StringTable.stringCache[96] ?? StringTable.Decode(96, 2017, 34);
		}

		/// <summary>
		/// Bytes 2051 to 2085 (35 bytes).
		/// </summary>
		public static string GetString97()
		{
			return StringTable.stringCache[97] ?? StringTable.Decode(97, 2051, 35);
		}

		/// <summary>
		/// Bytes 2086 to 2110 (25 bytes).
		/// </summary>
		public static string GetString98()
		{
			return StringTable.stringCache[98] ?? StringTable.Decode(98, 2086, 25);
		}

		/// <summary>
		/// Bytes 2111 to 2155 (45 bytes).
		/// </summary>
		public static string GetString99()
		{
			return StringTable.stringCache[99] ?? StringTable.Decode(99, 2111, 45);
		}

		/// <summary>
		/// Bytes 2156 to 2193 (38 bytes).
		/// </summary>
		public static string GetString100()
		{
			return StringTable.stringCache[100] ?? StringTable.Decode(100, 2156, 38);
		}

		/// <summary>
		/// Bytes 2194 and 2195.
		/// </summary>
		public static string GetString101()
		{
			return StringTable.stringCache[101] ?? StringTable.Decode(101, 2194, 2);
		}

		/// <summary>
		/// Bytes 2196 to 2211 (16 bytes).
		/// </summary>
		public static string GetString102()
		{
			return StringTable.stringCache[102] ?? StringTable.Decode(102, 2196, 16);
		}

		/// <summary>
		/// Bytes 2212 to 2255 (44 bytes).
		/// </summary>
		public static string GetString103()
		{
			return StringTable.stringCache[103] ?? StringTable.Decode(103, 2212, 44);
		}

		/// <summary>
		/// Bytes 2256 to 2314 (59 bytes).
		/// </summary>
		public static string GetString104()
		{
			return StringTable.stringCache[104] ?? StringTable.Decode(104, 2256, 59);
		}

		/// <summary>
		/// Bytes 2315 to 2334 (20 bytes).
		/// </summary>
		public static string GetString105()
		{
			return StringTable.stringCache[105] ?? StringTable.Decode(105, 2315, 20);
		}

		/// <summary>
		/// Bytes 2335 to 2373 (39 bytes).
		/// </summary>
		public static string GetString106()
		{
			return StringTable.stringCache[106] ?? StringTable.Decode(106, 2335, 39);
		}

		/// <summary>
		/// Bytes 2374 to 2397 (24 bytes).
		/// </summary>
		public static string GetString107()
		{
			return StringTable.stringCache[107] ?? StringTable.Decode(107, 2374, 24);
		}

		/// <summary>
		/// Bytes 2398 to 2410 (13 bytes).
		/// </summary>
		public static string GetString108()
		{
			return StringTable.stringCache[108] ?? StringTable.Decode(108, 2398, 13);
		}

		/// <summary>
		/// Bytes 2411 to 2416 (6 bytes).
		/// </summary>
		public static string GetString109()
		{
			return StringTable.stringCache[109] ?? StringTable.Decode(109, 2411, 6);
		}

		/// <summary>
		/// Bytes 2417 to 2447 (31 bytes).
		/// </summary>
		public static string GetString110()
		{
			return StringTable.stringCache[110] ?? StringTable.Decode(110, 2417, 31);
		}

		/// <summary>
		/// Bytes 2448 to 2455 (8 bytes).
		/// </summary>
		public static string GetString111()
		{
			return StringTable.stringCache[111] ?? StringTable.Decode(111, 2448, 8);
		}

		/// <summary>
		/// Bytes 2456 to 2510 (55 bytes).
		/// </summary>
		public static string GetString112()
		{
			return StringTable.stringCache[112] ?? StringTable.Decode(112, 2456, 55);
		}

		/// <summary>
		/// Bytes 2511 to 2518 (8 bytes).
		/// </summary>
		public static string GetString113()
		{
			return StringTable.stringCache[113] ?? StringTable.Decode(113, 2511, 8);
		}

		/// <summary>
		/// Bytes 2519 to 2544 (26 bytes).
		/// </summary>
		public static string GetString114()
		{
			return StringTable.stringCache[114] ?? StringTable.Decode(114, 2519, 26);
		}

		/// <summary>
		/// Single byte 2545.
		/// </summary>
		public static string GetString115()
		{
			return StringTable.stringCache[115] ?? StringTable.Decode(115, 2545, 1);
		}

		/// <summary>
		/// Bytes 2546 to 2577 (32 bytes).
		/// </summary>
		public static string GetString116()
		{
			return StringTable.stringCache[116] ?? StringTable.Decode(116, 2546, 32);
		}

		/// <summary>
		/// Last slice, bytes 2578 to 2585; a new string would start at 2586 and need its own cache
		/// slot 118.
		/// </summary>
		public static string GetString117()
		{
			return StringTable.stringCache[117] ?? StringTable.Decode(117, 2578, 8);
		}

	}
}
