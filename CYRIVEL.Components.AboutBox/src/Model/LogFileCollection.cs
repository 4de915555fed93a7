/*
 * List of log file entries found from NLog file targets. Construction adds two sample entries in
 * the designer and then starts a background task, so real entries are appended after the
 * constructor returns. The task prefers the running NLog configuration and, when that is missing
 * or has no targets, reads an NLog.config file that sits beside the executing assembly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using NLog;
using NLog.Config;

namespace CYRIVEL.Components.AboutBox.Model
{
    class LogFileCollection : List<LogFileViewModel>
    {
        public LogFileCollection()
        {
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                Add(new LogFileViewModel("c:\\tmp\\bla\\blabla.log"));
                Add(new LogFileViewModel("c:\\tmp\\test.txt"));
            }

            // The task is started and never awaited; every error inside it is swallowed by
            // LoadLocations.
            new Task(LoadLocations).Start();
        }
        
        private void LoadLocations()
        {
            try
            {
                var config = LogManager.Configuration;

                if (config == null || !config.AllTargets.Any())
                {
                    var dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    if (dir != null)
                    {
                        var filePath = Path.Combine(dir, "NLog.config");
                        if (File.Exists(filePath))
                        {
                            config = new XmlLoggingConfiguration(filePath, true);
                        }
                    }
                }

                if (config != null)
                {
                    foreach (var fileTarget in config.AllTargets.OfType<NLog.Targets.FileTarget>())
                    {
                        // A target whose file name cannot be rendered is skipped without stopping
                        // the loop over the remaining targets.
                        try
                        {
                            // File names are layouts, so each one is rendered with a dummy
                            // Fatal-level event to get a concrete path; GetFullPath then makes a
                            // relative result absolute against the current directory.
                            Add(new LogFileViewModel(Path.GetFullPath(fileTarget.FileName.Render(new LogEventInfo()
                            {
                                Level = LogLevel.Fatal
                            }))));
                        }
                        catch (Exception)
                        {
                            // ignored
                        }                        
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
