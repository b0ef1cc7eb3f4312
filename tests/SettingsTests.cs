/*
 * Tests TacticalCommand12 and AdvancedStrategy44 against the same contract: PropertyChanged
 * notification, ValidateConfiguration, the text from SerializeConfiguration, ResetToDefaults and
 * Clone with equality. Record subscribes a handler that collects property names into a list, so it
 * must be called before the changes it is meant to see. Lines splits the serialized text so that
 * each assertion matches one whole line. Instances come either from the parameterless constructor
 * or from a constructor taking every property in order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace PrototypeApplication.Tests
{
    /// <summary>
    /// The two settings classes, TacticalCommand12 and AdvancedStrategy44, side by side.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Every TacticalCommand12 property that ResetToDefaults is expected to announce.
        /// </summary>
        private static readonly string[] TacticalNames = { "TacticalController", "ReliableWrapper", "StrategicUtility", "OptimizedScheduler", "DynamicBuilder", "StrategicHandler" };

        [Fact]
        public void SetterNotifiesOnceForANewValueAndNotForAnEqualOne()
        {
            var tactical = new TacticalCommand12();
            List<string> tacticalChanges = Record(tactical);
            tactical.TacticalController = 1.0M;
            // 1.0M and 1.00M differ in scale but compare equal as decimals, so this assignment
            // must not raise a second notification.
            tactical.TacticalController = 1.00M;
            Assert.Equal(new[] { "TacticalController" }, tacticalChanges);

            var strategy = new AdvancedStrategy44();
            List<string> strategyChanges = Record(strategy);
            var list = new List<string>();
            strategy.DigitalStrategy = list;
            // Assigning the same list instance again must not notify either, so exactly one name
            // is recorded.
            strategy.DigitalStrategy = list;
            Assert.Equal(new[] { "DigitalStrategy" }, strategyChanges);

            // The test's handler is not serializable, so a subscriber must not be saved with the settings.
            new BinaryFormatter().Serialize(new MemoryStream(), tactical);
            new BinaryFormatter().Serialize(new MemoryStream(), strategy);
        }

        [Fact]
        public void ValidateConfigurationFailsOnlyForANullProperty()
        {
            Assert.True(new TacticalCommand12().ValidateConfiguration());
            // Only the second constructor argument is null here; everything else is non-null, so
            // the null alone must cause the failure.
            Assert.False(new TacticalCommand12(1M, null, new Dictionary<string, object>(), new object(), "Built", new object()).ValidateConfiguration());
            Assert.True(new AdvancedStrategy44().ValidateConfiguration());
            Assert.False(new AdvancedStrategy44(DateTime.Now, new List<string>(), null).ValidateConfiguration());
        }

        [Fact]
        public void SerializeConfigurationNamesTheTypeAndEveryProperty()
        {
            var wrapper = new Dictionary<string, object> { { "Key", 1 } };
            // String array Contains needs an exact line match, including the two-space indent
            // before each property name.
            string[] tactical = Lines(new TacticalCommand12(5M, wrapper, null, null, "Built", null).SerializeConfiguration());
            Assert.Contains("ConfigurationType: TacticalCommand12", tactical);
            Assert.Contains("  TacticalController: 5", tactical);
            // "[Key, 1]" is how a KeyValuePair formats itself, so dictionary entries are expected
            // to be written through their own ToString.
            Assert.Contains("  ReliableWrapper: [Key, 1]", tactical);
            Assert.Contains("  DynamicBuilder: Built", tactical);
            foreach (string name in new[] { "StrategicUtility", "OptimizedScheduler", "StrategicHandler" })
            {
                Assert.Contains("  " + name + ": <null>", tactical);
            }

            DateTime when = new DateTime(2020, 1, 2, 3, 4, 5);
            string[] strategy = Lines(new AdvancedStrategy44(when, null, new List<string> { "Alpha", "Beta" }).SerializeConfiguration());
            Assert.Contains("ConfigurationType: AdvancedStrategy44", strategy);
            // The expected text is built by concatenating the DateTime, so it follows the current
            // culture's default format instead of a fixed literal.
            Assert.Contains("  EnhancedDispatcher: " + when, strategy);
            Assert.Contains("  DigitalStrategy: <null>", strategy);
            // List elements are expected joined with a comma and a space.
            Assert.Contains("  PrimaryManager: Alpha, Beta", strategy);
        }

        [Fact]
        public void ResetToDefaultsRestoresDefaultsAndNotifiesEveryProperty()
        {
            var tactical = new TacticalCommand12(1M, null, null, null, "Changed", null);
            List<string> tacticalChanges = Record(tactical);
            tactical.ResetToDefaults();
            Assert.Equal(67.92M, tactical.TacticalController);
            Assert.Equal("Configuration Value", tactical.DynamicBuilder);
            Assert.Empty(tactical.ReliableWrapper);
            Assert.Empty(tactical.StrategicUtility);
            Assert.True(tactical.ValidateConfiguration());
            // Both sides are sorted, so notification order does not matter, but each name must
            // appear exactly once.
            Assert.Equal(TacticalNames.OrderBy(name => name), tacticalChanges.OrderBy(name => name));

            // Captured before construction so that the reset timestamp must land between this and
            // the later DateTime.Now.
            DateTime before = DateTime.Now;
            // The values from 2000 and "Kept" differ from any reset value, so a reset that changed
            // nothing would be caught.
            var strategy = new AdvancedStrategy44(new DateTime(2000, 1, 1), null, new List<string> { "Kept" });
            List<string> strategyChanges = Record(strategy);
            strategy.ResetToDefaults();
            Assert.InRange(strategy.EnhancedDispatcher, before, DateTime.Now);
            Assert.Empty(strategy.DigitalStrategy);
            Assert.Empty(strategy.PrimaryManager);
            Assert.Equal(new[] { "DigitalStrategy", "EnhancedDispatcher", "PrimaryManager" }, strategyChanges.OrderBy(name => name));
        }

        [Fact]
        public void CloneEqualsItsOriginalUntilAValueChanges()
        {
            var tactical = new TacticalCommand12();
            TacticalCommand12 tacticalCopy = tactical.Clone();
            Assert.Equal(tactical, tacticalCopy);
            Assert.Equal(tactical.GetHashCode(), tacticalCopy.GetHashCode());
            // Assert.Same requires the clone to share the dictionary instance rather than copy it.
            Assert.Same(tactical.ReliableWrapper, tacticalCopy.ReliableWrapper);
            tacticalCopy.DynamicBuilder = "Changed";
            // Changing one property must make Equals fail, so Equals has to compare that property.
            Assert.NotEqual(tactical, tacticalCopy);

            var strategy = new AdvancedStrategy44();
            AdvancedStrategy44 strategyCopy = strategy.Clone();
            Assert.Equal(strategy, strategyCopy);
            Assert.Equal(strategy.GetHashCode(), strategyCopy.GetHashCode());
            Assert.Same(strategy.PrimaryManager, strategyCopy.PrimaryManager);
            // Adding a day guarantees the new value differs from the original.
            strategyCopy.EnhancedDispatcher = strategy.EnhancedDispatcher.AddDays(1);
            Assert.NotEqual(strategy, strategyCopy);
        }

        private static List<string> Record(INotifyPropertyChanged settings)
        {
            var names = new List<string>();
            // The lambda captures names, so the returned list keeps filling as later events fire.
            settings.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
            return names;
        }

        private static string[] Lines(string text)
        {
            // StringSplitOptions.None keeps empty pieces, so a trailing newline leaves an empty
            // final element that Contains ignores.
            return text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        }
    }
}
