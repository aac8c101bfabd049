namespace NetworkDesignTool.Tests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Reflection;
    using NetworkDesignTool.Lang;
    using Xunit;

    public class ResourcesTests
    {
        /// <summary>
        /// Every key property of Lang.Resources and every Name of a [Display] attribute that names
        /// Lang.Resources as its ResourceType must resolve to text. Types that cannot load without
        /// WPF are skipped.
        /// </summary>
        [Fact]
        public void EveryKeyAndDisplayNameResolves()
        {
            Type[] types;
            try
            {
                types = typeof(Resources).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }

            List<string> keys = typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string)).Select(p => p.Name).ToList();
            int displayCount = 0;
            foreach (Type type in types)
            {
                PropertyInfo[] properties;
                try
                {
                    properties = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
                }
                catch (Exception e) when (e is TypeLoadException || e is System.IO.FileNotFoundException)
                {
                    continue;
                }

                foreach (PropertyInfo property in properties)
                {
                    DisplayAttribute display = property.GetCustomAttributes(typeof(DisplayAttribute), false).OfType<DisplayAttribute>().FirstOrDefault();
                    if (display != null && display.ResourceType == typeof(Resources))
                    {
                        Assert.False(string.IsNullOrEmpty(display.GetName()), type.FullName + "." + property.Name);
                        keys.Add(display.Name);
                        displayCount++;
                    }
                }
            }

            Assert.True(displayCount > 0, "no [Display] attribute found");
            foreach (string key in keys)
            {
                Assert.False(string.IsNullOrEmpty(Resources.ResourceManager.GetString(key, Resources.Culture)), key);
            }
        }
    }
}
