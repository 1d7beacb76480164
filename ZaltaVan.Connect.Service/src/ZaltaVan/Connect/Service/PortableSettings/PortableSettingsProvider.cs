/*
 * A settings provider that keeps every setting in one plain XML file,
 * SettingsDirectory/SettingsFileName, which can be edited by hand:
 *   <settings>
 *     <setting name="AutoConnect">False</setting>
 *   </settings>
 * A value is the property's serialized string. A setting missing from the file takes its default
 * value. The file is read on every load, so Reload picks up edits; Save keeps entries it was not
 * given and creates the folder when missing.
 */
using System.Collections.Specialized;
using System.Configuration;
using System.Xml.Linq;

namespace ZaltaVan.Connect.Service.PortableSettings
{
    public abstract class PortableSettingsProviderBase : SettingsProvider
    {
        /// <summary>
        /// Kept for the callers that set them: one file holds every setting whatever its scope, in
        /// one format.
        /// </summary>
        public static bool AllRoaming { get; set; }
        public static bool LegacyFormat { get; set; }

        public static string SettingsFileName { get; set; } = "user.config";
        public static string SettingsDirectory { get; set; } = AppContext.BaseDirectory;

        protected static string SettingsPath => Path.Combine(SettingsDirectory, SettingsFileName);

        public override string ApplicationName { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(string.IsNullOrEmpty(name) ? GetType().Name : name, config);
        }
    }

    public class PortableSettingsProvider : PortableSettingsProviderBase
    {
        /// <summary>
        /// Makes one provider instance serve the settings object and each of its properties, so
        /// Save hands every value to it.
        /// </summary>
        public static void ApplyProvider(ApplicationSettingsBase settings)
        {
            var provider = new PortableSettingsProvider();
            provider.Initialize(null, null);
            settings.Providers.Remove(provider.Name);
            settings.Providers.Add(provider);
            foreach (SettingsProperty property in settings.Properties)
            {
                property.Provider = provider;
            }
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            var stored = new Dictionary<string, string>();
            foreach (var element in Load().Root.Elements("setting"))
            {
                stored[(string)element.Attribute("name") ?? string.Empty] = element.Value;
            }

            var values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                var value = new SettingsPropertyValue(property);
                if (stored.TryGetValue(property.Name, out var text))
                {
                    value.SerializedValue = text;
                }
                value.IsDirty = false;
                values.Add(value);
            }

            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            var document = Load();
            // Sorted by name, so a new file lists the settings in an order a reader can follow.
            foreach (var value in collection.Cast<SettingsPropertyValue>().OrderBy(v => v.Name, StringComparer.Ordinal))
            {
                var element = document.Root.Elements("setting").FirstOrDefault(e => (string)e.Attribute("name") == value.Name);
                if (element == null)
                {
                    element = new XElement("setting", new XAttribute("name", value.Name));
                    document.Root.Add(element);
                }
                // A value never read nor set has no serialized form yet: it is still the default.
                element.Value = value.SerializedValue as string ?? value.Property.DefaultValue as string ?? string.Empty;
            }

            Directory.CreateDirectory(SettingsDirectory);
            document.Save(SettingsPath);
        }

        private static XDocument Load()
        {
            return File.Exists(SettingsPath) ? XDocument.Load(SettingsPath) : new XDocument(new XElement("settings"));
        }
    }
}
