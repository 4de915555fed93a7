/*
 * Configures NLog for the add-in and writes start-up diagnostics. InitLogging and
 * InitExtendedLogging each load an XML configuration file from the assembly's folder, replace the
 * whole active configuration and re-bind loggers that already exist. Each records in
 * IsExtendedLoggingEnabled which file was loaded, and shows configuration errors in an error box
 * instead of throwing them. The Log methods then write version, assembly, EA repository and
 * feature details through the logger named LogInitializer.
 */
using System;
using System.Linq;
using System.Reflection;
using System.IO;
using CYRIVEL.Apps.Codebeamer.EaAddin.Services;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin
{
    public static class Logging
    {
        public static bool IsExtendedLoggingEnabled { get; set; }

        public static void InitLogging()
        {
            try
            {
                var assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                if (assemblyFolder != null)
                {
                    // nameof(NLog) evaluates to the text NLog, so the file looked up is
                    // NLog.config beside the assembly; when it is missing nothing changes and the
                    // flag keeps its previous value.
                    var configurationFile = Path.Combine(assemblyFolder, nameof(NLog) + ".config");

                    if (File.Exists(configurationFile))
                    {
                        // Makes a malformed configuration throw here, so the catch below reports
                        // it to the user instead of the error being swallowed.
                        LogManager.ThrowConfigExceptions = true;
                        LogManager.Configuration = new NLog.Config.XmlLoggingConfiguration(configurationFile);
                        // Loggers created before this call, such as static class loggers, are
                        // re-bound to the new targets and rules.
                        LogManager.ReconfigExistingLoggers();
                        IsExtendedLoggingEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowError(ex.Message, @"Error", string.Empty, string.Empty);
            }
        }

        public static void InitExtendedLogging()
        {
            try
            {
                var assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                if (assemblyFolder != null)
                {
                    var configFile = "NLog-extended.config";
                    var configurationFile = Path.Combine(assemblyFolder, configFile);

                    if (File.Exists(configurationFile))
                    {
                        LogManager.ThrowConfigExceptions = true;
                        // Replaces the normal configuration rather than merging with it, so the
                        // extended file must contain every target it needs; the confirmation
                        // message below is written through the newly loaded rules.
                        LogManager.Configuration = new NLog.Config.XmlLoggingConfiguration(configurationFile);
                        LogManager.ReconfigExistingLoggers();
                        LogManager.GetLogger("LogInitializer").Info("Additional logging config activated: " + configFile);
                        IsExtendedLoggingEnabled = true;
                    }
                    else
                    {
                        LogManager.GetLogger("LogInitializer").Info("Additional logging config is not present: " + configFile);
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowError(ex.Message, @"Error", string.Empty, string.Empty);
            }
        }

        public static void LogSystemInfo()
        {
            var referencedAssemblies = Assembly.GetExecutingAssembly().GetReferencedAssemblies();
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Falls back to the numeric assembly version when no informational version attribute
            // is present.
            var informationalVersion = Assembly.GetExecutingAssembly().GetCustomAttributes<AssemblyInformationalVersionAttribute>().Select(a => a.InformationalVersion).FirstOrDefault() ?? version;
            var logger = LogManager.GetLogger("LogInitializer");
            logger.Info("EA-Addon Version: " + informationalVersion);
            logger.Info("--- Assembly list ---");

            foreach (var assemblyName in referencedAssemblies)
            {
                try
                {
                    // Assembly.Load can throw for a reference that cannot be resolved; the catch
                    // below then logs the version recorded in the reference instead, so one bad
                    // reference does not stop the list.
                    var informationalVersionAttribute = Assembly.Load(assemblyName).GetCustomAttributes<AssemblyInformationalVersionAttribute>().FirstOrDefault();

                    if (informationalVersionAttribute != null)
                    {
                        logger.Info(assemblyName.Name + ", Informational version: " + informationalVersionAttribute.InformationalVersion + " ---");
                    }
                    else
                    {
                        logger.Info($"{assemblyName.Name}, Version: {assemblyName.Version} ---");
                    }
                }
                catch
                {
                    logger.Info($"{assemblyName.Name}, Version: {assemblyName.Version} ---");
                }
            }

            logger.Info("--- Assembly list end ---");

        }

        public static void LogEaInfo(EA.Repository repository)
        {
            var logger = LogManager.GetLogger("LogInitializer");

            logger.Info("--- Assembly list end ---");
            logger.Info("--- EA info ---");
            // The null-conditional access lets a null repository log empty values instead of
            // throwing.
            logger.Info("LibraryVersion: {0}", repository?.LibraryVersion);
            logger.Info("EaEdition: {0}", repository?.EAEdition);
            logger.Info("EaEditionEx: {0}", repository?.EAEditionEx);
            logger.Info("--- Assembly list end ---");
        }

        public static void LogFeatures(FeatureService featureService)
        {
            var logger = LogManager.GetLogger("LogInitializer");

            // Every value of the Feature enum is logged with its enabled state as reported by the
            // given service, which must not be null.
            foreach (var feature in Enum.GetValues(typeof(Features.Feature)))
            {
                logger.Info($"Feature {feature} is {featureService.IsEnabled((Features.Feature)feature)}");
            }
        }
    }
}
