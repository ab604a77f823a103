/*
 * Saves the application's settings object by binary-serializing the whole instance to a file and
 * reads it back later. By default the file is AppInfo.ast in the executable's folder; the
 * overloads that take a name use that path instead. Save clears the file's attributes, overwrites
 * it and then marks it hidden. Load deserializes through AppInfoBinder, which limits which types
 * the formatter may resolve. On failure, both sides print the exception message and continue: Save
 * returns without rethrowing, and Load returns a new default instance instead of null.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Windows.Forms;
using LitJson;

namespace LannoVik
{
    /// <summary>
    /// Required by BinaryFormatter: every field of the instance, public or not, is written to and
    /// read from the file.
    /// </summary>
    [Serializable()]
    public class AppInfo
    {
        /// <summary>
        /// The initializers give a freshly constructed instance, such as the one Load returns on
        /// failure, empty values rather than null ones.
        /// </summary>
        public string last_username = "";

        public string BindLoginName = "";

        public string BindLonginPwd = "";

        public Dictionary<string, string> dic1 = new Dictionary<string, string>();

        /// <summary>
        /// Entries stay ordered by key under the default string comparer, unlike dic1, whose
        /// enumeration order is not defined.
        /// </summary>
        public SortedDictionary<string, string> dic_login = new SortedDictionary<string, string>();

        /// <summary>
        /// Writes this instance to the default file that the parameterless Load reads.
        /// </summary>
        public void Save()
        {
            FileStream fileStream = null;
            try
            {
                string aPath = Application.StartupPath + "\\AppInfo.ast";
                // 存储软件信息的路径
                if (File.Exists(aPath))
                {
                    // Opening a hidden file with FileMode.Create fails, so the Hidden attribute
                    // set by an earlier save is cleared first.
                    File.SetAttributes(aPath, FileAttributes.Normal);
                }
                fileStream = new FileStream(aPath, FileMode.Create);
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(fileStream, this);
                // The stream is closed before the attribute change so that the file is no longer
                // held open.
                fileStream.Close();

                File.SetAttributes(aPath, FileAttributes.Hidden);
            }
            catch (Exception exception)
            {
                // Errors only reach the console; the caller cannot tell whether the save
                // succeeded.
                Console.WriteLine(exception.Message);
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Same steps as Save(), but at a path the caller chooses; pair it with Load(string) using
        /// the same path.
        /// </summary>
        public void Save(String fileName)
        {
            FileStream fileStrea = null;
            try
            {
                if (File.Exists(fileName))
                {
                    File.SetAttributes(fileName, FileAttributes.Normal);
                }
                fileStrea = new FileStream(fileName, FileMode.Create);
                BinaryFormatter binaryFormatter1 = new BinaryFormatter();
                binaryFormatter1.Serialize(fileStrea, this);
                fileStrea.Close();

                File.SetAttributes(fileName, FileAttributes.Hidden);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                if (fileStrea != null)
                {
                    fileStrea.Close();
                }
            }
        }

        /// <summary>
        /// Tries each candidate path in order and deserializes the first file that exists; the list
        /// holds only the default path.
        /// </summary>
        public static AppInfo Load()
        {
            FileStream fileStream = null;
            List<string> paths = new List<string>();
            paths.Add(Application.StartupPath + "\\AppInfo.ast");

            try
            {
                foreach (string p in paths)
                {
                    if (File.Exists(p))
                    {
                        fileStream = new FileStream(p, FileMode.Open);
                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                        // Without this binder the formatter would resolve any type named in the
                        // file; with it, unlisted types raise SerializationException, which the
                        // catch turns into a default instance.
                        binaryFormatter.Binder = new AppInfoBinder();
                        // If the file's root object is another allowed type, such as a string, the
                        // cast throws and the catch below handles it.
                        AppInfo appInfo = (AppInfo)binaryFormatter.Deserialize(fileStream);
                        fileStream.Close();
                        return appInfo;
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            // Reached when no file exists or reading failed, so the caller always gets a usable
            // instance.
            return new AppInfo();
        }

        /// <summary>
        /// If fileName1 is null or no file exists, File.Exists is false and a new default instance
        /// is returned.
        /// </summary>
        public static AppInfo Load(string fileName1)
        {
            List<string> paths = new List<string>();
            paths.Add(fileName1);
            FileStream fileStream = null;
            try
            {
                foreach (string p in paths)
                {
                    if (File.Exists(p))
                    {
                        fileStream = new FileStream(p, FileMode.Open);
                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                        binaryFormatter.Binder = new AppInfoBinder();
                        AppInfo appInfo = (AppInfo)binaryFormatter.Deserialize(fileStream);
                        fileStream.Close();
                        return appInfo;
                    }
                }
            }
            catch (Exception exception)
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                Console.WriteLine(exception.Message);
            }
            return new AppInfo();
        }
    }

    /// <summary>
    /// Checks every type name the formatter meets while reading AppInfo data, including nested
    /// generic arguments and array element types.
    /// </summary>
    internal sealed class AppInfoBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // This is a coarse filter by name. A generic name such as a Dictionary of two strings
            // carries its arguments inside the string and passes the prefix test, so IsAllowed
            // checks the resolved type again.
            if (typeName == typeof(AppInfo).FullName
                || typeName == typeof(string).FullName
                || typeName.StartsWith("System.Collections.Generic.", StringComparison.Ordinal))
            {
                // The assembly name from the stream is used for resolving. Type.GetType returns
                // null when nothing matches, and IsAllowed then rejects it.
                Type resolved = Type.GetType(typeName + ", " + assemblyName);
                if (IsAllowed(resolved))
                {
                    return resolved;
                }
            }
            throw new SerializationException("不允许的类型: " + typeName);
        }

        /// <summary>
        /// Accepts AppInfo, string, arrays of allowed element types, and System.Collections.Generic
        /// types whose generic arguments are all allowed, recursively.
        /// </summary>
        private static bool IsAllowed(Type t)
        {
            if (t == null) return false;
            if (t.IsArray) return IsAllowed(t.GetElementType());
            if (t == typeof(AppInfo) || t == typeof(string)) return true;
            if (t.Namespace != "System.Collections.Generic") return false;
            // This rejects a type from any other assembly that merely uses the same namespace. The
            // two reference assemblies are those that define Dictionary<,> and
            // SortedDictionary<,>.
            if (t.Assembly != typeof(Dictionary<,>).Assembly && t.Assembly != typeof(SortedDictionary<,>).Assembly) return false;
            foreach (Type a in t.GetGenericArguments())
            {
                if (!IsAllowed(a)) return false;
            }
            return true;
        }
    }
}
