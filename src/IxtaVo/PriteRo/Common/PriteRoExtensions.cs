/*
 * Extension helpers for strings, lists and reflection. The string helpers wrap null or empty
 * checks, formatting, integer parsing, URL checks and regex matching, and return false or an empty
 * string rather than calling Regex when the input is null or empty. The reflection helpers find
 * constructors, methods, fields and properties by name, including non-public members, and return
 * null or default(T) when the member is not found. Each generic wrapper calls its untyped overload
 * and casts a non-null result to T.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Reflection;

namespace IxtaVo.PriteRo.Common
{
    public static class PriteRoExtensions
    {
        /// <summary>
        /// Runs action once per element of source and returns the same list, so calls can be
        /// chained.
        /// </summary>
        public static IList ForEach(this IList source, Action action)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            foreach (var item in source)
                action();

            return source;
        }

        public static bool IsNullOrEmpty(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// Scans character by character; null, empty and all-whitespace strings give true, and the
        /// first non-whitespace character gives false.
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string value)
        {
            if (value != null)
                for (var i = 0; i < value.Length; i++)
                    if (!char.IsWhiteSpace(value[i]))
                        return false;
            return true;
        }

        /// <summary>
        /// With no arguments the string is returned as is, so literal braces in it do not reach
        /// string.Format.
        /// </summary>
        public static string Format(this string value, params object[] args)
        {
            return args.Length > 0 ? string.Format(value, args) : value;
        }

        /// <summary>
        /// A null arg0 also returns the string unformatted, so its placeholders stay in the result.
        /// </summary>
        public static string Format(this string value, object arg0)
        {
            return arg0 != null ? string.Format(value, arg0) : value;
        }

        /// <summary>
        /// int.Parse throws on null or non-numeric text; TryParseInt32 is the non-throwing form.
        /// </summary>
        public static int ToInt(this string value)
        {
            return int.Parse(value);
        }

        public static int TryParseInt32(this string str, int defaultValue)
        {
            int temp = defaultValue;
            return int.TryParse(str, out temp) ? temp : defaultValue;
        }

        public static bool IsURL(this string source)
        {
            if (IsNullOrEmpty(source))
            {
                return false;
            }

            Uri result;
            return Uri.TryCreate(source, UriKind.Absolute, out result)
                       && (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps);
        }

        public static bool IsMatch(this string input, string pattern)
        {
            if (IsNullOrEmpty(input))
            {
                return false;
            }

            return Regex.IsMatch(input, pattern);
        }

        public static string Match(this string input, string pattern)
        {
            if (IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            return Regex.Match(input, pattern).Value;
        }
    }


    public static class PriteRoAccessExtensions
    {
        /// <summary>
        /// Casts the created object to T, which throws InvalidCastException if the type does not
        /// match.
        /// </summary>
        public static T InvokeConstructor<T>(this Type type, Type[] paramTypes = null, object[] paramValues = null)
        {
            return (T)InvokeConstructor(type, paramTypes, paramValues);
        }

        public static object InvokeConstructor(this Type type, Type[] paramTypes = null, object[] paramValues = null)
        {
            // If either array is null, both are replaced by empty arrays, so the parameterless
            // constructor is used.
            if (paramTypes == null || paramValues == null)
            {
                paramTypes = new Type[] { };
                paramValues = new object[] { };
            }

            // Public and non-public instance constructors are both searched, so a private
            // constructor can be reached.
            var ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                                           null, paramTypes, null);

            return ctor.Invoke(paramValues);

        }

        public static T Invoke<T>(this object o, string methodName, params object[] args)
        {
            var result = o.Invoke(methodName, args);
            if (result != null)
            {
                return (T)result;
            }

            return default(T);
        }

        public static T Invoke<T>(this object o, string methodName, Type[] types, params object[] args)
        {
            var result = o.Invoke(methodName, types, args);
            if (result != null)
            {
                return (T)result;
            }

            return default(T);
        }

        /// <summary>
        /// Builds the parameter type list from the runtime types of args; a null argument gives a
        /// null entry.
        /// </summary>
        public static object Invoke(this object o, string methodName, params object[] args)
        {
            var types = new Type[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                types[i] = args[i] == null ? null : args[i].GetType();
            }

            return o.Invoke(methodName, types, args);
        }

        public static object Invoke(this object o, string methodName, Type[] types, params object[] args)
        {
            // A null entry in types means an exact signature match is not possible, so the method
            // is then looked up by name alone.
            bool hasNullType = Array.FindIndex(types, item => item == null) != -1;
            // A Type passed as o stands for itself, which lets static methods be called through
            // their type.
            Type t = o is Type ? (Type)o : o.GetType();
            MethodInfo method = hasNullType ? t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public)
                                            : t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public,
                                                          null, CallingConventions.Any, types, null);

            // A missing method gives null, the same as a method that returns null or void.
            if (method != null)
                return method.Invoke(o, args);

            return null;
        }

        /// <summary>
        /// A missing field and a field holding null both give default(T).
        /// </summary>
        public static T GetFieldValue<T>(this object o, string name)
        {
            object result = o.GetFieldValue(name);
            if (result != null)
            {
                return (T)result;
            }

            return default(T);
        }

        public static object GetFieldValue(this object o, string name)
        {
            // The lookup is on the runtime type of o and covers instance, static, public and
            // non-public fields.
            var field = o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
            if (field != null)
                return field.GetValue(o);

            return null;
        }

        public static void SetFieldValue(this object o, string name, object value)
        {
            var field = o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
            // A missing field is skipped with no error.
            if (field != null)
                field.SetValue(o, value);
        }

        public static T GetPropertyValue<T>(this object o, string name)
        {
            object result = o.GetPropertyValue(name);
            if (result != null)
            {
                return (T)result;
            }

            return default(T);
        }

        public static object GetPropertyValue(this object o, string name)
        {
            // Properties are found with the same flags as fields; an indexed property would need
            // index values, which are passed as null.
            var property = o.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
            if (property != null)
                return property.GetValue(o, null);

            return null;
        }

        public static void SetPropertyValue(this object o, string name, object value)
        {
            var property = o.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
            // As with fields, a missing property is skipped with no error.
            if (property != null)
                property.SetValue(o, value, null);
        }
    }
}
