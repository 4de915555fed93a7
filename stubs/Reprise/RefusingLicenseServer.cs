// Stand-in for the Reprise RLM licence library (the client library of a licence server, not available here).
// It answers every call as a licence server that grants nothing: the library starts, but each checkout and
// each demo request is refused, and no licence, product, host id or server data is returned. The RLMWin*/RLMLinux*
// classes beside it reach these members through inheritance, so all platforms refuse alike.
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Reprise
{
    public class RefusingLicenseServer
    {
        // Status for a refused checkout or demo: no licence for the product.
        private const int NoLicense = -1;

        private static long _lastHandle;
        private static readonly ConcurrentDictionary<int, IntPtr> _errorTexts = new ConcurrentDictionary<int, IntPtr>();

        private static IntPtr NewHandle() => new IntPtr(Interlocked.Increment(ref _lastHandle));

        // Handles and library setup
        public static IntPtr rlm_init(string lfPath, string progPath, string licString) => NewHandle();
        public static int rlm_stat(IntPtr handle) => 0;
        public static void rlm_close(IntPtr handle) { }
        public static int rlm_putenv(string nvp) => 0;
        public static void rlm_diagnostics(IntPtr handle, string diag_file) { }
        public static int rlm_set_active(IntPtr handle, int active) => 0;
        // No licence is held, so there is nothing to keep alive and the notify callback is never called.
        public static int rlm_auto_hb(IntPtr handle, int period, int auto_reconnect, Delegate notify) => NoLicense;
        // The buffer is left empty: the stand-in has no host id.
        public static void rlm_hostid(IntPtr handle, int type, byte[] hostid) { }

        // Checkout: a licence handle is handed out, and its status is the refusal.
        public static IntPtr rlm_checkout(IntPtr handle, string product, string version, int count) => NewHandle();
        public static void rlm_checkin(IntPtr license) { }
        public static int rlm_license_stat(IntPtr license) => NoLicense;
        public static int rlm_detached_demo(IntPtr handle, int days, string license) => NoLicense;
        public static int rlm_get_attr_health(IntPtr license) => NoLicense;

        public static IntPtr rlm_errstring_num(int code, byte[] sarray)
        {
            string text = "No licence granted (licence server stand-in), status " + code;
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            Array.Copy(bytes, sarray, Math.Min(bytes.Length, sarray.Length - 1));
            return _errorTexts.GetOrAdd(code, _ => Marshal.StringToHGlobalAnsi(text));
        }

        // A refused licence carries no data.
        public static IntPtr rlm_license_product(IntPtr license) => IntPtr.Zero;
        public static IntPtr rlm_license_ver(IntPtr license) => IntPtr.Zero;
        public static IntPtr rlm_license_exp(IntPtr license) => IntPtr.Zero;
        public static int rlm_license_exp_days(IntPtr license) => 0;
        public static int rlm_license_share(IntPtr license) => 0;
        public static int rlm_license_max_share(IntPtr license) => 0;
        public static int rlm_license_min_checkout(IntPtr license) => 0;
        public static IntPtr rlm_license_customer(IntPtr license) => IntPtr.Zero;
        public static int rlm_license_hold(IntPtr license) => 0;
        public static int rlm_license_type(IntPtr license) => 0;
        public static IntPtr rlm_license_issued(IntPtr license) => IntPtr.Zero;
        public static IntPtr rlm_license_issuer(IntPtr license) => IntPtr.Zero;
        public static IntPtr rlm_license_options(IntPtr license) => IntPtr.Zero;
        public static IntPtr rlm_license_server(IntPtr license) => IntPtr.Zero;
        public static int rlm_license_roaming(IntPtr license) => 0;
        public static int rlm_license_detached_demo(IntPtr license) => 0;
        public static int rlm_license_max_roam(IntPtr license) => 0;
        public static IntPtr rlm_license_hostid(IntPtr license) => IntPtr.Zero;
        public static IntPtr rlm_license_contract(IntPtr license) => IntPtr.Zero;
        public static int rlm_license_max_roam_count(IntPtr license) => 0;

        // Product lists: the server offers no products.
        public static IntPtr rlm_products(IntPtr handle, string product, string version) => IntPtr.Zero;
        public static void rlm_products_free(IntPtr products) { }
        public static void rlm_product_first(IntPtr products) { }
        public static int rlm_product_next(IntPtr products) => NoLicense;
        public static IntPtr rlm_product_name(IntPtr products) => IntPtr.Zero;
        public static IntPtr rlm_product_ver(IntPtr products) => IntPtr.Zero;
        public static IntPtr rlm_product_exp(IntPtr products) => IntPtr.Zero;
        public static IntPtr rlm_product_contract(IntPtr products) => IntPtr.Zero;
        public static IntPtr rlm_product_hostid(IntPtr products) => IntPtr.Zero;
        public static int rlm_product_max_roam(IntPtr products) => 0;
        public static int rlm_product_max_roam_count(IntPtr products) => 0;
        public static int rlm_product_isfloating(IntPtr products) => 0;
    }
}
