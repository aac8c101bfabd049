/*
 * Checks that the localized texts are complete: every key property of Lang.Resources, and every
 * name used by a [Display] attribute that points at Lang.Resources, must resolve to non-empty
 * text, and every language the Options window offers must hold every key of the English resources.
 */
namespace NetworkDesignTool.Tests
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Metadata;
    using System.Reflection.PortableExecutable;
    using System.Resources;
    using NetworkDesignTool.Lang;
    using NetworkDesignTool.ViewModel;
    using Xunit;

    public class ResourcesTests
    {
        /// <summary>
        /// Every key property of Lang.Resources and every Name of a [Display] attribute that names
        /// Lang.Resources as its ResourceType must resolve to text. The attributes are read from the
        /// assembly's metadata, so that no type that needs WPF is loaded.
        /// </summary>
        [Fact]
        public void EveryKeyAndDisplayNameResolves()
        {
            // The public static string properties are the keys; the ResourceManager and Culture
            // properties are of other types and so are not picked up.
            List<string> keys = typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string)).Select(p => p.Name).ToList();
            int displayCount = 0;
            using (PEReader pe = new PEReader(File.OpenRead(typeof(Resources).Assembly.Location)))
            {
                MetadataReader md = pe.GetMetadataReader();
                foreach (CustomAttributeHandle handle in md.CustomAttributes)
                {
                    CustomAttribute attribute = md.GetCustomAttribute(handle);
                    // An attribute type from another assembly, as DisplayAttribute is, gets a
                    // member-reference constructor; attributes defined in this assembly are
                    // skipped.
                    if (attribute.Constructor.Kind != HandleKind.MemberReference)
                    {
                        continue;
                    }

                    EntityHandle parent = md.GetMemberReference((MemberReferenceHandle)attribute.Constructor).Parent;
                    // Matched on the simple type name only; the namespace is not checked.
                    if (parent.Kind != HandleKind.TypeReference || md.GetString(md.GetTypeReference((TypeReferenceHandle)parent).Name) != "DisplayAttribute")
                    {
                        continue;
                    }

                    // Prolog, then the named arguments: kind, type, name and value of each.
                    BlobReader blob = md.GetBlobReader(attribute.Value);
                    // DisplayAttribute's constructor takes no arguments, so the named-argument
                    // count follows the prolog directly.
                    blob.ReadUInt16();
                    Dictionary<string, object> named = new Dictionary<string, object>();
                    for (int count = blob.ReadUInt16(); count > 0; count--)
                    {
                        // Skips the byte that marks a field or a property.
                        blob.ReadByte();
                        byte type = blob.ReadByte();
                        string name = blob.ReadSerializedString();
                        // Element type 0x08 is a 32-bit integer and 0x02 a boolean; any other
                        // value is read as a serialized string, the form in which string and Type
                        // arguments are stored.
                        named[name] = type == 0x08 ? blob.ReadInt32() : type == 0x02 ? (object)blob.ReadBoolean() : blob.ReadSerializedString();
                    }

                    object resourceType;
                    // A Type argument is stored as a possibly assembly-qualified name, so only the
                    // part before the first comma is compared with the full name.
                    if (named.TryGetValue("ResourceType", out resourceType) && ((string)resourceType).Split(',')[0] == typeof(Resources).FullName)
                    {
                        keys.Add((string)named["Name"]);
                        displayCount++;
                    }
                }
            }

            // Guards against a pass with nothing checked if the metadata walk finds no [Display]
            // attribute at all.
            Assert.True(displayCount > 0, "no [Display] attribute found");
            foreach (string key in keys)
            {
                // Passes whatever Resources.Culture holds; a null culture makes ResourceManager
                // use the thread's UI culture, with fallback to the neutral resources.
                Assert.False(string.IsNullOrEmpty(Resources.ResourceManager.GetString(key, Resources.Culture)), key);
            }
        }

        /// <summary>
        /// Every language the Options window offers, English aside, holds every key of the English
        /// file in its own satellite assembly.
        /// </summary>
        [Fact]
        public void EveryOfferedLanguageHoldsEveryKey()
        {
            // The invariant set is the neutral English resources of the main assembly;
            // createIfNotExists is true and tryParents is false.
            ResourceSet english = Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, false);
            foreach (LocalizationInfo language in new OptionsViewModel().SupportedLanguages.Where(l => l.Language != "en"))
            {
                // With tryParents false a missing satellite assembly gives null instead of quietly
                // falling back to English, which the next assertion catches.
                ResourceSet translated = Resources.ResourceManager.GetResourceSet(new CultureInfo(language.Language), true, false);
                Assert.True(translated != null, language.Language);
                foreach (DictionaryEntry entry in english)
                {
                    // ResourceSet.GetString returns null for a key the set does not hold, so each
                    // missing key fails with the language and key as its message.
                    Assert.True(translated.GetString((string)entry.Key) != null, language.Language + ": " + entry.Key);
                }
            }
        }
    }
}
