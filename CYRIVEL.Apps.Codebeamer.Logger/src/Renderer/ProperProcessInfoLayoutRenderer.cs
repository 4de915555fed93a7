using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using NLog;
using NLog.Config;
using NLog.LayoutRenderers;
using NLog.Layouts;
using System.Reflection;
using System.Globalization;

namespace CYRIVEL.Apps.Codebeamer.Logger.Renderer
{
    [LayoutRenderer("properProcessInfo")]
    public class ProperProcessInfoLayoutRenderer :
        LayoutRenderer
    {
        private PropertyInfo _propertyInfo;

        public ProperProcessInfoLayoutRenderer()
        {
            Property = ProcessInfoProperty.Id;
        }

        /// <summary>
        /// Gets or sets the system information property to retrieve.
        /// </summary>
        [DefaultValue("Id")]
        [DefaultParameter]
        public ProcessInfoProperty Property { get; set; }

        /// <summary>
        /// Is called once, before first usage of this instance.
        /// </summary>
        protected override void InitializeLayoutRenderer()
        {
            base.InitializeLayoutRenderer();
            // The enum member name must match a public property of Process exactly, since the
            // lookup goes by that name.
            var pi = typeof(Process).GetProperty(this.Property.ToString());
            if (pi == null)
            {
                // Failing at initialization reports a bad property name once, at configuration
                // time, instead of on every log line.
                throw new ArgumentException($"Property '{Property}' not found in {typeof(Process)}");
            }

            _propertyInfo = pi;
        }

        /// <summary>
        /// Renders the specified property of System.Diagnostics.Process class.
        /// </summary>
        /// <param name="builder">The <see cref="StringBuilder"/> to append the rendered data to.</param>
        /// <param name="logEvent">Logging event.</param>
        protected override void Append(StringBuilder builder, LogEventInfo logEvent)
        {
            if (_propertyInfo != null)
            {
                // A new Process object for the current process is fetched per rendered event, so
                // values that change over time are current when written.
                var value = _propertyInfo.GetValue(Process.GetCurrentProcess(),
                                                   BindingFlags.GetProperty,
                                                   null,
                                                   null,
                                                   CultureInfo.InvariantCulture);
                // A null property value appends nothing.
                builder.Append(value);
            }
        }
    }
}
