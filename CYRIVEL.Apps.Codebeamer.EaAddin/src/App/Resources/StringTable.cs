/*
 * Each static accessor here reads one slot of the shared CachedStrings array and returns it if it
 * is non-null; if the slot is null, it returns the result of DecodeString instead. The first
 * argument passed to DecodeString is always the same number as the slot that was read, and the
 * other two are fixed for each accessor. From one accessor to the next, each call's second
 * argument equals the previous call's second argument plus its third. So the second arguments form
 * one unbroken chain from 20702 up to 22115, and the last sum reaches 22143.
 */
namespace App.Resources
{
    internal partial class StringTable
    {
        /// <summary>
        /// Accessor for slot 748, the first in the run. The ?? operator returns the cached string
        /// as-is when slot 748 is non-null. Only when the slot is null is DecodeString(748, 20702,
        /// 24) evaluated and its result returned.
        /// </summary>
        public static string GetCachedString748()
        {
            return StringTable.CachedStrings[748] ?? StringTable.DecodeString(748, 20702, 24);
        }

        public static string GetCachedString749()
        {
            // The second argument 20726 is 20702 + 24, taken from the accessor for slot 748. The
            // chain holds only while every later pair keeps this sum, so resizing one entry's
            // third argument would throw every following second argument out of step.
            return StringTable.CachedStrings[749] ?? StringTable.DecodeString(749, 20726, 54);
        }

        public static string GetCachedString750()
        {
            // Slot 750 starts at 20780, which is 20726 + 54. Its third argument of 9 puts the next
            // accessor at 20789.
            return StringTable.CachedStrings[750] ?? StringTable.DecodeString(750, 20780, 9);
        }

        public static string GetCachedString751()
        {
            return StringTable.CachedStrings[751] ?? StringTable.DecodeString(751, 20789, 20);
        }

        public static string GetCachedString752()
        {
            return StringTable.CachedStrings[752] ?? StringTable.DecodeString(752, 20809, 19);
        }

        public static string GetCachedString753()
        {
            return StringTable.CachedStrings[753] ?? StringTable.DecodeString(753, 20828, 8);
        }

        public static string GetCachedString754()
        {
            return StringTable.CachedStrings[754] ?? StringTable.DecodeString(754, 20836, 12);
        }

        public static string GetCachedString755()
        {
            return StringTable.CachedStrings[755] ?? StringTable.DecodeString(755, 20848, 16);
        }

        public static string GetCachedString756()
        {
            // The slot index and DecodeString's first argument are written twice as the same
            // literal. If they ever differed, the null check would test one slot while
            // DecodeString received another number.
            return StringTable.CachedStrings[756] ?? StringTable.DecodeString(756, 20864, 24);
        }

        public static string GetCachedString757()
        {
            return StringTable.CachedStrings[757] ?? StringTable.DecodeString(757, 20888, 31);
        }

        public static string GetCachedString758()
        {
            return StringTable.CachedStrings[758] ?? StringTable.DecodeString(758, 20919, 8);
        }

        public static string GetCachedString759()
        {
            return StringTable.CachedStrings[759] ?? StringTable.DecodeString(759, 20927, 5);
        }

        public static string GetCachedString760()
        {
            return StringTable.CachedStrings[760] ?? StringTable.DecodeString(760, 20932, 10);
        }

        public static string GetCachedString761()
        {
            return StringTable.CachedStrings[761] ?? StringTable.DecodeString(761, 20942, 10);
        }

        public static string GetCachedString762()
        {
            // Slot 762 passes 2 as its third argument, so the next accessor starts at 20952 + 2 =
            // 20954.
            return StringTable.CachedStrings[762] ?? StringTable.DecodeString(762, 20952, 2);
        }

        public static string GetCachedString763()
        {
            return StringTable.CachedStrings[763] ?? StringTable.DecodeString(763, 20954, 7);
        }

        public static string GetCachedString764()
        {
            return StringTable.CachedStrings[764] ?? StringTable.DecodeString(764, 20961, 10);
        }

        public static string GetCachedString765()
        {
            return StringTable.CachedStrings[765] ?? StringTable.DecodeString(765, 20971, 35);
        }

        public static string GetCachedString766()
        {
            return StringTable.CachedStrings[766] ?? StringTable.DecodeString(766, 21006, 34);
        }

        public static string GetCachedString767()
        {
            return StringTable.CachedStrings[767] ?? StringTable.DecodeString(767, 21040, 50);
        }

        public static string GetCachedString768()
        {
            return StringTable.CachedStrings[768] ?? StringTable.DecodeString(768, 21090, 20);
        }

        public static string GetCachedString769()
        {
            // The largest third argument in this run is 72, used for slot 769. It moves the chain
            // from 21110 to 21182, which is the second argument used by slot 770.
            return StringTable.CachedStrings[769] ?? StringTable.DecodeString(769, 21110, 72);
        }

        public static string GetCachedString770()
        {
            return StringTable.CachedStrings[770] ?? StringTable.DecodeString(770, 21182, 27);
        }

        public static string GetCachedString771()
        {
            return StringTable.CachedStrings[771] ?? StringTable.DecodeString(771, 21209, 69);
        }

        public static string GetCachedString772()
        {
            return StringTable.CachedStrings[772] ?? StringTable.DecodeString(772, 21278, 41);
        }

        public static string GetCachedString773()
        {
            return StringTable.CachedStrings[773] ?? StringTable.DecodeString(773, 21319, 63);
        }

        public static string GetCachedString774()
        {
            return StringTable.CachedStrings[774] ?? StringTable.DecodeString(774, 21382, 2);
        }

        public static string GetCachedString775()
        {
            return StringTable.CachedStrings[775] ?? StringTable.DecodeString(775, 21384, 35);
        }

        public static string GetCachedString776()
        {
            return StringTable.CachedStrings[776] ?? StringTable.DecodeString(776, 21419, 35);
        }

        public static string GetCachedString777()
        {
            // The smallest third argument in this run is 1, used for slot 777. It gives 21454 + 1
            // = 21455, which the accessor for slot 778 uses as its second argument.
            return StringTable.CachedStrings[777] ?? StringTable.DecodeString(777, 21454, 1);
        }

        public static string GetCachedString778()
        {
            return StringTable.CachedStrings[778] ?? StringTable.DecodeString(778, 21455, 35);
        }

        public static string GetCachedString779()
        {
            // Slots 779 and 780 both pass 37 as their third argument, so their second arguments
            // step evenly: 21490, then 21527, then 21564 for slot 781.
            return StringTable.CachedStrings[779] ?? StringTable.DecodeString(779, 21490, 37);
        }

        public static string GetCachedString780()
        {
            return StringTable.CachedStrings[780] ?? StringTable.DecodeString(780, 21527, 37);
        }

        public static string GetCachedString781()
        {
            return StringTable.CachedStrings[781] ?? StringTable.DecodeString(781, 21564, 31);
        }

        public static string GetCachedString782()
        {
            return StringTable.CachedStrings[782] ?? StringTable.DecodeString(782, 21595, 49);
        }

        public static string GetCachedString783()
        {
            return StringTable.CachedStrings[783] ?? StringTable.DecodeString(783, 21644, 38);
        }

        public static string GetCachedString784()
        {
            return StringTable.CachedStrings[784] ?? StringTable.DecodeString(784, 21682, 25);
        }

        public static string GetCachedString785()
        {
            return StringTable.CachedStrings[785] ?? StringTable.DecodeString(785, 21707, 22);
        }

        public static string GetCachedString786()
        {
            return StringTable.CachedStrings[786] ?? StringTable.DecodeString(786, 21729, 10);
        }

        public static string GetCachedString787()
        {
            return StringTable.CachedStrings[787] ?? StringTable.DecodeString(787, 21739, 18);
        }

        public static string GetCachedString788()
        {
            return StringTable.CachedStrings[788] ?? StringTable.DecodeString(788, 21757, 14);
        }

        public static string GetCachedString789()
        {
            // Slot 789 passes 55, so the chain goes from 21771 to 21826 for slot 790.
            return StringTable.CachedStrings[789] ?? StringTable.DecodeString(789, 21771, 55);
        }

        public static string GetCachedString790()
        {
            return StringTable.CachedStrings[790] ?? StringTable.DecodeString(790, 21826, 15);
        }

        public static string GetCachedString791()
        {
            return StringTable.CachedStrings[791] ?? StringTable.DecodeString(791, 21841, 11);
        }

        public static string GetCachedString792()
        {
            return StringTable.CachedStrings[792] ?? StringTable.DecodeString(792, 21852, 13);
        }

        public static string GetCachedString793()
        {
            return StringTable.CachedStrings[793] ?? StringTable.DecodeString(793, 21865, 14);
        }

        public static string GetCachedString794()
        {
            return StringTable.CachedStrings[794] ?? StringTable.DecodeString(794, 21879, 10);
        }

        public static string GetCachedString795()
        {
            return StringTable.CachedStrings[795] ?? StringTable.DecodeString(795, 21889, 11);
        }

        public static string GetCachedString796()
        {
            return StringTable.CachedStrings[796] ?? StringTable.DecodeString(796, 21900, 16);
        }

        public static string GetCachedString797()
        {
            return StringTable.CachedStrings[797] ?? StringTable.DecodeString(797, 21916, 5);
        }

        public static string GetCachedString798()
        {
            return StringTable.CachedStrings[798] ?? StringTable.DecodeString(798, 21921, 12);
        }

        public static string GetCachedString799()
        {
            return StringTable.CachedStrings[799] ?? StringTable.DecodeString(799, 21933, 19);
        }

        public static string GetCachedString800()
        {
            // Nothing in this method writes to CachedStrings. While slot 800 stays null, every
            // call evaluates DecodeString(800, 21952, 26) again.
            return StringTable.CachedStrings[800] ?? StringTable.DecodeString(800, 21952, 26);
        }

        public static string GetCachedString801()
        {
            return StringTable.CachedStrings[801] ?? StringTable.DecodeString(801, 21978, 6);
        }

        public static string GetCachedString802()
        {
            return StringTable.CachedStrings[802] ?? StringTable.DecodeString(802, 21984, 18);
        }

        public static string GetCachedString803()
        {
            return StringTable.CachedStrings[803] ?? StringTable.DecodeString(803, 22002, 16);
        }

        public static string GetCachedString804()
        {
            // Slots 803 and 804 both pass 16, so slot 804 starts at 22002 + 16 = 22018 and slot
            // 805 at 22018 + 16 = 22034.
            return StringTable.CachedStrings[804] ?? StringTable.DecodeString(804, 22018, 16);
        }

        public static string GetCachedString805()
        {
            return StringTable.CachedStrings[805] ?? StringTable.DecodeString(805, 22034, 15);
        }

        public static string GetCachedString806()
        {
            return StringTable.CachedStrings[806] ?? StringTable.DecodeString(806, 22049, 11);
        }

        public static string GetCachedString807()
        {
            return StringTable.CachedStrings[807] ?? StringTable.DecodeString(807, 22060, 8);
        }

        public static string GetCachedString808()
        {
            // Slot 808 repeats the third argument 8 from slot 807: 22060 + 8 gives 22068 here, and
            // 22068 + 8 gives 22076 for slot 809.
            return StringTable.CachedStrings[808] ?? StringTable.DecodeString(808, 22068, 8);
        }

        public static string GetCachedString809()
        {
            return StringTable.CachedStrings[809] ?? StringTable.DecodeString(809, 22076, 19);
        }

        public static string GetCachedString810()
        {
            return StringTable.CachedStrings[810] ?? StringTable.DecodeString(810, 22095, 20);
        }

        public static string GetCachedString811()
        {
            // This is the last accessor in the run, for slot 811. Its sum 22115 + 28 = 22143
            // closes the chain that began at 20702 with slot 748.
            return StringTable.CachedStrings[811] ?? StringTable.DecodeString(811, 22115, 28);
        }
    }
}
