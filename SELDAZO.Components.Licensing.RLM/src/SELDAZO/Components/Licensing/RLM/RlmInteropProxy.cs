/*
 * Routes each call of the RLM licensing C API to one of three native binding classes, RLMWinX86,
 * RLMWinX64 or RLMLinuxX64, chosen once from the operating system and the process bitness. The
 * static constructor stores that choice in _platform, and every public method switches on it,
 * passes its arguments straight through and returns the native result, if there is one, unchanged.
 * Native objects travel between the methods as raw IntPtr values. The handle from rlm_init feeds
 * the handle-taking calls, the pointer named license feeds the rlm_license_* getters and
 * rlm_checkin, and the products pointer from rlm_products feeds the rlm_product_* calls and
 * rlm_products_free.
 */
using System;
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using Reprise.X64;
using Reprise.X86;
using Text.Resources;

namespace SELDAZO.Components.Licensing.RLM
{
    public class RlmInteropProxy
    {
        /// <summary>
        /// Managed signature of the callback handed to rlm_auto_hb, which receives a handle, a
        /// license pointer and an int status from the native side.
        /// </summary>
        [PublicAPI]
        public delegate void rlm_hb_notify(IntPtr handle, IntPtr license, int status);

        /// <summary>
        /// The targets the dispatch switches know. Unsupported is assigned just before the static
        /// constructor throws.
        /// </summary>
        enum Platform { Win86, Win64, Linux64, Unsupported }

        /// <summary>
        /// Written only by the static constructor and read by every wrapper to pick the binding
        /// class, so the choice cannot change while the process runs.
        /// </summary>
        private static readonly Platform _platform;

        /// <summary>
        /// Runs once, before the first use of the class. If it throws, the runtime wraps the
        /// exception in a TypeInitializationException, and every later access to the type fails the
        /// same way.
        /// </summary>
        static RlmInteropProxy()
        {
            // Windows is split by process bitness, not OS bitness. For example, a 32-bit process
            // on 64-bit Windows gets Win86 and therefore the x86 bindings.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                _platform = Environment.Is64BitProcess ? Platform.Win64 : Platform.Win86;
            }
            else
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                // Linux has only a 64-bit binding, so a 32-bit process is rejected here.
                if (Environment.Is64BitProcess)
                    _platform = Platform.Linux64;
                else
                {
                    _platform = Platform.Unsupported;
                    throw new Exception("RLM supports only Linux 64-Bit platforms");
                }
            }
            else
            {
                // Any other OS that RuntimeInformation reports, such as macOS, is rejected.
                _platform = Platform.Unsupported;
                throw new Exception("RLM supports only Windows/Linux platforms (except Alpine variants)");
            }
        }

        // Reprise/rlm.h

        [PublicAPI]
        public static IntPtr rlm_init(string lfPath, string progPath, string licString)
        {
            // Passes the license file path, the program path and the license string straight to
            // the native init. The returned IntPtr is the handle expected by rlm_stat,
            // rlm_checkout, rlm_products, rlm_close and the other methods that take a handle.
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_init(lfPath, progPath, licString);
                case Platform.Win64: return RLMWinX64.rlm_init(lfPath, progPath, licString);
                case Platform.Linux64: return RLMLinuxX64.rlm_init(lfPath, progPath, licString);
                // Any platform value without a case, including Unsupported, ends in an
                // ApplicationException whose text is fetched from the string table. Every method
                // below ends the same way.
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the native status integer for the handle unchanged. This layer does no
        /// interpretation; RmlStatus.SetCode is one place that turns an int code into text.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_stat
            (IntPtr handle)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_stat(handle);
                case Platform.Win64: return RLMWinX64.rlm_stat(handle);
                case Platform.Linux64: return RLMLinuxX64.rlm_stat(handle);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Forwards the handle, a day count and a license string. days has no range check, so zero
        /// or negative values reach the native side exactly as given.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_detached_demo
            (IntPtr handle,
                int days,
                [In, MarshalAs(UnmanagedType.LPStr)]string license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_detached_demo(handle, days, license);
                case Platform.Win64: return RLMWinX64.rlm_detached_demo(handle, days, license);
                case Platform.Linux64: return RLMLinuxX64.rlm_detached_demo(handle, days, license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the product pointer of a license as a bare IntPtr. Converting it to a managed
        /// value, and deciding who owns that memory, is left to the caller.
        /// </summary>
        [PublicAPI]
        public static IntPtr rlm_license_product(IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_product(license);
                case Platform.Win64: return RLMWinX64.rlm_license_product(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_product(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Same forwarding shape as rlm_license_product, returning the version pointer of the given
        /// license untouched.
        /// </summary>
        [PublicAPI]
        public static IntPtr rlm_license_ver(IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_ver(license);
                case Platform.Win64: return RLMWinX64.rlm_license_ver(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_ver(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Gives back the expiration as a raw pointer, while rlm_license_exp_days below returns an
        /// int, so callers read the two results differently.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_license_exp
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_exp(license);
                case Platform.Win64: return RLMWinX64.rlm_license_exp(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_exp(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Integer counterpart of rlm_license_exp. The value is returned exactly as the native call
        /// produced it, with no clamping of zero or negative counts.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_license_exp_days
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_exp_days(license);
                case Platform.Win64: return RLMWinX64.rlm_license_exp_days(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_exp_days(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Forwards a license pointer and returns the native share value as an int.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_license_share
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_share(license);
                case Platform.Win64: return RLMWinX64.rlm_license_share(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_share(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Companion of rlm_license_share, with the same license pointer argument and int result,
        /// giving the maximum share value.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_license_max_share
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_max_share(license);
                case Platform.Win64: return RLMWinX64.rlm_license_max_share(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_max_share(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the minimum checkout int of a license. rlm_checkout passes its count through
        /// unchecked, so a caller that needs this minimum must apply it itself.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_license_min_checkout
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_min_checkout(license);
                case Platform.Win64: return RLMWinX64.rlm_license_min_checkout(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_min_checkout(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Takes a products pointer rather than a license pointer, so it reads from a list built by
        /// rlm_products, not from a checked-out license.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_product_contract
            (IntPtr products)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_product_contract(products);
                case Platform.Win64: return RLMWinX64.rlm_product_contract(products);
                case Platform.Linux64: return RLMLinuxX64.rlm_product_contract(products);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the customer pointer of a license, unchanged.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_license_customer
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_customer(license);
                case Platform.Win64: return RLMWinX64.rlm_license_customer(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_customer(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Forwards to the native hold query and returns its int without interpretation.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_license_hold
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_hold(license);
                case Platform.Win64: return RLMWinX64.rlm_license_hold(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_hold(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the native license type as a plain int; nothing in this class maps these values
        /// to named constants.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_license_type
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_type(license);
                case Platform.Win64: return RLMWinX64.rlm_license_type(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_type(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the issue information of a license as a raw pointer.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_license_issued
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_issued(license);
                case Platform.Win64: return RLMWinX64.rlm_license_issued(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_issued(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the issuer pointer of a license as received.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_license_issuer
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_issuer(license);
                case Platform.Win64: return RLMWinX64.rlm_license_issuer(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_issuer(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the options pointer of a license, passed through so the caller decides how to
        /// read it.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_license_options
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_options(license);
                case Platform.Win64: return RLMWinX64.rlm_license_options(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_options(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Products-pointer counterpart of rlm_license_max_roam_count; both return an int.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_product_max_roam_count
            (IntPtr products)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_product_max_roam_count(products);
                case Platform.Win64: return RLMWinX64.rlm_product_max_roam_count(products);
                case Platform.Linux64: return RLMLinuxX64.rlm_product_max_roam_count(products);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Products-pointer counterpart of rlm_license_max_roam, forwarding the products pointer.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_product_max_roam
            (IntPtr products)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_product_max_roam(products);
                case Platform.Win64: return RLMWinX64.rlm_product_max_roam(products);
                case Platform.Linux64: return RLMLinuxX64.rlm_product_max_roam(products);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the server pointer of a license as the native side gives it.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_license_server
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_server(license);
                case Platform.Win64: return RLMWinX64.rlm_license_server(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_server(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Host id pointer read through a products pointer. rlm_license_hostid is the license-based
        /// equivalent, and rlm_hostid fills a byte array instead.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_product_hostid
            (IntPtr products)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_product_hostid(products);
                case Platform.Win64: return RLMWinX64.rlm_product_hostid(products);
                case Platform.Linux64: return RLMLinuxX64.rlm_product_hostid(products);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the native roaming int of a license; this method does not interpret what zero or
        /// non-zero means.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_license_roaming
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_roaming(license);
                case Platform.Win64: return RLMWinX64.rlm_license_roaming(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_roaming(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Void forwarder for a license pointer; each case uses break because there is no value to
        /// return.
        /// </summary>
        [PublicAPI]
        public static void rlm_checkin(IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: RLMWinX86.rlm_checkin(license); break;
                case Platform.Win64: RLMWinX64.rlm_checkin(license); break;
                case Platform.Linux64: RLMLinuxX64.rlm_checkin(license); break;
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Sends the rlm_init handle, the product and version strings and a count to the native
        /// checkout. The returned pointer is the kind every rlm_license_* method takes as license.
        /// Nothing is validated here, so a zero count or null strings reach the native library
        /// unchanged.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_checkout
            (IntPtr handle,
                [In, MarshalAs(UnmanagedType.LPStr)] string product,
                [In, MarshalAs(UnmanagedType.LPStr)] string version,
                int count)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_checkout(handle, product, version, count);
                case Platform.Win64: return RLMWinX64.rlm_checkout(handle, product, version, count);
                case Platform.Linux64: return RLMLinuxX64.rlm_checkout(handle, product, version, count);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Per-license counterpart of rlm_stat: the same int result, but read from a license
        /// pointer rather than from the handle.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_license_stat
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_stat(license);
                case Platform.Win64: return RLMWinX64.rlm_license_stat(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_stat(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Forwards the handle to the native close. No state in this class records whether a handle
        /// is already closed, so repeated calls are forwarded as made.
        /// </summary>
        [PublicAPI]
        public static void rlm_close(IntPtr handle)
        {
            switch (_platform)
            {
                case Platform.Win86: RLMWinX86.rlm_close(handle); break;
                case Platform.Win64: RLMWinX64.rlm_close(handle); break;
                case Platform.Linux64: RLMLinuxX64.rlm_close(handle); break;
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Passes a handle and a diagnostics file path to the native side; the path is not checked
        /// here.
        /// </summary>
        [PublicAPI]
        public static
            void rlm_diagnostics
                (IntPtr handle,
                [In, MarshalAs(UnmanagedType.LPStr)]string diag_file)
        {
            switch (_platform)
            {
                case Platform.Win86: RLMWinX86.rlm_diagnostics(handle, diag_file); break;
                case Platform.Win64: RLMWinX64.rlm_diagnostics(handle, diag_file); break;
                case Platform.Linux64: RLMLinuxX64.rlm_diagnostics(handle, diag_file); break;
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Unlike most calls it takes no handle; the native int result is returned as is.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_putenv
                (// "var=value"
                [In, MarshalAs(UnmanagedType.LPStr)]string nvp)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_putenv(nvp);
                case Platform.Win64: return RLMWinX64.rlm_putenv(nvp);
                case Platform.Linux64: return RLMLinuxX64.rlm_putenv(nvp);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Forwards an error code and a byte array supplied by the caller. The array is handed over
        /// as is, so sizing it is up to the caller, and the returned IntPtr comes back untouched.
        /// </summary>
        [PublicAPI]
        public static IntPtr rlm_errstring_num(int code, byte[] sarray)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_errstring_num(code, sarray);
                case Platform.Win64: return RLMWinX64.rlm_errstring_num(code, sarray);
                case Platform.Linux64: return RLMLinuxX64.rlm_errstring_num(code, sarray);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Int-returning call on a products pointer, whereas rlm_product_first on the same kind of
        /// pointer returns nothing.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_product_next
            (
                IntPtr products)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_product_next(products);
                case Platform.Win64: return RLMWinX64.rlm_product_next(products);
                case Platform.Linux64: return RLMLinuxX64.rlm_product_next(products);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// License-pointer query whose counterpart, rlm_detached_demo, takes the handle, a day
        /// count and a license string instead.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_license_detached_demo
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_detached_demo(license);
                case Platform.Win64: return RLMWinX64.rlm_license_detached_demo(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_detached_demo(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the maximum roam int of a license from the native call.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_license_max_roam
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_max_roam(license);
                case Platform.Win64: return RLMWinX64.rlm_license_max_roam(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_max_roam(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the host id pointer of a license; see rlm_product_hostid for the
        /// products-pointer form.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_license_hostid
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_hostid(license);
                case Platform.Win64: return RLMWinX64.rlm_license_hostid(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_hostid(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// License-pointer version of rlm_product_contract, returning the raw pointer.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_license_contract
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_contract(license);
                case Platform.Win64: return RLMWinX64.rlm_license_contract(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_contract(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the maximum roam count int of a license, unchanged.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_license_max_roam_count
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_license_max_roam_count(license);
                case Platform.Win64: return RLMWinX64.rlm_license_max_roam_count(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_license_max_roam_count(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Expiration pointer read through a products pointer; it is the products-pointer
        /// counterpart of rlm_license_exp.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_product_exp
            (IntPtr products)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_product_exp(products);
                case Platform.Win64: return RLMWinX64.rlm_product_exp(products);
                case Platform.Linux64: return RLMLinuxX64.rlm_product_exp(products);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns the name pointer through a products pointer. As with every IntPtr result here,
        /// no string conversion happens in this class.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_product_name
            (IntPtr products)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_product_name(products);
                case Platform.Win64: return RLMWinX64.rlm_product_name(products);
                case Platform.Linux64: return RLMLinuxX64.rlm_product_name(products);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Version pointer read through a products pointer; it is the products-pointer counterpart
        /// of rlm_license_ver.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_product_ver
            (IntPtr products)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_product_ver(products);
                case Platform.Win64: return RLMWinX64.rlm_product_ver(products);
                case Platform.Linux64: return RLMLinuxX64.rlm_product_ver(products);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Produces the products pointer taken by the rlm_product_* calls and rlm_products_free,
        /// from the rlm_init handle plus product and version strings passed through untouched.
        /// </summary>
        [PublicAPI]
        public static
            IntPtr rlm_products
            (IntPtr handle,
                [In, MarshalAs(UnmanagedType.LPStr)] string product,
                [In, MarshalAs(UnmanagedType.LPStr)] string version)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_products(handle, product, version);
                case Platform.Win64: return RLMWinX64.rlm_products(handle, product, version);
                case Platform.Linux64: return RLMLinuxX64.rlm_products(handle, product, version);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Takes a pointer obtained from rlm_products. The wrapper keeps no record of which
        /// pointers have been passed here.
        /// </summary>
        [PublicAPI]
        public static
            void rlm_products_free
            (IntPtr products)
        {
            switch (_platform)
            {
                case Platform.Win86: RLMWinX86.rlm_products_free(products); break;
                case Platform.Win64: RLMWinX64.rlm_products_free(products); break;
                case Platform.Linux64: RLMLinuxX64.rlm_products_free(products); break;
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Void call on a products pointer; each case breaks after forwarding because there is
        /// nothing to return.
        /// </summary>
        [PublicAPI]
        public static
            void rlm_product_first
            (IntPtr products)
        {
            switch (_platform)
            {
                case Platform.Win86: RLMWinX86.rlm_product_first(products); break;
                case Platform.Win64: RLMWinX64.rlm_product_first(products); break;
                case Platform.Linux64: RLMLinuxX64.rlm_product_first(products); break;
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Forwards the handle, an int host id type and a caller-owned byte array. The method
        /// returns nothing, so any result of the native call can only come back through that array,
        /// which the caller must allocate beforehand.
        /// </summary>
        [PublicAPI]
        public static void rlm_hostid(IntPtr handle, int type, byte[] hostid)
        {
            switch (_platform)
            {
                case Platform.Win86:
                    RLMWinX86.rlm_hostid(handle, type, hostid);
                    break;
                case Platform.Win64:
                    RLMWinX64.rlm_hostid(handle, type, hostid);
                    break;
                case Platform.Linux64:
                    RLMLinuxX64.rlm_hostid(handle, type, hostid);
                    break;
                default:
                    throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Returns an int flag read through a products pointer, exactly as the native call gave it,
        /// without converting it to bool.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_product_isfloating
            (IntPtr products)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_product_isfloating(products);
                case Platform.Win64: return RLMWinX64.rlm_product_isfloating(products);
                case Platform.Linux64: return RLMLinuxX64.rlm_product_isfloating(products);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Forwards the handle, the heartbeat period, the auto_reconnect int and a notify callback.
        /// This method keeps no reference to notify, so the caller must hold the delegate for as
        /// long as native code may call it; otherwise the garbage collector can reclaim it.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_auto_hb
            (IntPtr handle,
                int period,
                int auto_reconnect,
                [In, MarshalAs(UnmanagedType.FunctionPtr)] rlm_hb_notify notify)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_auto_hb(handle, period, auto_reconnect, notify);
                case Platform.Win64: return RLMWinX64.rlm_auto_hb(handle, period, auto_reconnect, notify);
                case Platform.Linux64: return RLMLinuxX64.rlm_auto_hb(handle, period, auto_reconnect, notify);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Forwards the handle and an int active value, returning the native int result unchanged.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_set_active
            (IntPtr handle,
                int active)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_set_active(handle, active);
                case Platform.Win64: return RLMWinX64.rlm_set_active(handle, active);
                case Platform.Linux64: return RLMLinuxX64.rlm_set_active(handle, active);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }

        /// <summary>
        /// Reads a health int from a license pointer, using the same three-way dispatch and default
        /// throw as every other wrapper.
        /// </summary>
        [PublicAPI]
        public static
            int rlm_get_attr_health
            (IntPtr license)
        {
            switch (_platform)
            {
                case Platform.Win86: return RLMWinX86.rlm_get_attr_health(license);
                case Platform.Win64: return RLMWinX64.rlm_get_attr_health(license);
                case Platform.Linux64: return RLMLinuxX64.rlm_get_attr_health(license);
                default: throw new ApplicationException(StringTable.GetString83());
            }
        }
    }
}
