/*
 * Stores a Settings object as a BinaryFormatter file named AppSetting in the application's startup
 * folder. Loading returns a new default Settings when the file is missing. It also returns that
 * default when deserialization throws, because the exception is discarded. Saving writes to the
 * same path and replaces any earlier file. While loading, a nested binder checks each type named
 * in the stream before that type is rebuilt.
 */
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;

namespace MinecraftSuperFlatEdit
{
    class SettingLoadSave
    {
        /// <summary>
        /// 讀取設定檔
        /// </summary>
        /// <param name="Path">設定檔位置</param>
        /// <returns>回傳設定存檔</returns>
        public static Settings SettingLoad(string Path = "")
        {
            FileStream fileStream = null;
            Settings fileData = new Settings();

            // Whatever Path the caller passes is overwritten here, so loading and saving always
            // use the same file.
            Path = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "AppSetting");
            
            if (!System.IO.File.Exists(Path))
            {
                return (new Settings());
            }

            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new SettingsBinder();
                fileStream = new FileStream(Path, FileMode.Open);
                // If this cast or Deserialize throws, fileData keeps the default created above and
                // that default is returned.
                fileData = (Settings)formatter.Deserialize(fileStream);
            }
            catch (Exception)
            {
            }
            finally
            {
                // If the file never opened, fileStream is still null and the exception from Close
                // is swallowed here.
                try
                {
                    fileStream.Close();
                }
                catch (Exception)
                {

                }
            }
            return fileData;
        }
        /// <summary>
        /// 儲存設定檔
        /// </summary>
        /// <param name="SettingData">設定的類別</param>
        public static void SettingSave(Settings SettingData, string Path = "")
        {
            Path = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "AppSetting");
            BinaryFormatter formatter = new BinaryFormatter();
            // FileMode.Create truncates an existing AppSetting file before the new data is
            // written.
            FileStream fileStream = new FileStream(Path, FileMode.Create);
            formatter.Serialize(fileStream, SettingData);
            fileStream.Close();
        }

        /// <summary>
        /// 只允許程式本身與基本函式庫的型別被還原
        /// </summary>
        private sealed class SettingsBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                string name = new AssemblyName(assemblyName).Name;
                // Allows the assembly holding Settings, the System.Drawing assembly, and the core
                // library except types under the delegate-holder, security and remoting prefixes.
                bool allowed =
                    name == typeof(Settings).Assembly.GetName().Name
                    || name == typeof(System.Drawing.Point).Assembly.GetName().Name
                    || (name == typeof(object).Assembly.GetName().Name
                        && !typeName.StartsWith("System.DelegateSerializationHolder", StringComparison.Ordinal)
                        && !typeName.StartsWith("System.Security.", StringComparison.Ordinal)
                        && !typeName.StartsWith("System.Runtime.Remoting.", StringComparison.Ordinal));
                if (!allowed)
                {
                    throw new SerializationException("Type not allowed: " + typeName);
                }
                // Returning null lets the formatter resolve the allowed type with its default
                // binding.
                return null;
            }
        }
    }
}
