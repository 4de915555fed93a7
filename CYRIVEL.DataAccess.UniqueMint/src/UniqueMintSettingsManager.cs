/*
 * Reads string settings, on/off switches and key/value sections from .NET configuration. It tries
 * the running application's configuration first, then the configuration file that belongs to the
 * assembly holding this code. Each lookup catches its own exceptions, logs them at debug level and
 * returns null or an empty result. The two-argument GetSetting and IsEnabled both build on the
 * one-argument GetSetting. GetCustomSection falls back to MapCustomSection when the section comes
 * only from the assembly's file.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Xml;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint
{
    public static class UniqueMintSettingsManager
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// A null from the lookup means the key is absent in both sources or the lookup failed. An
        /// empty string counts as a found value and is returned as is, not replaced by the default.
        /// </summary>
        public static string GetSetting(string key, string defaultValue)
        {
            string value = GetSetting(key);
            if (value == null)
            {
                _logger.Info("Setting '{0}': using default value: '{1}'", defaultValue, key);
                return defaultValue;
            }

            return value;
        }

        public static string GetSetting(string key)
        {
            string value = null;

            try
            {
                // The application's own configuration wins; the assembly's file is read only when
                // the key is absent here.
                NameValueCollection appSettings = ConfigurationManager.AppSettings;
                string settingValue = appSettings[key];
                if (settingValue != null)
                {
                    value = settingValue;
                    _logger.Info("Setting '{0}': value found in ConfigurationManager.AppSettings: '{1}'", key, value);
                }
                else
                {
                    try
                    {
                        // OpenExeConfiguration with a path opens that path plus ".config", so this
                        // reads the configuration file beside this assembly rather than the
                        // host's.
                        string aeXePath = Path.GetFullPath(Assembly.GetExecutingAssembly().Location);
                        Configuration config = ConfigurationManager.OpenExeConfiguration(aeXePath);
                        AppSettingsSection settings = config.AppSettings;
                        KeyValueConfigurationElement settingsSetting = settings.Settings[key];
                        if (settingsSetting != null)
                        {
                            value = settingsSetting.Value;
                            _logger.Info("Setting '{0}': value found in ConfigurationManager.OpenExeConfiguration(aeXePath): '{1}'", key, value);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in the fallback leaves value null, so callers see the same
                        // result as for a missing key.
                        _logger.Debug(ex, "Unable to retrieve (or process, if retrieved) setting from ConfigurationManager.OpenExeConfiguration(aeXePath)...");
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Debug(ex, "Unable to get UniqueMint setting (key='{0}', value=null)...", key);
                value = null;
            }

            return value;
        }

        /// <summary>
        /// Only the word "disabled", in any letter case, switches a feature off; any other present
        /// value counts as enabled, so "false" or "0" returns true. The default applies only when
        /// the key is missing or the lookup failed.
        /// </summary>
        public static bool IsEnabled(string key, bool defaultValue)
        {
            string value = GetSetting(key);
            if (value == null)
            {
                return defaultValue;
            }

            return value.ToLowerInvariant() != "disabled";
        }

        /// <summary>
        /// Returns null when neither source has the section, but an empty dictionary when reading
        /// throws, so callers must handle both. Keys that are null, empty or already added are
        /// skipped.
        /// </summary>
        public static Dictionary<string, string> GetCustomSection(string section)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            try
            {
                // ReSharper disable once UseNegatedPatternMatching
                NameValueCollection customData = ConfigurationManager.GetSection(section) as NameValueCollection;
                if (customData != null)
                {
                    _logger.Info("Retrieved custom section '{0}' OK!", section);
                }
                else
                {
                    string aeXePath = Path.GetFullPath(Assembly.GetExecutingAssembly().Location);
                    Configuration aeConfig = ConfigurationManager.OpenExeConfiguration(aeXePath);
                    ConfigurationSection customSection = aeConfig.GetSection(section);
                    if (customSection != null)
                    {
                        _logger.Info("Retrieved custom section '{0}' OK!", section);
                        customData = MapCustomSection(customSection.SectionInformation.GetRawXml());
                    }
                }

                if (customData == null)
                {
                    _logger.Debug("Found NO custom section information for '{0}'", section);
                    return null;
                }

                string[] keys = customData.AllKeys;
                foreach (string key in keys)
                {
                    if (!string.IsNullOrEmpty(key) && !result.ContainsKey(key))
                    {
                        result.Add(key, customData[key]);
                    }
                }

                _logger.Info("Retrieved {0} entries in custom section", result.Count);
            }
            catch (Exception ex)
            {
                _logger.Debug(ex, "Found NO custom section information for '{0}'", section);
            }

            return result;
        }

        /// <summary>
        /// Turns the section's raw XML into pairs. Each non-comment child of the root with exactly
        /// two attributes gives its first attribute as key and its second as value, so &lt;add
        /// key="k" value="v"/&gt; gives k=v and attribute order decides which is which. Elements
        /// with another attribute count are dropped. NameValueCollection.Add joins the values of a
        /// repeated key with a comma, so two entries for k with values a and b read back as "a,b".
        /// </summary>
        private static NameValueCollection MapCustomSection(string xmlSection)
        {
            NameValueCollection result = new NameValueCollection();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlSection);
            XmlNode rootNode = doc.ChildNodes[0];
            foreach (XmlNode node in rootNode)
            {
                if (node.NodeType != XmlNodeType.Comment && node.Attributes != null && node.Attributes.Count == 2)
                {
                    result.Add(node.Attributes[0].Value, node.Attributes[1].Value);
                }
            }

            return result;
        }
    }
}
