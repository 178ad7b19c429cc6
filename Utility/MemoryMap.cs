using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Reflection;
using System.Text;

namespace MemoryMap
{
    /// <summary>
    /// One block of simulator values shared between processes: a file named after the map's class
    /// in the temp folder, mapped into memory. Its fields are laid out in declaration order:
    /// doubles take 8 bytes, ints 4 and strings a fixed 64 bytes of ASCII.
    /// </summary>
    public abstract class SharedMap<T> where T : new()
    {
        private const int TextLength = 64;

        private static readonly FieldInfo[] fields = typeof(T).GetFields();

        private static MemoryMappedFile file;

        private static MemoryMappedViewAccessor view;

        public static T data = new T();

        public static void openOrCreate()
        {
            if (file != null)
            {
                return;
            }
            string path = Path.Combine(Path.GetTempPath(), typeof(T).DeclaringType.Name);
            FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            if (stream.Length < Size())
            {
                stream.SetLength(Size());
            }
            file = MemoryMappedFile.CreateFromFile(stream, null, Size(), MemoryMappedFileAccess.ReadWrite, null, HandleInheritability.None, false);
        }

        public static void initialize()
        {
            if (view == null)
            {
                view = file.CreateViewAccessor(0, Size());
            }
        }

        /// <summary>
        /// Copies the shared values into data.
        /// </summary>
        public static void read()
        {
            long offset = 0;
            foreach (FieldInfo field in fields)
            {
                if (field.FieldType == typeof(double))
                {
                    field.SetValue(data, view.ReadDouble(offset));
                }
                else if (field.FieldType == typeof(int))
                {
                    field.SetValue(data, view.ReadInt32(offset));
                }
                else
                {
                    byte[] text = new byte[TextLength];
                    view.ReadArray(offset, text, 0, TextLength);
                    field.SetValue(data, Encoding.ASCII.GetString(text).TrimEnd('\0'));
                }
                offset += Width(field);
            }
        }

        /// <summary>
        /// Copies data into the shared values, as the simulator does.
        /// </summary>
        public static void write()
        {
            long offset = 0;
            foreach (FieldInfo field in fields)
            {
                object value = field.GetValue(data);
                if (field.FieldType == typeof(double))
                {
                    view.Write(offset, (double)value);
                }
                else if (field.FieldType == typeof(int))
                {
                    view.Write(offset, (int)value);
                }
                else
                {
                    byte[] text = new byte[TextLength];
                    string chars = (string)value ?? "";
                    Encoding.ASCII.GetBytes(chars, 0, Math.Min(chars.Length, TextLength), text, 0);
                    view.WriteArray(offset, text, 0, TextLength);
                }
                offset += Width(field);
            }
            view.Flush();
        }

        private static int Width(FieldInfo field)
        {
            return field.FieldType == typeof(double) ? 8 : field.FieldType == typeof(int) ? 4 : TextLength;
        }

        private static long Size()
        {
            long size = 0;
            foreach (FieldInfo field in fields)
            {
                size += Width(field);
            }
            // A map without fields still needs one byte to be mapped.
            return Math.Max(size, 1);
        }
    }
}
