/*
 * Parses a semicolon-separated list of name=value pairs into a dictionary, then lets callers read
 * values by name or rewrite a stored value through a translation function.
 */
using System;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
    /// <summary>
    /// Helper class to interpret the PropertyString field and provide information
    /// </summary>
    public class PropertyString
    {
        public Dictionary<string, string> Parameters { get => _parameters; set => _parameters = value; }

        private Dictionary<string, string> _parameters = new Dictionary<string, string>();

        public PropertyString(string parameterString)
        {
            var parms = parameterString.Split(';');
            foreach (var p in parms)
            {
                // Segments without an equals sign are dropped, and splitting at the first one
                // makes "a=b=c" yield name "a" and value "b=c".
                var posEqual = p.IndexOf("=", StringComparison.Ordinal);
                if (posEqual > -1)
                {
                    var name = p.Substring(0, posEqual);
                    var value = p.Substring(posEqual + 1, p.Length - (posEqual + 1));
                    // When a name repeats, the first value wins.
                    if (!_parameters.ContainsKey(name))
                    {
                        _parameters.Add(name, value);
                    }

                }
            }

        }

        public string Get(string name)
        {
            // Missing names return an empty string, so an absent parameter looks like an empty
            // one.
            return !_parameters.TryGetValue(name, out string value) ? string.Empty : value;
        }


        public void TranslateValue(string name, Func<String, string> translation)
        {
            // For names not present, translation is never called.
            if(_parameters.TryGetValue(name, out string value))
            {
                _parameters[name] = translation(value);
            }
        }
    }
}
