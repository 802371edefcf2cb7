/*
 * Shared helpers: logging through DataClass, reading a field found anywhere up an object's class
 * chain, and disposal that logs failures instead of throwing them.
 */
using System;
using System.Reflection;

namespace Exchange
{
    public static partial class Extention
    {
        public static void GenerateLog(string Logtxt, string fileprefix = "Extention")
        {
            new DataClass().GenerateLog(Logtxt, fileprefix);
        }

        /// <summary>
        /// Reads a private field of the object or of one of its base classes.
        /// </summary>
        public static T GetPrivateFieldValue<T>(this object obj, string fieldName)
        {
            // GetField on a derived type does not return private fields declared in its base
            // classes, so the loop checks each BaseType in turn. It throws if no class in the
            // chain declares fieldName.
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(obj);
                }
            }
            throw new ArgumentOutOfRangeException(nameof(fieldName), fieldName + " is not a field of " + obj.GetType().FullName);
        }

        public static void DisposeSafe(this IDisposable obj)
        {
            try
            {
                obj?.Dispose();
            }
            catch (Exception ex)
            {
                // A null obj does nothing. An exception from Dispose is logged under the
                // DisposeSafe prefix and swallowed.
                GenerateLog(ex.ToString(), "DisposeSafe");
            }
        }
    }
}
