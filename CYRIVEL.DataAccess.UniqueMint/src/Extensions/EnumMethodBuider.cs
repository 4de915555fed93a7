/*
 * Builds compiled delegates that convert between enum values and their names. Each one comes from
 * an expression tree with one switch case per value returned by Enum.GetValues. Every method wraps
 * its switch in a block typed to the delegate's result and compiles a lambda, so each call pays
 * the compile cost and the returned delegate is what callers keep. The methods differ only in the
 * default branch for unmatched input: a fallback value, null, false or a thrown exception.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace CYRIVEL.DataAccess.UniqueMint.Extensions
{
    public static class EnumMethodBuider
    {
        /// <summary>
        /// Lowercases the input with ToLowerInvariant and lowercases every case name too, so for a
        /// member Green the input "GREEN" becomes "green" and matches. Input that matches no name
        /// returns defaultValue, but a null input fails inside ToLowerInvariant before the switch
        /// runs.
        /// </summary>
        public static Func<string, TEnum> GetFastEnumParserIgnoreCase<TEnum>(TEnum defaultValue)
        {
            var arg = Expression.Parameter(typeof(string), "arg");
            var returnType = typeof(TEnum);

            var block = Expression.Block(returnType,
                Expression.Switch(returnType,
                    Expression.Call(arg, typeof(string).GetMethod(nameof(string.ToLowerInvariant), Type.EmptyTypes)),
                    Expression.Constant(defaultValue),
                    null,
                    Enum.GetValues(returnType).Cast<object>().Select(a =>
                        Expression.SwitchCase(
                            Expression.Constant(a),
                            Expression.Constant(a.ToString().ToLowerInvariant()))).ToArray())
                );

            return Expression.Lambda<Func<string, TEnum>>(block, arg).Compile();
        }

        /// <summary>
        /// Maps each declared value to the ToInvariantString result of its boxed form. A value the
        /// enum does not declare, such as a cast integer, falls to the default branch and yields
        /// null.
        /// </summary>
        public static Func<TEnum, string> GetFastToString<TEnum>()
        {
            var arg = Expression.Parameter(typeof(TEnum), "arg");
            var returnType = typeof(TEnum);
            var returnTypeOfconversion = typeof(string);

            var block = Expression.Block(returnTypeOfconversion,
                Expression.Switch(returnTypeOfconversion,
                    arg,
                    Expression.Default(returnTypeOfconversion),
                    null,
                    Enum.GetValues(returnType).Cast<object>().Select(a =>
                        Expression.SwitchCase(
                            Expression.Constant(a.ToInvariantString()),
                            Expression.Constant(a))).ToArray())
                );

            return Expression.Lambda<Func<TEnum, string>>(block, arg).Compile();
        }

        public static Func<string, TEnum> GetFastEnumParser<TEnum>()
        {
            var arg = Expression.Parameter(typeof(string), "arg");
            var returnType = typeof(TEnum);

            // Throw has type void, so the trailing Default gives the default branch the TEnum type
            // the switch requires. An unmatched string therefore raises a plain Exception instead
            // of returning a value.
            var block = Expression.Block(returnType,
                Expression.Switch(returnType,
                    arg,
                    Expression.Block(returnType,
                        Expression.Throw(Expression.New(typeof(Exception).GetConstructor(Type.EmptyTypes))),
                        Expression.Default(returnType)),
                    null,
                    Enum.GetValues(returnType).Cast<object>().Select(a =>
                        Expression.SwitchCase(
                            Expression.Constant(a),
                            Expression.Constant(a.ToString()))).ToArray())
                );

            return Expression.Lambda<Func<string, TEnum>>(block, arg).Compile();
        }

        /// <summary>
        /// Returns true only when the input equals a member name exactly, case included.
        /// </summary>
        public static Func<string, bool> GetFastEnumCheck<TEnum>()
        {
            var arg = Expression.Parameter(typeof(string), "arg");
            var returnType = typeof(TEnum);
            var returnTypeOfCheck = typeof(bool);

            var block = Expression.Block(returnTypeOfCheck,
                Expression.Switch(returnTypeOfCheck,
                    arg,
                    Expression.Constant(false),
                    null,
                    Enum.GetValues(returnType).Cast<object>().Select(a =>
                        Expression.SwitchCase(
                            Expression.Constant(true),
                            Expression.Constant(a.ToString()))).ToArray())
                );

            return Expression.Lambda<Func<string, bool>>(block, arg).Compile();
        }

        /// <summary>
        /// Matches exactly like the throwing overload, but an unmatched string returns
        /// defaultValue.
        /// </summary>
        public static Func<string, TEnum> GetFastEnumParser<TEnum>(TEnum defaultValue)
        {
            var arg = Expression.Parameter(typeof(string), "arg");
            var returnType = typeof(TEnum);

            var block = Expression.Block(returnType,
                Expression.Switch(returnType,
                    arg,
                    Expression.Constant(defaultValue),
                    null,
                    Enum.GetValues(returnType).Cast<object>().Select(a =>
                        Expression.SwitchCase(
                            Expression.Constant(a),
                            Expression.Constant(a.ToString()))).ToArray())
                );

            return Expression.Lambda<Func<string, TEnum>>(block, arg).Compile();
        }
    }
}
