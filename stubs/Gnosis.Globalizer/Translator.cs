// Stand-in for the Gnosis.Globalizer library (translation of user texts): Translator, the
// Translate(...) extensions and Forms.Set. Translations are read from resource files
// "Translations.<culture>.resources" (falling back to the parent culture's file, then to the
// neutral "Translations.resources") in Translator.LanguageFolder; a key with no translation gives
// the text passed in. The chosen culture is kept between runs in the current user's registry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Gnosis.Globalizer
{
    public static class Translator
    {
        public const string DefaultCulture = "en-GB";

        static readonly string RegistryPath = @"Software\Gnosis\Globalizer\" +
            (Assembly.GetEntryAssembly()?.GetName().Name ?? "Default");

        static string currentCulture;
        static string languageFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
        static Dictionary<string, string> table;

        /// <summary>Culture name such as "en-GB" or "fr-FR"; setting it stores it for the next run.</summary>
        public static string CurrentCulture
        {
            get { return currentCulture ?? (currentCulture = Registry.GetValue(@"HKEY_CURRENT_USER\" + RegistryPath, "CurrentCulture", null) as string ?? DefaultCulture); }
            set
            {
                // Flushed at once: the program exits right after choosing a language.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
                {
                    key.SetValue("CurrentCulture", value, RegistryValueKind.String);
                    key.Flush();
                }
                currentCulture = value;
                table = null;
            }
        }

        public static IFormatProvider CurrentFormatProvider => CultureInfo.GetCultureInfo(CurrentCulture);

        /// <summary>Folder holding the Translations.*.resources files.</summary>
        public static string LanguageFolder
        {
            get { return languageFolder; }
            set { languageFolder = value; table = null; }
        }

        public static string GetString(string key, string defaultText) => GetString(key, defaultText, (object[])null, null);

        public static string GetString(string key, string defaultText, string arg, string suffix = null) =>
            GetString(key, defaultText, arg == null ? null : new object[] { arg }, suffix);

        public static string GetString(string key, string defaultText, string[] args, string suffix = null) =>
            GetString(key, defaultText, (object[])args, suffix);

        /// <summary>
        /// The translation of key (or defaultText when there is none), with {0}, {1}... filled from
        /// args, followed by suffix. The token {NEW_LINE} stands for a line break.
        /// </summary>
        public static string GetString(string key, string defaultText, object[] args, string suffix = null)
        {
            string text = (Lookup(key) ?? defaultText)?.Replace("{NEW_LINE}", Environment.NewLine);
            if (text != null && args != null && args.Length > 0)
                text = string.Format(CurrentFormatProvider, text, args);
            return text + suffix;
        }

        /// <summary>
        /// Sets the Text of a control, tool strip item, column header or any object with a writable
        /// Text property (e.g. ribbon items) to the translation of key plus suffix. Without a
        /// translation the current text stays as it is.
        /// </summary>
        public static void TranslateText(string key, object target, string suffix = null)
        {
            string text = Lookup(key);
            if (text == null || target == null) return;
            text += suffix;

            if (target is Control control) control.Text = text;
            else if (target is ToolStripItem item) item.Text = text;
            else if (target is ColumnHeader header) header.Text = text;
            else
            {
                PropertyInfo property = target.GetType().GetProperties()
                    .FirstOrDefault(p => p.Name == "Text" && p.PropertyType == typeof(string) && p.CanWrite);
                property?.SetValue(target, text, null);
            }
        }

        static string Lookup(string key)
        {
            if (string.IsNullOrEmpty(key)) return null;
            Dictionary<string, string> current = table ?? (table = Load());
            string text;
            return current.TryGetValue(key, out text) ? text : null;
        }

        /// <summary>Reads the culture's file, then its parents' files, the first value of a key winning.</summary>
        static Dictionary<string, string> Load()
        {
            var result = new Dictionary<string, string>();
            if (!Directory.Exists(LanguageFolder)) return result;

            for (CultureInfo culture = CultureInfo.GetCultureInfo(CurrentCulture); ; culture = culture.Parent)
            {
                string name = culture.Name == "" ? "Translations.resources" : "Translations." + culture.Name + ".resources";
                string file = Path.Combine(LanguageFolder, name);
                if (File.Exists(file))
                {
                    using (var reader = new ResourceReader(file))
                        foreach (DictionaryEntry entry in reader)
                            if (entry.Value is string value && !result.ContainsKey((string)entry.Key))
                                result[(string)entry.Key] = value;
                }
                if (culture.Name == "") break;
            }
            return result;
        }
    }

    public static class TranslateExtensions
    {
        /// <summary>The translation of key, or this text when there is none, followed by suffix.</summary>
        public static string Translate(this string text, string key, string suffix = null) =>
            Translator.GetString(key, text, (object[])null, suffix);

        /// <summary>Sets the component's Text to the translation of key (see Translator.TranslateText).</summary>
        public static void Translate(this Component target, string key, string suffix = null) =>
            Translator.TranslateText(key, target, suffix);
    }

    public static class Forms
    {
        /// <summary>Lays the form out for the current culture: right to left for such languages.</summary>
        public static void Set(Form form)
        {
            bool rightToLeft = CultureInfo.GetCultureInfo(Translator.CurrentCulture).TextInfo.IsRightToLeft;
            form.RightToLeft = rightToLeft ? RightToLeft.Yes : RightToLeft.No;
            form.RightToLeftLayout = rightToLeft;
        }
    }
}
