// Stands in for MelonLoader.
using System;
using System.Reflection;
using HarmonyLib;

namespace MelonLoader
{
    public class MelonMod
    {
        public virtual void OnInitializeMelon()
        {
        }

        public static void Load(Assembly assembly)
        {
            MelonInfoAttribute info = assembly.GetCustomAttribute<MelonInfoAttribute>();
            MelonMod mod = (MelonMod)Activator.CreateInstance(info.Type);
            new Harmony(info.Type.FullName).PatchAll(assembly);
            mod.OnInitializeMelon();
        }
    }

    public class MelonInfoAttribute : Attribute
    {
        public Type Type;

        /// <summary>
        /// Name, version, author and link are dropped here, while MelonLoader's attribute keeps
        /// them.
        /// </summary>
        public MelonInfoAttribute(Type type, string name, string version, string author, string downloadLink)
        {
            Type = type;
        }
    }
}
