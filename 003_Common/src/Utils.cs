namespace Common
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.IO;
    using System.Windows.Forms;

    public static class Extensions
    {
        public static void AddParameter(this IDbCommand command, string parameterName, object parameterValue)
        {
            // The parameter is created by the command itself, so it has the provider's own
            // parameter type and call sites need no provider-specific code.
            DbParameter parameter = (DbParameter) command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = parameterValue;
            command.Parameters.Add(parameter);
        }

        public static bool IsEmpty(this Control control, bool isRequired = true)
        {
            // Whitespace-only text counts as empty. A required empty field turns pink and a filled
            // field turns white. An optional empty field keeps its current colour, so an earlier
            // pink stays until text is entered.
            if (string.IsNullOrWhiteSpace(control.Text.Trim()))
            {
                if (isRequired)
                {
                    control.BackColor = System.Drawing.Color.Pink;
                }
                return true;
            }
            control.BackColor = System.Drawing.Color.White;
            return false;
        }

        public static int MaxValue(this int[] array)
        {
            // A linear scan that starts from the first element. An empty array throws
            // IndexOutOfRangeException at this line.
            int num = array[0];
            for (int i = 1; i < array.Length; i++)
            {
                if (num < array[i])
                {
                    num = array[i];
                }
            }
            return num;
        }

        public static T MaxValue<T>(this T[] array) where T : IComparable<T>
        {
            // Enumerable.Max throws InvalidOperationException on an empty array of a value type
            // and returns null for an empty array of a reference type.
            return System.Linq.Enumerable.Max(array);
        }

        public static string ToZ(this object value)
        {
            return CommUtils.ToZ(value);
        }

        public static int ToI(this object value)
        {
            return CommUtils.ToI(value);
        }

        public static double ToDouble(this object value)
        {
            return CommUtils.ToDouble(value);
        }
    }

    public static class FileUtils
    {
        public static byte[] ReadFromFile(string fileName, int bufferSize = 1024)
        {
            byte[] buffer = null;
            FileStream stream = null;
            try
            {
                // Opens the file read-only and copies all of it into memory. The finally block
                // disposes the file stream even when reading throws.
                stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                MemoryStream destination = new MemoryStream();
                stream.CopyTo(destination);
                buffer = destination.ToArray();
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
            return buffer;
        }
    }
}
